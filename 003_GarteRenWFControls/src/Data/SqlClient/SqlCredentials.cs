/*
 * Turns the plain-text old and new passwords into read-only SecureStrings and builds a
 * SqlCredential from the user name and the old password; SqlCredentialChanger reads Credential and
 * NewPassword from it. Dispose drops the credential, disposes both SecureStrings and leaves both
 * properties null.
 */
using System;
using System.Data.SqlClient;
using System.Security;
using GarteRen.WF.Data;

namespace GarteRen.WF.Controls.Data.SqlClient
{
    /// <summary>
    /// The login, its password and its new password as SQL Server takes them: a SqlCredential
    /// and a read-only SecureString. Dispose clears the passwords.
    /// </summary>
    internal sealed class SqlCredentials : IDisposable
    {
        private SecureString _password;
        private SecureString _newPassword;

        internal SqlCredentials(ChangePasswordData changePasswordData)
        {
            // A null password becomes an empty SecureString, so neither field is null until
            // Dispose.
            _password = ToSecureString(changePasswordData.Password);
            _newPassword = ToSecureString(changePasswordData.NewPassword);
            // SqlCredential accepts only a read-only SecureString, which is why ToSecureString
            // calls MakeReadOnly; a null user name is passed as an empty string.
            Credential = new SqlCredential(changePasswordData.UserName ?? string.Empty, _password);
        }

        internal SqlCredential Credential { get; private set; }

        internal SecureString NewPassword
        {
            get { return _newPassword; }
        }

        public void Dispose()
        {
            Credential = null;

            if (_password != null)
            {
                _password.Dispose();
                _password = null;
            }

            if (_newPassword != null)
            {
                _newPassword.Dispose();
                _newPassword = null;
            }
        }

        private static SecureString ToSecureString(string value)
        {
            SecureString result = new SecureString();

            foreach (char c in value ?? string.Empty)
            {
                result.AppendChar(c);
            }

            result.MakeReadOnly();
            return result;
        }
    }
}
