using System;
using System.Globalization;

namespace GarteRen.WF.Controls.SMO.Utils
{
    /// <summary>
    /// Quoting of names and values for the T-SQL that the SMO classes write.
    /// </summary>
    internal static class SqlSmoObject
    {
        /// <summary>
        /// An identifier in brackets, a closing bracket doubled: a]b gives [a]]b].
        /// </summary>
        internal static string MakeSqlBraket(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// A Unicode string literal, quotes doubled: O'Neil gives N'O''Neil'; null gives NULL.
        /// </summary>
        internal static string MakeSqlString(string value)
        {
            if (value == null)
            {
                return "NULL";
            }

            return "N'" + SqlString(value) + "'";
        }

        /// <summary>
        /// The inside of a string literal: quotes doubled, no quotes around.
        /// </summary>
        internal static string SqlString(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// A date as the server reads it whatever its language (ISO 8601).
        /// </summary>
        internal static string SqlDateString(DateTime date)
        {
            return date.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The product name of a server version, for messages: 9.0 gives SQL Server 2005.
        /// </summary>
        internal static string GetSqlServerName(Version version)
        {
            switch (version.Major)
            {
                case 8: return "SQL Server 2000";
                case 9: return "SQL Server 2005";
                case 10: return version.Minor >= 50 ? "SQL Server 2008 R2" : "SQL Server 2008";
                case 11: return "SQL Server 2012";
                case 12: return "SQL Server 2014";
                case 13: return "SQL Server 2016";
                case 14: return "SQL Server 2017";
                case 15: return "SQL Server 2019";
                case 16: return "SQL Server 2022";
                default: return string.Format(CultureInfo.InvariantCulture, "SQL Server {0}", version);
            }
        }
    }
}
