/*
 * Reads one column of a DataRow and converts it to the requested type T. The throwing overload
 * dispatches on the CSharpTypes value that typeof(T).GetCSharpType() returns. Numeric, Boolean,
 * Char and DateTime targets go through Convert, nullable and string targets return default(T) when
 * IsNull holds, and Sql targets go through ToSqlTypes. Enums are parsed by name or number, and any
 * other type is cast directly. The out overload wraps this call and turns any exception into a false
 * result.
 */
namespace GarteRen.WF.Data
{
    using System;
    using System.Data;
    using GarteRen.WF.Controls.Data;
    using System.Globalization;

    public static class DataRowEx
    {
        #region Public Methods

        /// <summary>
        /// outValue is set to default(T) first, so on failure callers get 0, false or, for a nullable
        /// T or a string, null. Any exception, including one for an unknown column name, ends in
        /// false instead of reaching the caller.
        /// </summary>
        public static bool GetValue<T>(this DataRow row, string columnName, out T outValue)
        {
            outValue = default(T);
            try
            {
                outValue = GetValue<T>(row, columnName);
                return true;
            }
            catch
            {
            }
            return false;
        }

        public static T GetValue<T>(this DataRow row, string columnName)
        {
            // The DataRow indexer throws ArgumentException when no column has this name; a
            // database null arrives as DBNull.Value.
            object value = row[columnName];
            switch (typeof(T).GetCSharpType())
            {
                // For non-nullable targets, Convert throws InvalidCastException on DBNull.Value
                // and OverflowException on out-of-range values. Integer conversions round
                // fractions to even, so Convert.ToInt32 turns 12.7 into 13 and 12.5 into 12.
                case CSharpTypes.SystemBoolean: return (T)(object)Convert.ToBoolean(value);
                case CSharpTypes.SystemByte: return (T)(object)Convert.ToByte(value);
                case CSharpTypes.SystemChar: return (T)(object)Convert.ToChar(value);
                // Text is parsed with the current culture, so the same string can read as a
                // different day and month on machines with other regional settings.
                case CSharpTypes.SystemDateTime: return (T)(object)Convert.ToDateTime(value, CultureInfo.CurrentCulture);
                // No conversion happens here: unboxing needs the stored object to be exactly
                // DateTimeOffset, or InvalidCastException follows. The same holds for the Guid,
                // TimeSpan and TimeZone cases.
                case CSharpTypes.SystemDateTimeOffset: return (T)(object)value;
                case CSharpTypes.SystemDecimal: return (T)(object)Convert.ToDecimal(value);
                case CSharpTypes.SystemDouble: return (T)(object)Convert.ToDouble(value);
                case CSharpTypes.SystemGuid: return (T)(object)value;
                case CSharpTypes.SystemInt16: return (T)(object)Convert.ToInt16(value);
                case CSharpTypes.SystemInt32: return (T)(object)Convert.ToInt32(value);
                case CSharpTypes.SystemInt64: return (T)(object)Convert.ToInt64(value);
                case CSharpTypes.SystemSByte: return (T)(object)Convert.ToSByte(value);
                case CSharpTypes.SystemSingle: return (T)(object)Convert.ToSingle(value);
                case CSharpTypes.SystemString: return (value.IsNull() ? default(T) : (T)(object)Convert.ToString(value));
                case CSharpTypes.SystemTimeSpan: return (T)(object)value;
                case CSharpTypes.SystemTimeZone: return (T)(object)value;
                case CSharpTypes.SystemUInt16: return (T)(object)Convert.ToUInt16(value);
                case CSharpTypes.SystemUInt32: return (T)(object)Convert.ToUInt32(value);
                case CSharpTypes.SystemUInt64: return (T)(object)Convert.ToUInt64(value);
                // For a Nullable target, default(T) is the null value, so a null cell yields null
                // instead of an exception.
                case CSharpTypes.SystemNullBoolean: return (value.IsNull() ? default(T) : (T)(object)Convert.ToBoolean(value));
                case CSharpTypes.SystemNullByte: return (value.IsNull() ? default(T) : (T)(object)Convert.ToByte(value));
                case CSharpTypes.SystemNullChar: return (value.IsNull() ? default(T) : (T)(object)Convert.ToChar(value));
                case CSharpTypes.SystemNullDateTime: return (value.IsNull() ? default(T) : (T)(object)Convert.ToDateTime(value, CultureInfo.CurrentCulture));
                case CSharpTypes.SystemNullDateTimeOffset: return (value.IsNull() ? default(T) : (T)(object)value);
                case CSharpTypes.SystemNullDecimal: return (value.IsNull() ? default(T) : (T)(object)Convert.ToDecimal(value));
                case CSharpTypes.SystemNullDouble: return (value.IsNull() ? default(T) : (T)(object)Convert.ToDouble(value));
                case CSharpTypes.SystemNullGuid: return (value.IsNull() ? default(T) : (T)(object)value);
                case CSharpTypes.SystemNullInt16: return (value.IsNull() ? default(T) : (T)(object)Convert.ToInt16(value));
                case CSharpTypes.SystemNullInt32: return (value.IsNull() ? default(T) : (T)(object)Convert.ToInt32(value));
                case CSharpTypes.SystemNullInt64: return (value.IsNull() ? default(T) : (T)(object)Convert.ToInt64(value));
                case CSharpTypes.SystemNullSByte: return (value.IsNull() ? default(T) : (T)(object)Convert.ToSByte(value));
                case CSharpTypes.SystemNullSingle: return (value.IsNull() ? default(T) : (T)(object)Convert.ToSingle(value));
                case CSharpTypes.SystemNullTimeSpan: return (value.IsNull() ? default(T) : (T)(object)value);
                case CSharpTypes.SystemNullUInt16: return (value.IsNull() ? default(T) : (T)(object)Convert.ToUInt16(value));
                case CSharpTypes.SystemNullUInt32: return (value.IsNull() ? default(T) : (T)(object)Convert.ToUInt32(value));
                case CSharpTypes.SystemNullUInt64: return (value.IsNull() ? default(T) : (T)(object)Convert.ToUInt64(value));
                // The object returned by ToSqlTypes is cast to T, so its runtime type must be
                // exactly the requested Sql type.
                case CSharpTypes.SqlBinary: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlBoolean: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlByte: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlBytes: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlChars: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlDateTime: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlDecimal: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlDouble: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlGuid: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlInt16: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlInt32: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlInt64: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlMoney: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlSingle: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlString: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                case CSharpTypes.SqlXml: return (value.IsNull() ? default(T) : (T)(object)value.ToSqlTypes());
                // Always returns default(T), whatever the cell holds.
                case CSharpTypes.OtherDBNull: return default(T);
                // Parsing ignores case and also accepts numeric text: a stored 2 becomes the
                // member with value 2, and "red" matches a member named Red.
                case CSharpTypes.OtherEnum: return (T)Enum.Parse(typeof(T), value.ToString(), true);
                // This is a plain cast: a boxed value type must be unboxed as its exact type, so
                // any other stored type throws InvalidCastException.
                default: return (T)value;
            }
        }

        #endregion Public Methods
    }
}
