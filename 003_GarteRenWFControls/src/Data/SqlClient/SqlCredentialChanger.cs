using System;
using System.Data.SqlClient;

namespace GarteRen.WF.Controls.Data.SqlClient
{
    /// <summary>
    /// Changes the password of a SQL Server login, also one whose password has expired or must be
    /// changed (SqlConnection.ChangePassword).
    /// </summary>
    internal sealed class SqlCredentialChanger : IDisposable
    {
        private SqlCredentials _credentials;

        internal SqlCredentialChanger(SqlCredentials credentials)
        {
            if (credentials == null)
            {
                throw new ArgumentNullException("credentials");
            }

            _credentials = credentials;
        }

        /// <summary>
        /// Connects to the server of connectionString with the login and password of the
        /// credentials and sets the new password. The login and password of the connection string
        /// are not used.
        /// </summary>
        internal void Confirm(string connectionString)
        {
            if (_credentials == null)
            {
                throw new ObjectDisposedException(GetType().Name);
            }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            builder.Remove("Integrated Security");
            builder.Remove("User ID");
            builder.Remove("Password");

            SqlConnection.ChangePassword(builder.ConnectionString, _credentials.Credential, _credentials.NewPassword);
        }

        public void Dispose()
        {
            _credentials = null;
        }
    }
}
