/*
 * Maps System.Data.SqlTypes values to SqlDbType codes and produces typed SQL NULL values of the
 * same kind. GetSqlDbType picks a SqlDbType from the value's runtime type, using the caller's
 * SqlDbTypesSuggest hint only where one SqlTypes type can stand for several database types. The
 * three GetNull overloads return the static Null of a SqlTypes type, chosen from an instance, from
 * an array's runtime type, or from a type argument. The methods share no state and need no call
 * order, and their type tests are exact comparisons, so unlisted or derived types fall through to
 * the defaults.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
namespace GarteRen.WF.Data
{
    /// <summary>
    /// Stateless static helpers; nothing is cached, so each call runs its chain of type tests again
    /// from the top.
    /// </summary>
    public static class SqlTypesEx
    {
        /// <summary>
        /// Gets SQL dbtype for a specified SQLDataType
        /// </summary>
        /// <param name="sqlValue">Value to check type of</param>
        /// <param name="suggestSqlDbType">Type suggestions as not all SQL types have a direct mapping</param>
        public static SqlDbType GetSqlDbType(INullable sqlValue, SqlDbTypesSuggest suggestSqlDbType)
        {
            // sqlValue must not be null, because GetType is called on it. Types are compared by
            // equality rather than with 'is', so a type derived from a listed one matches no
            // branch and ends at the final NVarChar.
            if (sqlValue.GetType() == typeof(SqlBinary))
                switch (suggestSqlDbType)
                {
                    // SqlBinary can stand for four binary column types, so the hint chooses among
                    // them. For example, a SqlBinary with hint Timestamp gives
                    // SqlDbType.Timestamp.
                    case SqlDbTypesSuggest.Image:
                        return SqlDbType.Image;
                    case SqlDbTypesSuggest.Timestamp:
                        return SqlDbType.Timestamp;
                    case SqlDbTypesSuggest.VarBinary:
                        return SqlDbType.VarBinary;
                    // Any other hint gives Binary, including hints meant for other value types
                    // such as SmallMoney.
                    default:
                        return SqlDbType.Binary;
                }
            else if (sqlValue.GetType() == typeof(SqlBoolean))
                return SqlDbType.Bit;
            else if (sqlValue.GetType() == typeof(SqlByte))
                return SqlDbType.TinyInt;
            else if (sqlValue.GetType() == typeof(SqlDateTime))
                switch (suggestSqlDbType)
                {
                    // SqlDateTime maps to SmallDateTime only on that exact hint; every other hint
                    // yields DateTime.
                    case SqlDbTypesSuggest.SmallDateTime:
                        return SqlDbType.SmallDateTime;
                    default:
                        return SqlDbType.DateTime;
                }
            else if (sqlValue.GetType() == typeof(SqlDecimal))
                return SqlDbType.Decimal;
            else if (sqlValue.GetType() == typeof(SqlDouble))
                return SqlDbType.Float;
            else if (sqlValue.GetType().FullName == "System.Data.SqlTypes.SqlFileStream")
                return SqlDbType.VarBinary;
            else if (sqlValue.GetType() == typeof(SqlBytes))
                return SqlDbType.VarBinary;
            else if (sqlValue.GetType() == typeof(SqlGuid))
                return SqlDbType.UniqueIdentifier;
            else if (sqlValue.GetType() == typeof(SqlInt16))
                return SqlDbType.SmallInt;
            else if (sqlValue.GetType() == typeof(SqlInt32))
                return SqlDbType.Int;
            else if (sqlValue.GetType() == typeof(SqlInt64))
                return SqlDbType.BigInt;
            else if (sqlValue.GetType() == typeof(SqlMoney))
                switch (suggestSqlDbType)
                {
                    // SqlMoney maps to SmallMoney only on that exact hint; every other hint,
                    // including VarChar or Image, yields Money.
                    case SqlDbTypesSuggest.SmallMoney:
                        return SqlDbType.SmallMoney;
                    default:
                        return SqlDbType.Money;
                }
            else if (sqlValue.GetType() == typeof(SqlSingle))
                return SqlDbType.Real;
            else if (sqlValue.GetType() == typeof(SqlString))
                switch (suggestSqlDbType)
                {
                    // For SqlString the hint chooses among six character types. Hint VarChar
                    // returns VarChar, while hint Image has no case here and reaches the default.
                    case SqlDbTypesSuggest.Char:
                        return SqlDbType.Char;
                    case SqlDbTypesSuggest.NChar:
                        return SqlDbType.NChar;
                    case SqlDbTypesSuggest.NText:
                        return SqlDbType.NText;
                    case SqlDbTypesSuggest.NVarChar:
                        return SqlDbType.NVarChar;
                    case SqlDbTypesSuggest.Text:
                        return SqlDbType.Text;
                    case SqlDbTypesSuggest.VarChar:
                        return SqlDbType.VarChar;
                    // The default is the same as the NVarChar case, so an unmatched hint and the
                    // NVarChar hint give the same result.
                    default:
                        return SqlDbType.NVarChar;
                }
            else if (sqlValue.GetType() == typeof(SqlXml))
                return SqlDbType.Xml;
            else if (sqlValue.GetType() == typeof(SqlChars))
                return SqlDbType.NVarChar;
            // Reached for any INullable whose runtime type has no branch above, so an unknown type
            // is reported as NVarChar instead of raising an error.
            return SqlDbType.NVarChar;
        }
        /// <summary>
        /// Returns a NULL value equivlent of type SqlType
        /// </summary>
        public static INullable GetNull(INullable sqlValue)
        {
            // Returns the static Null of the same SqlTypes type as sqlValue. The value's contents
            // are never read, so a null-valued instance and a non-null one give the same result,
            // but a null reference throws from GetType. Struct types are boxed by the 'as
            // INullable' conversion, while SqlBytes, SqlXml and SqlChars are returned directly.
            if (sqlValue.GetType() == typeof(SqlBinary))
                return SqlBinary.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlBoolean))
                return SqlBoolean.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlByte))
                return SqlByte.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlDateTime))
                return SqlDateTime.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlDecimal))
                return SqlDecimal.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlDouble))
                return SqlDouble.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlBytes))
                return SqlBytes.Null;
            else if (sqlValue.GetType() == typeof(SqlGuid))
                return SqlGuid.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlInt16))
                return SqlInt16.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlInt32))
                return SqlInt32.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlInt64))
                return SqlInt64.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlMoney))
                return SqlMoney.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlSingle))
                return SqlSingle.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlString))
                return SqlString.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlXml))
                return SqlXml.Null;
            else if (sqlValue.GetType() == typeof(SqlChars))
                return SqlChars.Null;
            // Types with no branch give a C# null reference rather than a SQL NULL. This includes
            // the SqlFileStream name that GetSqlDbType recognises. Callers must check for null
            // before reading IsNull on the result.
            return null;
        }
        /// <summary>
        /// Returns a NULL value equivlent of type SqlType
        /// </summary>
        public static INullable GetNull(INullable[] sqlValue)
        {
            // Only the array's own runtime type is examined, never its elements, so an empty array
            // works and a null array throws from GetType. The result is the Null of the element
            // type; for example, a SqlBytes[] gives SqlBytes.Null.
            if (sqlValue.GetType() == typeof(SqlBinary[]))
                return SqlBinary.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlBoolean[]))
                return SqlBoolean.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlByte[]))
                return SqlByte.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlDateTime[]))
                return SqlDateTime.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlDecimal[]))
                return SqlDecimal.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlDouble[]))
                return SqlDouble.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlBytes[]))
                return SqlBytes.Null;
            else if (sqlValue.GetType() == typeof(SqlGuid[]))
                return SqlGuid.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlInt16[]))
                return SqlInt16.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlInt32[]))
                return SqlInt32.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlInt64[]))
                return SqlInt64.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlMoney[]))
                return SqlMoney.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlSingle[]))
                return SqlSingle.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlString[]))
                return SqlString.Null as INullable;
            else if (sqlValue.GetType() == typeof(SqlXml[]))
                return SqlXml.Null;
            else if (sqlValue.GetType() == typeof(SqlChars[]))
                return SqlChars.Null;
            // An array created with element type INullable, or with any unlisted element type,
            // matches nothing and yields a C# null reference.
            return null;
        }
        /// <summary>
        /// Returns a NULL value equivlent of generic type SqlType
        /// </summary>
        public static INullable GetNull<T>()
        {
            // Decides from the type argument alone, so no instance is needed and there is no value
            // to dereference. A SqlTypes type and an array of it map to the same Null. For
            // example, GetNull<SqlInt32>() and GetNull<SqlInt32[]>() both return SqlInt32.Null
            // boxed as INullable.
            if (typeof(T) == typeof(SqlBinary))
                return SqlBinary.Null as INullable;
            else if (typeof(T) == typeof(SqlBoolean))
                return SqlBoolean.Null as INullable;
            else if (typeof(T) == typeof(SqlByte))
                return SqlByte.Null as INullable;
            else if (typeof(T) == typeof(SqlDateTime))
                return SqlDateTime.Null as INullable;
            else if (typeof(T) == typeof(SqlDecimal))
                return SqlDecimal.Null as INullable;
            else if (typeof(T) == typeof(SqlDouble))
                return SqlDouble.Null as INullable;
            else if (typeof(T) == typeof(SqlBytes))
                return SqlBytes.Null;
            else if (typeof(T) == typeof(SqlGuid))
                return SqlGuid.Null as INullable;
            else if (typeof(T) == typeof(SqlInt16))
                return SqlInt16.Null as INullable;
            else if (typeof(T) == typeof(SqlInt32))
                return SqlInt32.Null as INullable;
            else if (typeof(T) == typeof(SqlInt64))
                return SqlInt64.Null as INullable;
            else if (typeof(T) == typeof(SqlMoney))
                return SqlMoney.Null as INullable;
            else if (typeof(T) == typeof(SqlSingle))
                return SqlSingle.Null as INullable;
            else if (typeof(T) == typeof(SqlString))
                return SqlString.Null as INullable;
            else if (typeof(T) == typeof(SqlXml))
                return SqlXml.Null;
            else if (typeof(T) == typeof(SqlChars))
                return SqlChars.Null;
            else if (typeof(T) == typeof(SqlBinary[]))
                return SqlBinary.Null as INullable;
            else if (typeof(T) == typeof(SqlBoolean[]))
                return SqlBoolean.Null as INullable;
            else if (typeof(T) == typeof(SqlByte[]))
                return SqlByte.Null as INullable;
            else if (typeof(T) == typeof(SqlDateTime[]))
                return SqlDateTime.Null as INullable;
            else if (typeof(T) == typeof(SqlDecimal[]))
                return SqlDecimal.Null as INullable;
            else if (typeof(T) == typeof(SqlDouble[]))
                return SqlDouble.Null as INullable;
            else if (typeof(T) == typeof(SqlBytes[]))
                return SqlBytes.Null;
            else if (typeof(T) == typeof(SqlGuid[]))
                return SqlGuid.Null as INullable;
            else if (typeof(T) == typeof(SqlInt16[]))
                return SqlInt16.Null as INullable;
            else if (typeof(T) == typeof(SqlInt32[]))
                return SqlInt32.Null as INullable;
            else if (typeof(T) == typeof(SqlInt64[]))
                return SqlInt64.Null as INullable;
            else if (typeof(T) == typeof(SqlMoney[]))
                return SqlMoney.Null as INullable;
            else if (typeof(T) == typeof(SqlSingle[]))
                return SqlSingle.Null as INullable;
            else if (typeof(T) == typeof(SqlString[]))
                return SqlString.Null as INullable;
            else if (typeof(T) == typeof(SqlXml[]))
                return SqlXml.Null;
            else if (typeof(T) == typeof(SqlChars[]))
                return SqlChars.Null;
            // Any other T returns null, including INullable itself or a plain CLR type such as
            // int, since T is unconstrained.
            return null;
        }
    }
}
