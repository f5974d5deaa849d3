/*
 * Wraps a SQL Server connection for objects that read their state from query results and run
 * generated T-SQL scripts. A derived type is built from an open connection, a connection string
 * builder, an instance name or a user name and password; when this class opens the connection
 * itself, it marks it so that Cleaner later disposes only connections it owns. Readers create and
 * populate derived objects through the abstract Fill, while script execution runs batches one
 * command at a time, optionally inside a transaction, and can prefix each script with the derived
 * type's existence check. A static command timeout is shared by all instances, but only the reader
 * helpers apply it.
 */
using GarteRen.WF.Controls.SMO.Exceptions;
using GarteRen.WF.Controls.SMO.Utils;
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Data.SqlClient;
using System.Text;
using System.Security;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace GarteRen.WF.Controls.SMO.Base
{
    /// <summary>
    /// Serializable base for SMO-style objects; the live connection is excluded from serialization,
    /// so a deserialized instance has a null Connection until one is assigned.
    /// </summary>
    [Serializable]
    internal abstract class CommandBase : ClassBase
    {
        #region Fields

        /// <summary>
        /// Null after Cleaner runs or after deserialization; every instance method that executes
        /// SQL reads this field directly.
        /// </summary>
        [NonSerialized] private DbConnection _connection;
        private Version _serverVersion;
        /// <summary>
        /// True only when a constructor here created and opened the connection, which makes this
        /// object its owner and the one that disposes it.
        /// </summary>
        private bool _isInternalConnection;

        /// <summary>
        /// Only spaces, CR and LF are trimmed by FormatScript; tabs and other whitespace stay in
        /// the script.
        /// </summary>
        private static char[] _trimChars = new char[] { ' ', '\r', '\n' };
        private static CultureInfo _invariantCulture = CultureInfo.InvariantCulture;
        /// <summary>
        /// Timeout in seconds, static and therefore shared by every instance and thread; only
        /// ExecuteReader and ExecuteWithResults apply it, while the non-query and scalar helpers
        /// set their own timeout of 0.
        /// </summary>
        private static int _commandTimeout = 30;

        #endregion

        #region Constructors

        internal CommandBase()
        {
        }

        /// <summary>
        /// Uses a connection the caller owns: it must already be open, and Cleaner leaves it open
        /// because _isInternalConnection stays false.
        /// </summary>
        internal CommandBase(DbConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException();
            }

            if (connection.State != System.Data.ConnectionState.Open)
            {
                throw new ConnectionClosedException();
            }

            this._connection = connection;
        }

        /// <summary>
        /// Always creates a SqlConnection from the builder's string, whatever the builder's
        /// concrete type, opens it at once and takes ownership of it.
        /// </summary>
        internal CommandBase(DbConnectionStringBuilder connectionStringBuilder)
        {
            if (connectionStringBuilder == null)
            {
                throw new ArgumentNullException();
            }

            this._connection = new SqlConnection(connectionStringBuilder.ConnectionString);
            this._connection.Open();
            this._isInternalConnection = true;
        }

        internal CommandBase(string serverInstance)
        {
            if (serverInstance == null)
            {
                throw new ArgumentNullException();
            }

            if (serverInstance.Length == 0)
            {
                throw new ArgumentEmptyException("serverInstance");
            }

            // For an instance "srv1" this yields "Data Source=srv1;Integrated Security=True", so
            // Windows authentication is used.
            string connectionString = string.Format(CultureInfo.CurrentCulture, "Data Source={0};Integrated Security=True", serverInstance);

            this._connection = new SqlConnection(connectionString);
            this._connection.Open();
            this._isInternalConnection = true;
        }

        internal CommandBase(string serverInstance, string userName, SecureString password)
        {
            this.Init(serverInstance, userName, password);
        }

        /// <summary>
        /// Pins the plain-text password so its characters can be copied into a SecureString, then
        /// takes the same path as the SecureString overload.
        /// </summary>
        internal unsafe CommandBase(string serverInstance, string userName, string password)
        {
            fixed (char* pp = password)
            {
                SecureString securePassword = new SecureString((char*)pp, password.ToCharArray().Length);
                this.Init(serverInstance, userName, securePassword);
            }
        }

        /// <summary>
        /// Validates the arguments, opens a SQL-authenticated connection and takes ownership of it;
        /// shared by both user-and-password constructors.
        /// </summary>
        void Init(string serverInstance, string userName, SecureString password)
        {
            if (serverInstance == null)
            {
                throw new ArgumentNullException();
            }

            if (serverInstance.Length == 0)
            {
                throw new ArgumentEmptyException("serverInstance");
            }

            if (userName == null)
            {
                throw new ArgumentNullException();
            }

            if (userName.Length == 0)
            {
                throw new ArgumentEmptyException("userName");
            }

            // SqlCredential accepts only a read-only SecureString, so the caller's instance is
            // made read-only here and can no longer be changed afterwards.
            if (!password.IsReadOnly())
            {
                password.MakeReadOnly();
            }

            // The connection string carries only the data source; the user name and password
            // travel separately through SqlCredential.
            string connectionString = string.Format(CultureInfo.CurrentCulture, "Data Source={0}", serverInstance);

            this._connection = new SqlConnection(connectionString, new SqlCredential(userName, password));
            this._connection.Open();
            this._isInternalConnection = true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Changes the timeout for every CommandBase instance at once, including readers already in
        /// use by other objects.
        /// </summary>
        public static void SetCommandTimeout(int commandTimeout)
        {
            _commandTimeout = commandTimeout;
        }

        public static int GetCommandTimeout()
        {
            return _commandTimeout;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Disposes the connection only if this object opened it, then drops the reference in every
        /// case; any exception during disposal is swallowed.
        /// </summary>
        protected override void Cleaner()
        {
            try
            {
                if (this._connection != null && this._isInternalConnection)
                {
                    this._connection.Dispose();
                }

                this._connection = null;
            }
            catch
            {
            }
        }

        #region SmoProperties

        /// <summary>
        /// Returns the runtime type of each argument in order, to select a constructor by exact
        /// signature; each argument must be non-null for GetType to succeed.
        /// </summary>
        private static Type[] GetTypes(object[] args)
        {
            List<Type> types = new List<Type>();

            foreach (var item in args)
            {
                types.Add(item.GetType());
            }

            return types.ToArray();
        }

        #endregion

        /// <summary>
        /// ServerVersion is re-read from the connection, so the check reflects the server the
        /// connection is currently attached to.
        /// </summary>
        protected bool CheckServerVersion(Version minVersion, bool throwError)
        {
            return CheckServerVersion(this.ServerVersion, minVersion, throwError);
        }

        protected bool CheckServerVersionMajor(int minMajor, bool throwError)
        {
            return CheckServerVersionMajor(this.ServerVersion, minMajor, throwError);
        }

        internal abstract void Fill(DbDataReader dr);

        /// <summary>
        /// Converts a flag into the ON/OFF keyword used in T-SQL SET and option clauses.
        /// </summary>
        protected string BoolToOnOff(bool value)
        {
            if (value)
            {
                return "ON";
            }
            return "OFF";
        }

        protected abstract string IncludeExists(bool addNot);

        protected void IncludeExists(StringBuilder builder, bool includeExists)
        {
            IncludeExists(builder, includeExists, false);
        }

        /// <summary>
        /// Puts the derived type's existence check, followed by CRLF, in front of everything
        /// already in the builder, so it must run after the body has been built.
        /// </summary>
        protected void IncludeExists(StringBuilder builder, bool includeExists, bool addNot)
        {
            if (includeExists)
            {
                string script = this.IncludeExists(addNot) + "\r\n";
                builder.Insert(0, script);
            }
        }

        /// <summary>
        /// Prefixes every script in the list with its own copy of the existence check, because each
        /// script is executed as a separate command.
        /// </summary>
        protected void IncludeExists(List<string> scripts, bool includeExists, bool addNot)
        {
            if (includeExists)
            {
                for (int i = 0; i < scripts.Count; i++)
                {
                    string script = this.IncludeExists(addNot) + "\r\n";
                    scripts[i] = scripts[i].Insert(0, script);
                }
            }
        }

        /// <summary>
        /// Runs each script as its own command on this object's connection, in array order; with
        /// useTransaction, either all of them commit together or the transaction is rolled back on
        /// the first failure.
        /// </summary>
        protected void ExecuteScripts(string[] scripts, bool useTransaction)
        {
            DbTransaction transaction = null;
            bool commited = false;

            try
            {
                // An empty array does nothing and never opens a transaction.
                if (scripts.Length > 0)
                {
                    if (useTransaction)
                    {
                        transaction = this.Connection.BeginTransaction();
                    }

                    foreach (string commandText in scripts)
                    {
                        this.ExecuteNonQuery(commandText, transaction);
                    }

                    if (useTransaction)
                    {
                        transaction.Commit();
                        commited = true;
                    }
                }
            }
            catch
            {
                // A failed rollback is ignored so that the exception from the failing script, not
                // the rollback error, reaches the caller through the bare throw below.
                if (transaction != null && !commited)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch
                    {
                    }
                }

                throw;
            }
            finally
            {
                // The transaction is disposed on success and on failure alike; a disposal error is
                // swallowed.
                if (transaction != null)
                {
                    try
                    {
                        transaction.Dispose();
                    }
                    catch
                    {
                    }

                    transaction = null;
                }
            }
        }

        /// <summary>
        /// Async counterpart of ExecuteScripts with the same commit and rollback rules; only the
        /// command execution is awaited, while BeginTransaction, Commit and Rollback run
        /// synchronously.
        /// </summary>
        protected async Task ExecuteScriptsAsync(string[] scripts, bool useTransaction, CancellationToken cancellationToken)
        {
            DbTransaction transaction = null;
            bool commited = false;

            try
            {
                if (scripts.Length > 0)
                {
                    if (useTransaction)
                    {
                        transaction = this.Connection.BeginTransaction();
                    }

                    foreach (string commandText in scripts)
                    {
                        await this.ExecuteNonQueryAsync(commandText, transaction, cancellationToken);
                    }

                    if (useTransaction)
                    {
                        transaction.Commit();
                        commited = true;
                    }
                }
            }
            catch
            {
                if (transaction != null && !commited)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch
                    {
                    }
                }

                throw;
            }
            finally
            {
                if (transaction != null)
                {
                    try
                    {
                        transaction.Dispose();
                    }
                    catch
                    {
                    }

                    transaction = null;
                }
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Example: "  SELECT 1\r\n" with TrimStart, TrimEnd and AppendGo becomes "SELECT 1\r\nGO",
        /// and adding AppendNewLineAfterGo yields "SELECT 1\r\nGO\r\n"; AppendNewLineAfterGo has no
        /// effect without AppendGo.
        /// </summary>
        internal static string FormatScript(string script, ScriptFormatOptions options)
        {
            if ((options & ScriptFormatOptions.TrimStart) != ScriptFormatOptions.None)
            {
                script = script.TrimStart(_trimChars);
            }

            if ((options & ScriptFormatOptions.TrimEnd) != ScriptFormatOptions.None)
            {
                script = script.TrimEnd(_trimChars);
            }

            if ((options & ScriptFormatOptions.AppendGo) != ScriptFormatOptions.None)
            {
                if ((options & ScriptFormatOptions.AppendNewLineAfterGo) != ScriptFormatOptions.None)
                {
                    script += "\r\nGO\r\n";
                }
                else
                {
                    script += "\r\nGO";
                }
            }

            return script;
        }

        /// <summary>
        /// Parses the provider's version string, such as "13.00.4001", into a Version, which gives
        /// 13.0.4001.
        /// </summary>
        internal static Version GetServerVersion(DbConnection connection)
        {
            return new Version(connection.ServerVersion);
        }

        /// <summary>
        /// Compares all version parts, so 10.50.1600 against a minimum of 11.0 fails, returning
        /// false or throwing when throwError is set.
        /// </summary>
        internal static bool CheckServerVersion(Version serverVersion, Version minVersion, bool throwError)
        {
            if (serverVersion < minVersion)
            {
                if (throwError)
                {
                    throw new UnsupportedVersionException(ExceptionTemplatesImpl.InvalidVersion(serverVersion.ToString()));
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only Major is compared, so 10.50 passes a minimum of 10 and fails a minimum of 11.
        /// </summary>
        internal static bool CheckServerVersionMajor(Version serverVersion, int minMajor, bool throwError)
        {
            if (serverVersion.Major < minMajor)
            {
                if (throwError)
                {
                    throw new UnsupportedVersionException(ExceptionTemplatesImpl.InvalidVersion(serverVersion.ToString()));
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs each group from the organizer through ExecuteScripts with that group's own
        /// transaction setting, so a rollback affects only the failing group.
        /// </summary>
        internal void ExecuteScripts(ScriptsOrganizer scriptsOrganizer)
        {
            bool success = true;
            Exception firstError = null;

            foreach (var scripts in scriptsOrganizer)
            {
                if (scripts.Count > 0)
                {
                    try
                    {
                        this.ExecuteScripts(scripts.ToArray(), scripts.UseTransaction);
                    }
                    catch (Exception ex)
                    {
                        success = false;

                        if (firstError == null)
                        {
                            firstError = ex;
                        }
                    }
                }

                // Once any group has failed, this stops before the next group when
                // StopExecutingIfError is set; otherwise the remaining groups still run.
                if (!success && scriptsOrganizer.StopExecutingIfError)
                {
                    break;
                }
            }

            // Only the first failure is reported, and only after the loop ends; later errors are
            // dropped.
            if (firstError != null)
            {
                throw firstError;
            }
        }

        /// <summary>
        /// Creates one T for each row returned by the command, fills it from that row and adds it
        /// to items; a null args uses the parameterless constructor, while otherwise a constructor
        /// matching the arguments' runtime types is invoked.
        /// </summary>
        internal static void ExecuteReader<T>(DbCommand cmd, ICollection<T> items, params object[] args)
            where T : CommandBase
        {
            cmd.CommandTimeout = _commandTimeout;

            using (DbDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    T item = default(T);

                    if (args == null)
                    {
                        // The true flag lets Activator use a non-public parameterless constructor.
                        item = (T)Activator.CreateInstance(typeof(T), true);
                    }
                    else
                    {
                        // Calling with no extra arguments passes an empty array, not null, so this
                        // branch also runs, looking up a constructor with an empty signature.
                        Type[] types = GetTypes(args);
                        item = (T)GarteRen.WF.Controls.Reflection.ConstructorInfoEx.GetConstructor(typeof(T), types).Invoke(args);
                    }

                    item.Fill(dr);
                    items.Add(item);
                }
            }
        }

        /// <summary>
        /// Loads the entire result into a new DataTable before the reader is disposed, so the table
        /// stays usable after the command is gone.
        /// </summary>
        internal static DataTable ExecuteWithResults(DbCommand cmd)
        {
            cmd.CommandTimeout = _commandTimeout;

            using (DbDataReader dr = cmd.ExecuteReader())
            {
                DataTable table = new DataTable();
                table.Load(dr);

                return table;
            }
        }

        /// <summary>
        /// Fills this object from the first row only; if there are no rows, it stays unchanged and
        /// no error is raised.
        /// </summary>
        internal void ExecuteReader(DbCommand cmd)
        {
            cmd.CommandTimeout = _commandTimeout;

            using (DbDataReader dr = cmd.ExecuteReader())
            {
                if (dr.Read())
                {
                    this.Fill(dr);
                }
            }
        }

        /// <summary>
        /// Creates a command on the given connection and enlists it in the transaction, which may
        /// be null; it returns the provider's affected-row count.
        /// </summary>
        internal int ExecuteNonQuery(DbConnection connection, string commandText, DbTransaction transaction)
        {
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transaction;
                cmd.CommandText = commandText;
                cmd.CommandTimeout = 0; // Some commands take a really long time!

                return cmd.ExecuteNonQuery();
            }
        }

        internal async Task<int> ExecuteNonQueryAsync(DbConnection connection, string commandText, DbTransaction transaction, CancellationToken cancellationToken)
        {
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transaction;
                cmd.CommandText = commandText;
                cmd.CommandTimeout = 0; // Some commands take a really long time!

                return await cmd.ExecuteNonQueryAsync(cancellationToken);
            }
        }

        /// <summary>
        /// Runs on this object's own connection; Connection must be non-null, so not after Cleaner
        /// or deserialization.
        /// </summary>
        internal void ExecuteNonQuery(string commandText, DbTransaction transaction)
        {
            this.ExecuteNonQuery(this._connection, commandText, transaction);
        }

        internal Task<int> ExecuteNonQueryAsync(string commandText, DbTransaction transaction, CancellationToken cancellationToken)
        {
            return this.ExecuteNonQueryAsync(this._connection, commandText, transaction, cancellationToken);
        }

        /// <summary>
        /// Returns the first column of the first row, or whatever the provider returns when the
        /// result is empty.
        /// </summary>
        internal static object ExecuteScalar(DbConnection connection, string commandText, DbTransaction transaction)
        {
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transaction;
                cmd.CommandText = commandText;
                cmd.CommandTimeout = 0; // Some commands take a really long time!

                return cmd.ExecuteScalar();
            }
        }

        internal static async Task<object> ExecuteScalarAsync(DbConnection connection, string commandText, DbTransaction transaction, CancellationToken cancellationToken)
        {
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.Transaction = transaction;
                cmd.CommandText = commandText;
                cmd.CommandTimeout = 0; // Some commands take a really long time!

                return await cmd.ExecuteScalarAsync(cancellationToken);
            }
        }

        internal object ExecuteScalar(string commandText, DbTransaction transaction)
        {
            return CommandBase.ExecuteScalar(this._connection, commandText, transaction);
        }

        #endregion

        #region Public Getters / Setters

        /// <summary>
        /// Assigning a connection does not change ownership: Cleaner still disposes it only if a
        /// constructor here opened the original connection.
        /// </summary>
        internal DbConnection Connection
        {
            get { return this._connection; }
            set { this._connection = value; }
        }

        /// <summary>
        /// _serverVersion is only read in this class; because it is never set here, each call
        /// builds a fresh Version from the connection's current version string.
        /// </summary>
        internal Version ServerVersion
        {
            get
            {
                if (this._serverVersion == null || this._serverVersion.ToString() != this._connection.ServerVersion)
                {
                    return new Version(this._connection.ServerVersion);
                }

                return this._serverVersion;
            }
        }

        /// <summary>
        /// Exposes CultureInfo.InvariantCulture to derived types for formatting values into scripts
        /// independently of culture.
        /// </summary>
        internal CultureInfo InvariantCulture
        {
            get { return _invariantCulture; }
        }

        #endregion
    }
}
