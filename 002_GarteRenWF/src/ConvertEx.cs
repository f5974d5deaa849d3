/*
 * Conversions between value kinds that Convert does not offer.
 */
using System;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Xml;
using GarteRen.WF.Controls;

namespace GarteRen.WF
{
    public static class ConvertEx
    {
        /// <summary>
        /// Wraps a CLR value in the System.Data.SqlTypes type that holds it: bool gives
        /// SqlBoolean, int gives SqlInt32, byte[] gives SqlBinary, char[] gives SqlChars, string
        /// gives SqlString, and so on; a value that already is a Sql type is returned as it is,
        /// and null or DBNull gives null.
        /// </summary>
        public static object ToSqlTypes(this object value)
        {
            if (value.IsNull() || value is INullable)
                return value.IsNull() ? null : value;
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean: return new SqlBoolean((bool)value);
                case TypeCode.Byte: return new SqlByte((byte)value);
                case TypeCode.Int16: return new SqlInt16((short)value);
                case TypeCode.Int32: return new SqlInt32((int)value);
                case TypeCode.Int64: return new SqlInt64((long)value);
                case TypeCode.Single: return new SqlSingle((float)value);
                case TypeCode.Double: return new SqlDouble((double)value);
                case TypeCode.Decimal: return new SqlDecimal((decimal)value);
                case TypeCode.DateTime: return new SqlDateTime((DateTime)value);
                case TypeCode.String: return new SqlString((string)value);
            }
            if (value is Guid)
                return new SqlGuid((Guid)value);
            if (value is byte[])
                return new SqlBinary((byte[])value);
            if (value is char[])
                return new SqlChars((char[])value);
            if (value is XmlReader)
                return new SqlXml((XmlReader)value);
            throw new InvalidCastException(EnvironmentEx.GetResourceString("NotSupported_UnknownTypeCode"));
        }

        /// <summary>
        /// The drag keys that ask for the effect: Move gives Shift, Copy gives Ctrl and Link gives
        /// Alt, combined as the effects are.
        /// </summary>
        internal static DragEventKeyState DragDropEffectsToDragEventKeyState(DragDropEffects effects)
        {
            DragEventKeyState keyState = DragEventKeyState.None;
            if ((effects & DragDropEffects.Move) == DragDropEffects.Move)
                keyState |= DragEventKeyState.Shift;
            if ((effects & DragDropEffects.Copy) == DragDropEffects.Copy)
                keyState |= DragEventKeyState.Ctrl;
            if ((effects & DragDropEffects.Link) == DragDropEffects.Link)
                keyState |= DragEventKeyState.Alt;
            return keyState;
        }
    }
}
