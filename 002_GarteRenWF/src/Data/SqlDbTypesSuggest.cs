/*
 * Suggestions for SqlTypesEx.GetSqlDbType where one System.Data.SqlTypes type stands for several
 * SqlDbType values: SqlBinary (Binary, Image, Timestamp, VarBinary), SqlDateTime (DateTime,
 * SmallDateTime), SqlMoney (Money, SmallMoney) and SqlString (the character types).
 */
namespace GarteRen.WF.Data
{
    /// <summary>
    /// The SqlDbType to prefer when a Sql type maps to more than one.
    /// </summary>
    public enum SqlDbTypesSuggest
    {
        /// <summary>
        /// No suggestion: the default mapping of each Sql type.
        /// </summary>
        None,
        Image,
        Timestamp,
        VarBinary,
        SmallDateTime,
        SmallMoney,
        Char,
        NChar,
        NText,
        NVarChar,
        Text,
        VarChar
    }
}
