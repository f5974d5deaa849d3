/*
 * Reads one cell of a DataRow as a typed value. GetValue<T> classifies T through
 * TypesEx.GetCSharpType and picks one of several paths: a Convert call, a direct unboxing cast,
 * ConvertEx.ToSqlTypes, or Enum.Parse. The nullable kinds test the cell with IsNull first and
 * otherwise jump into the matching non-nullable case. The out-parameter overload wraps the same
 * call and turns any exception into a false result.
 */
using System;
using System.Data;
using System.Globalization;

namespace GarteRen.WF.Controls.Data
{
    internal static class DataRowEx
    {
        #region Public Methods

        /// <summary>
        /// Try-style wrapper: any exception from the typed read, such as a missing column, a failed
        /// conversion or an invalid cast, is swallowed, and the method returns false.
        /// </summary>
        public static bool GetValue<T>(this DataRow row, string columnName, out T outValue)
        {
            // Assigned before the try so the false path still leaves default(T) in the out
            // parameter, because a throw inside the call never completes the assignment below.
            outValue = default(T);
            try
            {
                outValue = row.GetValue<T>(columnName);
                return true;
            }
            catch
            {            
            }
            return false;
        }

        /// <summary>
        /// Throws when the column is missing, because the DataRow indexer does, or when the chosen
        /// conversion fails. Convert.To* accepts any IConvertible, so a string cell "12" read as
        /// int yields 12, while DBNull.Value passed to most of these Convert calls throws
        /// InvalidCastException.
        /// </summary>
        public static T GetValue<T>(this DataRow row, string columnName)
        {
            object value = row[columnName];
            switch (TypesEx.GetCSharpType(typeof(T)))
            {
                case CSharpTypes.SystemBoolean:
                    return (T)(object)Convert.ToBoolean(value);

                case CSharpTypes.SystemByte:
                    return (T)(object)Convert.ToByte(value);

                case CSharpTypes.SystemChar:
                    return (T)(object)Convert.ToChar(value);

                case CSharpTypes.SystemDateTime:
                    // String cells are parsed with the current culture, so the same text can
                    // produce different DateTime values on machines with different regional
                    // settings.
                    return (T)(object)Convert.ToDateTime(value, CultureInfo.CurrentCulture);

                case CSharpTypes.SystemDateTimeOffset:
                    // Plain unboxing, unlike the Convert paths: the cell must already hold a
                    // DateTimeOffset, and a string or DateTime cell throws InvalidCastException.
                    // The Guid, TimeSpan and TimeZone cases behave the same way.
                    return (T)(object)(DateTimeOffset)value;

                case CSharpTypes.SystemDecimal:
                    return (T)(object)Convert.ToDecimal(value);

                case CSharpTypes.SystemDouble:
                    return (T)(object)Convert.ToDouble(value);

                case CSharpTypes.SystemGuid:
                    return (T)(object)(Guid)value;

                case CSharpTypes.SystemInt16:
                    return (T)(object)Convert.ToInt16(value);

                case CSharpTypes.SystemInt32:
                    return (T)(object)Convert.ToInt32(value);

                case CSharpTypes.SystemInt64:
                    return (T)(object)Convert.ToInt64(value);

                case CSharpTypes.SystemSByte:
                    return (T)(object)Convert.ToSByte(value);

                case CSharpTypes.SystemSingle:
                    return (T)(object)Convert.ToSingle(value);

                case CSharpTypes.SystemString:
                    // Checked before converting so that a null cell yields a null string rather
                    // than whatever Convert.ToString makes of the null value.
                    if(value.IsNull())
                    {
                        return default(T);
                    }
                    return (T)(object)Convert.ToString(value);

                case CSharpTypes.SystemTimeSpan:
                    return (T)(object)(TimeSpan)value;

                case CSharpTypes.SystemTimeZone:
                    return (T)(object)(TimeZone)value;

                case CSharpTypes.SystemUInt16:
                    return (T)(object)Convert.ToUInt16(value);

                case CSharpTypes.SystemUInt32:
                    return (T)(object)Convert.ToUInt32(value);

                case CSharpTypes.SystemUInt64:
                    return (T)(object)Convert.ToUInt64(value);

                // A non-null cell jumps to the non-nullable case. The boxed bool produced there
                // unboxes into T = bool? without error. A null cell returns default(T), which is
                // null. Every nullable case below follows this pattern.
                case CSharpTypes.SystemNullBoolean:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemBoolean;
                    }
                    return default(T);

                case CSharpTypes.SystemNullByte:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemByte;
                    }
                    return default(T);

