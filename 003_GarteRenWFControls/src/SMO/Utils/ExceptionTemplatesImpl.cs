/*
 * Builds the texts of the SMO exceptions, each method filling its own template through Format.
 * Format uses the current culture, so numbers in messages follow the user's settings, unlike the
 * invariant formatting of the T-SQL scripts.
 */
using System;
using System.Globalization;

namespace GarteRen.WF.Controls.SMO.Utils
{
    /// <summary>
    /// The messages of the SMO exceptions.
    /// </summary>
    internal static class ExceptionTemplatesImpl
    {
        internal static string InvalidSuspectpage
        {
            get { return "A suspect page needs a file id greater than 0 and a page id not less than 0."; }
        }

        /// <summary>
        /// For fileId 1 and pageId 0 this gives "Page 1:0 is the boot page of the file and cannot
        /// be restored as a single page."
        /// </summary>
        internal static string CannotRestoreFileBootPage(int fileId, long pageId)
        {
            return Format("Page {0}:{1} is the boot page of the file and cannot be restored as a single page.", fileId, pageId);
        }

        internal static string CannotRestoreDatabaseBootPage(int fileId, long pageId)
        {
            return Format("Page {0}:{1} is the boot page of the database and cannot be restored as a single page.", fileId, pageId);
        }

        internal static string EmptyInputParam(string parameterName, string parameterType)
        {
            return Format("The parameter '{0}' of type {1} cannot be empty.", parameterName, parameterType);
        }

        internal static string InvalidVersion(string version)
        {
            return Format("The operation is not supported by the server version {0}.", version);
        }

        internal static string InvalidPropertyValueForVersion(string typeName, string propertyName, string value, string serverName)
        {
            // For ("Login", "Type", "X", "SQL Server 2000") this gives "Login.Type = X is not
            // supported by SQL Server 2000."
            return Format("{0}.{1} = {2} is not supported by {3}.", typeName, propertyName, value, serverName);
        }

        internal static string UnknownEnumeration(string enumerationName)
        {
            return Format("Unknown value of {0}.", enumerationName);
        }

        internal static string UsersWithoutLoginsDownLevel(string serverName)
        {
            return Format("{0} does not support database users without a login.", serverName);
        }

        /// <summary>
        /// Arguments fill placeholders by position; a template whose {n} has no matching argument
        /// makes string.Format throw FormatException.
        /// </summary>
        private static string Format(string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
