using System;
using System.Data.SqlClient;
using GarteRen.WF.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace GarteRen.WF.Data.SqlClient
{
    /// <summary>
    /// Provides a simple Singleton instance of an SqlConnection class.
    /// </summary>
    public sealed class SqlConnectionSingle
    {
        private SqlConnection _sqlConnection;
        private SqlConnectionStringBuilder _sqlConnectionStringBuilder;
        private static SqlConnectionSingle _instance = null;

        /// <summary>
        /// Initializes a new instance of the SqlConnectionSingle class.
        /// </summary>
        private SqlConnectionSingle()
        {
        }

        private void Connect(SqlConnectionStringBuilder connectionStringBuilder, bool open)
        {
            try
            {
                ConnectionException(connectionStringBuilder);

                _sqlConnection = new SqlConnection();
                _sqlConnection.ConnectionString = connectionStringBuilder.ConnectionString;
                _sqlConnectionStringBuilder = connectionStringBuilder;

                if (open)
                {
                    _sqlConnection.Open();
                }
            }
            catch (Exception ex)
            {
                if (_sqlConnection != null)
                {
                    _sqlConnection.Dispose();
                    _sqlConnection = null;
                }
                throw ex;
            }
        }

        private void ConnectionException(SqlConnectionStringBuilder connectionStringBuilder)
        {
            if ((connectionStringBuilder.DataSource == null) || (connectionStringBuilder.InitialCatalog == null)
                || ((connectionStringBuilder.UserID == null) || (connectionStringBuilder.Password == null)) && (!connectionStringBuilder.IntegratedSecurity))
            {
                throw new ArgumentNullException();
            }
            if ((connectionStringBuilder.DataSource == "") || (connectionStringBuilder.InitialCatalog == "")
                || ((connectionStringBuilder.UserID == "")) && (!connectionStringBuilder.IntegratedSecurity))
            {
                throw new ArgumentEmptyException();
            }
        }

        /// <summary>
        /// Gets the Single instance of the SqlConnectionSingle class.
        /// </summary>
        /// <returns>Single instance of the SqlConnectionSingle class.</returns>
        public static SqlConnectionSingle Instance()
        {
            return _instance;
        }

        /// <summary>
        /// Gets the Single instance of the SqlConnectionSingle class.
        /// </summary>
        /// <param name="connection">An SqlConnection object whose connection to wrap for single use throughout the applications.</param>
        /// <returns>Single instance of the SqlConnectionSingle class.</returns>
        public static SqlConnectionSingle Instance(SqlConnection connection)
        {
            try
            {
                if (_instance == null)
                {
                    if (connection == null)
                    {
                        throw new ArgumentNullException("connection");
                    }
                    else if (!VerifyConnection(connection, true))
                    {
                        throw new ArgumentException("connection");
                    }
                    else
                    {
                        _instance = new SqlConnectionSingle()
                        {
                            Connection = connection
                        };
                    }
                }
                else
                {
                    //close connection and dispose reference
                    if (_instance.Connection != null && !ReferenceEquals(_instance.Connection, connection))
                    {
                        _instance.Connection.Dispose();
                        _instance._sqlConnectionStringBuilder = null;
                    }
                    _instance.Connection = connection;
                }
            }
            finally
            {
            }
            return _instance;
        }

        /// <summary>
        /// Gets the Single instance of the SqlConnectionSingle class.
        /// </summary>
        /// <param name="connectionStringBuilder">An SqlConnectionStringBuilder object whose connection to wrap for single use throughout the applications.</param>
        /// <returns>Single instance of the SqlConnectionSingle class.</returns>
        public static SqlConnectionSingle Instance(SqlConnectionStringBuilder connectionStringBuilder, bool open)
        {
            try
            {
                if (_instance == null)
                {
                    SqlConnectionSingle tmp = new SqlConnectionSingle();
                    tmp.Connect(connectionStringBuilder, open);
                    _instance = tmp;
                }
            }
            finally
            {
            }
            return _instance;
        }

        /// <summary>
        /// Verifies that the connection is not null, if so, verifies that its connection state is Open.  
        /// If the state is Broken, Error or Closed and open is true, the connection will be opened.  
        /// If the state is Connecting or Executing, the connection will be closed and opened.
        /// </summary>
        /// <param name="open">Flag to determine whather or not to open the connection.</param>
        /// <returns>Returns true if SqlConnection Singleton is NOT null and if the state is Open or (Closed and open is true).</returns>
        public static bool VerifyConnection(bool open)
        {
            if (_instance == null)
            {
                return false;
            }
            return VerifyConnection(_instance.Connection, open);
        }

        /// <summary>
        /// Verifies that the connection is not null, if so, verifies that its connection state is Open.  
        /// If the state is Broken, Error or Closed and open is true, the connection will be opened.  
        /// If the state is Connecting or Executing, the connection will be closed and opened.
        /// </summary>
        /// <param name="connection">An SqlConnection object whose connection is to be verified</param>
        /// <param name="open">Flag to determine whather or not to open the connection.</param>
        /// <returns>Returns true if parameter connection is NOT null and if the state is Open or (Closed and open is true).</returns>
        public static bool VerifyConnection(SqlConnection connection, bool open)
        {
            bool success = false;
            try
            {
                if (connection == null)
                {
                    success = false;
                }
                else
                {
                    if (connection.State == System.Data.ConnectionState.Open)
                    {
                        success = true;
                    }
                    else if (connection.State == System.Data.ConnectionState.Closed)
                    {
                        if (open)
                        {
                            connection.Open();
                            success = true;
                        }
                    }
                    else
                    {
                        if (open)
                        {
                            connection.Close();
                            connection.Open();
                            success = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex, System.Reflection.MethodBase.GetCurrentMethod());
            }
            return success;
        }

        /// <summary>
        /// Gets a value that indicates whether or not the SqlConnectionSingle instance is initialized.
        /// </summary>
        public static bool IsInitialize
        {
            get { return _instance != null; }
        }

        /// <summary>
        /// Gets or sets the SqlConnection contained in the single instance of the SqlConnectionSingle class.
        /// </summary>
        public SqlConnection Connection
        {
            get
            {
                return _sqlConnection;
            }
            private set
            {
                _sqlConnection = value;
            }
        }

        /// <summary>
        /// Gets the SqlConnectionString Builder contained in the single instance of the SqlConnectionSingle class.
        /// </summary>
        public SqlConnectionStringBuilder ConnectionStringBuilder
        {
            get
            {
                if (_sqlConnectionStringBuilder != null)
                {
                    return new SqlConnectionStringBuilder(_sqlConnectionStringBuilder.ConnectionString);
                }
                if (_sqlConnection != null)
                {
                    return new SqlConnectionStringBuilder(_sqlConnection.ConnectionString);
                }
                return null;
            }
        }
    }
}