                case CSharpTypes.SystemNullChar:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemChar;
                    }
                    return default(T);

                case CSharpTypes.SystemNullDateTime:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemDateTime;
                    }
                    return default(T);

                case CSharpTypes.SystemNullDateTimeOffset:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemDateTimeOffset;
                    }
                    return default(T);

                case CSharpTypes.SystemNullDecimal:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemDecimal;
                    }
                    return default(T);

                case CSharpTypes.SystemNullDouble:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemDouble;
                    }
                    return default(T);

                case CSharpTypes.SystemNullGuid:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemGuid;
                    }
                    return default(T);

                case CSharpTypes.SystemNullInt16:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemInt16;
                    }
                    return default(T);

                case CSharpTypes.SystemNullInt32:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemInt32;
                    }
                    return default(T);

                case CSharpTypes.SystemNullInt64:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemInt64;
                    }
                    return default(T);

                case CSharpTypes.SystemNullSByte:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemSByte;
                    }
                    return default(T);

                case CSharpTypes.SystemNullSingle:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemSingle;
                    }
                    return default(T);

                case CSharpTypes.SystemNullTimeSpan:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemTimeSpan;
                    }
                    return default(T);

                case CSharpTypes.SystemNullUInt16:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemUInt16;
                    }
                    return default(T);

                case CSharpTypes.SystemNullUInt32:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemUInt32;
                    }
                    return default(T);

                case CSharpTypes.SystemNullUInt64:
                    if (!value.IsNull())
                    {
                        goto case CSharpTypes.SystemUInt64;
                    }
                    return default(T);

                // All SQL kinds share one path: a null cell gives default(T), and otherwise
                // ConvertEx.ToSqlTypes builds the value. The runtime type of that result must
                // match T, or the final cast throws.
                case CSharpTypes.SqlBinary:
                case CSharpTypes.SqlBoolean:
                case CSharpTypes.SqlByte:
                case CSharpTypes.SqlBytes:
                case CSharpTypes.SqlChars:
                case CSharpTypes.SqlDateTime:
                case CSharpTypes.SqlDecimal:
                case CSharpTypes.SqlDouble:
                case CSharpTypes.SqlGuid:
                case CSharpTypes.SqlInt16:
                case CSharpTypes.SqlInt32:
                case CSharpTypes.SqlInt64:
                case CSharpTypes.SqlMoney:
                case CSharpTypes.SqlSingle:
                case CSharpTypes.SqlString:
                case CSharpTypes.SqlXml:
                    if (value.IsNull())
                    {
                        return default(T);
                    }
                    return (T)(object)ConvertEx.ToSqlTypes(value);

                case CSharpTypes.OtherDBNull:
                    return default(T);

                // Parsed from the cell's text, ignoring case, so "active" matches a member named
                // Active. A numeric cell also works: a cell holding 2 becomes the string "2" and
                // parses to the member whose value is 2.
                case CSharpTypes.OtherEnum:
                    return (T)Enum.Parse(typeof(T), value.ToString(), ignoreCase: true);
            }

            // Any other kind is a plain cast, so the cell's runtime type must already be
            // compatible with T.
            return (T)(object)value;
        }

        #endregion // Public Methods
    }
}
