/*
 * Represents one SQL Server instance as an object that reads its server-level properties and runs
 * administrative T-SQL against that instance. A Server is built over a connection or over
 * connection details, and Load runs a server-scoped command through ExecuteReader. Fill is the
 * override that maps a reader's columns by name onto nullable properties, and the static GetServer
 * helpers both construct and load. The Load* methods fill child lists of languages, server roles,
 * logins and databases when called, and Cleaner disposes them. The other methods build and run
 * backup-history deletion and session killing, choosing T-SQL by the server's major version and
 * wrapping plain command execution in a database context changer.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;

using GarteRen.WF.Controls.Properties;
using GarteRen.WF.Controls.SMO.Base;
using GarteRen.WF.Controls.SMO.Exceptions;
using GarteRen.WF.Controls.SMO.Utils;
using GarteRen.WF.Controls.Collections.Generic;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// The class is sealed and marked serializable. Every server property that Fill writes has a
    /// private setter, except the directory, product, language, platform, processor, OS and memory
    /// values, which have public setters.
    /// </summary>
    [Serializable]
    internal sealed class Server : CommandBase
    {
        #region Members

        /// <summary>
        /// Child lists start empty. The matching Load* method refills each list, and Cleaner
        /// disposes its items and sets the field to null.
        /// </summary>
        private SortableBindingList<Language> _languages = new SortableBindingList<Language>();
        private SortableBindingList<ServerRole> _serverRoles = new SortableBindingList<ServerRole>();
        private SortableBindingList<Login> _logins = new SortableBindingList<Login>();
        private SortableBindingList<Database> _databases = new SortableBindingList<Database>();

        /// <summary>
        /// Each nullable field stays null until Fill sees its column, and Fill sets it back to null
        /// when that column holds a database NULL. So a null here means either not loaded yet or
        /// NULL on the server.
        /// </summary>
        private string _buildClrVersionString = null;
        private string _collation = null;
        private int? _collationID = null;
        private int? _comparisonStyle = null;
        private string _computerNamePhysicalNetBIOS = null;
        private string _edition = null;
        private int? _editionID = null;
        private int? _engineEdition = null;
        private string _instanceName = null;
        private bool? _isClustered = null;
        private bool? _isFullTextInstalled = null;
        private bool? _isIntegratedSecurityOnly = null;
        private bool? _isSingleUser = null;
        private int? _lcid = null;
        private string _licenseType = null;
        private string _netName = null;
        private int? _numLicenses = null;
        private int? _processID = null;
        private string _productVersion = null;
        private string _productLevel = null;
        private DateTime? _resourceLastUpdateDateTime = null;
        private string _resourceVersion = null;
        private string _serverName = null;
        private string _defaultLanguageName = null;
        private string _defaultLanguageAlias = null;
        private byte? _sqlCharSet = null;
        private string _sqlCharSetName = null;
        private byte? _sqlSortOrder = null;
        private string _sqlSortOrderName = null;
        private string _filestreamShareName = null;
        private int? _filestreamConfiguredLevel = null;
        private int? _filestreamEffectiveLevel = null;
        private bool? _isHadrEnabled = null;
        private string _directoryRoot = null;
        private string _directoryDatabaseData = null;
        private string _directoryDatabaseLog = null;
        private string _directoryErrorLog = null;
        private string _directoryBackup = null;
        private string _productName = null;
        private string _language = null;
        private string _platform = null;
        private int? _processors = null;
        private string _oSVersion = null;
        private int? _physicalMemory = null;
        /// <summary>
        /// Holds the cached result of the DatabaseEngineType property, and keeps the enum's default
        /// value until that getter first computes it.
        /// </summary>
        private DatabaseEngineType _databaseEngineType;

        #endregion
        #region Initialize / Cleanup / Fill

        /// <summary>
        /// The constructors only pass their arguments to CommandBase and none of them queries the
        /// server, so every property stays null until Load runs.
        /// </summary>
        public Server(DbConnection connection) :
            base(connection)
        {
        }

        public Server(DbConnectionStringBuilder connectionStringBuilder) :
            base(connectionStringBuilder)
        {
        }

        public Server(string serverInstance)
            : base(serverInstance)
        {
        }

        public Server(string serverInstance, string userName, System.Security.SecureString password)
            : base(serverInstance, userName, password)
        {
        }

        public Server(string serverInstance, string userName, string password)
            : base(serverInstance, userName, password)
        {
        }

        /// <summary>
        /// Disposes every child object in each list, empties the list and drops the reference, then
        /// lets the base class clean up. Afterwards the list properties are null, and the Load*
        /// methods call Clear on those backing fields, so they must not be used on a cleaned
        /// instance.
        /// </summary>
        protected override void Cleaner()
        {
            #region Languages

            // The null check lets Cleaner run a second time without failing, because the first run
            // leaves each list null.
            if (Languages != null)
            {
                foreach (Language item in Languages)
                    item.Dispose();
                Languages.Clear();
            }
            Languages = null;
            #endregion
            #region ServerRoles

            if (ServerRoles != null)
            {
                foreach (ServerRole item in ServerRoles)
                    item.Dispose();
                ServerRoles.Clear();
            }
            ServerRoles = null;
            #endregion
            #region Logins

            if (Logins != null)
            {
                foreach (Login item in Logins)
                    item.Dispose();
                Logins.Clear();
            }
            Logins = null;
            #endregion
            #region Databases

            if (Databases != null)
            {
                foreach (Database item in Databases)
                    item.Dispose();
                Databases.Clear();
            }
            Databases = null;
            #endregion

            base.Cleaner();
        }

        /// <summary>
        /// Walks every column of the current row and matches the column name without regard to case
        /// through ToLowerInvariant, so ServerName and SERVERNAME both set ServerName. Each branch
        /// turns a database NULL into a null property and otherwise reads the value with a typed
        /// getter, so the column's provider type has to fit that getter.
        /// </summary>
        internal override void Fill(DbDataReader dr)
        {
            // Reads only the row the reader is already positioned on, and never advances the
            // reader itself.
            for (int index = 0; index < dr.FieldCount; index++)
            {
                switch (dr.GetName(index).ToLowerInvariant())
                {
                    case "buildclrversionstring":
                        BuildClrVersionString = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "collation":
                        Collation = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "collationid":
                        CollationID = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "comparisonstyle":
                        ComparisonStyle = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "computernamephysicalnetbios":
                        ComputerNamePhysicalNetBIOS = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "edition":
                        Edition = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "editionid":
                        EditionID = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "engineedition":
                        EngineEdition = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "instancename":
                        InstanceName = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "isclustered":
                        // The Is* columns are read with GetBoolean, so they must arrive as a
                        // boolean type such as bit.
                        IsClustered = (dr.IsDBNull(index)) ? (Boolean?)null : dr.GetBoolean(index);
                        break;
                    case "isfulltextinstalled":
                        IsFullTextInstalled = (dr.IsDBNull(index)) ? (Boolean?)null : dr.GetBoolean(index);
                        break;
                    case "isintegratedsecurityonly":
                        IsIntegratedSecurityOnly = (dr.IsDBNull(index)) ? (Boolean?)null : dr.GetBoolean(index);
                        break;
                    case "issingleuser":
                        IsSingleUser = (dr.IsDBNull(index)) ? (Boolean?)null : dr.GetBoolean(index);
                        break;
                    case "lcid":
                        LCID = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "licensetype":
                        LicenseType = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "netname":
                        NetName = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "numlicenses":
                        NumLicenses = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "processid":
                        ProcessID = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "productversion":
                        ProductVersion = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "productlevel":
                        ProductLevel = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "resourcelastupdatedatetime":
                        ResourceLastUpdateDateTime = (dr.IsDBNull(index)) ? (DateTime?)null : dr.GetDateTime(index);
                        break;
                    case "resourceversion":
                        ResourceVersion = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "servername":
                        ServerName = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "defaultlanguagename":
                        DefaultLanguageName = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "defaultlanguagealias":
                        DefaultLanguageAlias = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "sqlcharset":
                        // The character set and sort order columns are read with GetByte, so they
                        // must arrive as a single-byte type such as tinyint.
                        SqlCharSet = (dr.IsDBNull(index)) ? (Byte?)null : dr.GetByte(index);
                        break;
                    case "sqlcharsetname":
                        SqlCharSetName = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "sqlsortorder":
                        SqlSortOrder = (dr.IsDBNull(index)) ? (Byte?)null : dr.GetByte(index);
                        break;
                    case "sqlsortordername":
                        SqlSortOrderName = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "filestreamsharename":
                        FilestreamShareName = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "filestreamconfiguredlevel":
                        FilestreamConfiguredLevel = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "filestreameffectivelevel":
                        FilestreamEffectiveLevel = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "ishadrenabled":
                        IsHadrEnabled = (dr.IsDBNull(index)) ? (Boolean?)null : dr.GetBoolean(index);
                        break;
                    case "directoryroot":
                        DirectoryRoot = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "directorydatabasedata":
                        DirectoryDatabaseData = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "directorydatabaselog":
                        DirectoryDatabaseLog = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "directoryerrorlog":
                        DirectoryErrorLog = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "directorybackup":
                        DirectoryBackup = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "productname":
                        ProductName = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "language":
                        Language = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "platform":
                        Platform = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "processors":
                        Processors = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    case "osversion":
                        OSVersion = (dr.IsDBNull(index)) ? (String)null : dr.GetString(index);
                        break;
                    case "physicalmemory":
                        PhysicalMemory = (dr.IsDBNull(index)) ? (Int32?)null : dr.GetInt32(index);
                        break;
                    default:
                        // Any column without a case ends the fill with MissingFieldException,
                        // naming this type and the column. Properties set from earlier columns
                        // keep their new values, so the command's column list must match these
                        // cases.
                        throw new MissingFieldException(GetType().FullName, dr.GetName(index));
                }
            }
        }

        /// <summary>
        /// Builds an existence guard against sys.servers, where server_id 0 is the row for the
        /// local instance. With addNot true, the text reads IF NOT EXISTS (SELECT * FROM
        /// sys.servers WHERE server_id = 0 AND name = …), and SqlSmoObject.MakeSqlString produces
        /// the name literal from ServerName. With addNot false, the empty string leaves two spaces
        /// before EXISTS, which T-SQL accepts.
        /// </summary>
        protected override string IncludeExists(bool addNot)
        {
            return string.Format(InvariantCulture, "IF {0} EXISTS (SELECT * FROM sys.servers WHERE server_id = 0 AND name = {1})", addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(ServerName));
        }

        #endregion
        #region Script

        private string ScriptDeleteBackupHistory(string databaseName)
        {
            StringBuilder sbSql = new StringBuilder("EXEC msdb.dbo.sp_delete_database_backuphistory ");
            if (ServerVersion.Major != 8)
                sbSql.Append("@database_name = ");
            else
                sbSql.Append("@db_nm = ");
            sbSql.Append(SqlSmoObject.MakeSqlString(databaseName));

            return sbSql.ToString();
        }

        /// <summary>
        /// Removes comments from the resource template first, then formats it with the media set id
        /// as the only argument under invariant culture, so 4200 is written as 4200 with no group
        /// separator. Unlike the database-name overload, this one does not pick its text by server
        /// version.
        /// </summary>
        private string ScriptDeleteBackupHistory(int mediaSetId)
        {
            StringBuilder sbSql = new StringBuilder();
            string cmd = HelperCommand.RemoveComments(Resources.MSSQL_DeleteBackupHistoryFromMediaSetIdV9V10V11);
            sbSql.AppendFormat(InvariantCulture, cmd, mediaSetId);

            return sbSql.ToString();
        }

        /// <summary>
        /// Follows the same pattern as the media-set overload. SqlSmoObject.SqlDateString first
        /// turns the date into a T-SQL date literal, which is then passed as the only format
        /// argument.
        /// </summary>
        private string ScriptDeleteBackupHistory(DateTime oldestDate)
        {
            StringBuilder sbSql = new StringBuilder();
            string cmd = HelperCommand.RemoveComments(Resources.MSSQL_DeleteBackupHistoryFromDateV9V10V11);
            sbSql.AppendFormat(InvariantCulture, cmd, SqlSmoObject.SqlDateString(oldestDate));

            return sbSql.ToString();
        }

        /// <summary>
        /// Chooses the lock-request query template by major version, 8 versus any other, and
        /// formats it with the database name passed through SqlSmoObject.SqlString. The result is a
        /// query, not a KILL statement; KillAllProcesses runs it to find the sessions that use the
        /// database. Unlike the backup-history templates, this text is not passed through
        /// RemoveComments.
        /// </summary>
        private string ScriptKillAllProcesses(string databaseName)
        {
            StringBuilder sbSql = new StringBuilder();
            if (ServerVersion.Major != 8)
                sbSql.AppendFormat(InvariantCulture, Resources.MSSQL_GetLockRequestsV9V10V11, SqlSmoObject.SqlString(databaseName));
            else
                sbSql.AppendFormat(InvariantCulture, Resources.MSSQL_GetLockRequestsV8, SqlSmoObject.SqlString(databaseName));

            return sbSql.ToString();
        }

        #endregion

        #region Static Get Server

        /// <summary>
        /// Each GetServer overload pairs a constructor with Load, so the returned object already
        /// holds the server-level properties, while the child lists stay empty until their Load*
        /// method is called. No overload takes a DbConnectionStringBuilder, so an object built from
        /// that constructor needs an explicit Load.
        /// </summary>
        public static Server GetServer(DbConnection connection, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            Server server = new Server(connection);
            server.Load(scriptLevel);

            return server;
        }

        public static Server GetServer(string serverInstance, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            Server server = new Server(serverInstance);
            server.Load(scriptLevel);

            return server;
        }

        public static Server GetServer(string serverInstance, string userName, System.Security.SecureString password, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            Server server = new Server(serverInstance, userName, password);
            server.Load(scriptLevel);

            return server;
        }

        public static Server GetServer(string serverInstance, string userName, string password, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            Server server = new Server(serverInstance, userName, password);
            server.Load(scriptLevel);

            return server;
        }

        #endregion

        #region Load

        /// <summary>
        /// Requests the server-level script for this connection: ScriptType Server with empty
        /// names, AllObjects false, system objects included, at the given script level. The command
        /// from HelperCommand.CreateCommand is passed to ExecuteReader and disposed when the using
        /// block ends. Calling Load again queries the server afresh.
        /// </summary>
        public void Load(ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            CommandOptions options = new CommandOptions
                {
                    ScriptType = ScriptTypes.Server, 
                    ScriptLevel = scriptLevel,
                    AllObjects = false, 
                    Name = "", 
                    Name2 = "",
                    WithoutSystemObjects = false
                };
            using (DbCommand cmd = HelperCommand.CreateCommand(Connection, options))
            {
                ExecuteReader(cmd);
            };
        }

        /// <summary>
        /// Clears the list before reloading, so repeated calls replace its contents instead of
        /// appending to them.
        /// </summary>
        public void LoadLanguages()
        {
            _languages.Clear();
            // The type is fully qualified because inside this class the simple name Language
            // refers to the string property Language, not to the Language type.
            GarteRen.WF.Controls.SMO.Language.GetLanguages(this, _languages);
        }

        /// <summary>
        /// Like LoadLanguages, it clears and then refills. The script level is passed on to
        /// ServerRole.GetServerRoles and defaults to Standard.
        /// </summary>
        public void LoadServerRoles(ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            _serverRoles.Clear();
            ServerRole.GetServerRoles(this, _serverRoles, scriptLevel);
        }

        public void LoadLogins()
        {
            _logins.Clear();
            Login.GetLogins(this, _logins);
        }

        /// <summary>
        /// Defaults to the Advanced script level, whereas Load and LoadServerRoles default to
        /// Standard. withoutSystemDatabases is passed unchanged to Database.GetDatabases.
        /// </summary>
        public void LoadDatabases(bool withoutSystemDatabases, ScriptLevels scriptLevel = ScriptLevels.Advanced)
        {
            _databases.Clear();
            Database.GetDatabases(this, _databases, withoutSystemDatabases, scriptLevel);
        }

        #endregion
        #region DeleteBackupHistory

        /// <summary>
        /// Deletes backup and restore history from the msdb database for the named database.
        /// </summary>
        /// <param name="databaseName">The database for which backup and restore information will be deleted.</param>
        public void DeleteBackupHistory(string databaseName)
        {
            // Passes a null transaction, so the deletion runs outside any caller's transaction.
            DeleteBackupHistory(databaseName, null);
        }

        /// <summary>
        /// Serves both the public overload and callers in this assembly that need the deletion to
        /// run inside their own transaction.
        /// </summary>
        internal void DeleteBackupHistory(string databaseName, DbTransaction transaction)
        {
            #region Check preconditions

            if (databaseName == null)
                throw new ArgumentNullException("database");
            // Runs before any script is built. The database-name path is the only
            // DeleteBackupHistory overload that calls CheckServerVersionMajor.
            CheckServerVersionMajor(8, true);
            #endregion
            
            // Construct the T-SQL to execute that will remove the appropriate backup and restore history information.
            string scriptSql = ScriptDeleteBackupHistory(databaseName);
            // Runs through the two-argument ExecuteNonQuery that takes the transaction, not
            // through the single-argument wrapper below that switches database context.
            ExecuteNonQuery(scriptSql, transaction);
        }

        /// <summary>
        /// Deletes backup and restore information from the msdb database related to a
        /// particular media set.
        /// </summary>
        /// <param name="mediaSetId">Specifies the media set id (based on the media_set_id column of the backupmediaset table in msdb) for which to delete entries.</param>
        public void DeleteBackupHistory(int mediaSetId)
        {
            DeleteBackupHistory(mediaSetId, null);
        }

        /// <summary>
        /// Performs no version check or argument validation; the id goes straight into the
        /// template.
        /// </summary>
        internal void DeleteBackupHistory(int mediaSetId, DbTransaction transaction)
        {
            // Construct the T-SQL to execute that will remove the appropriate media history.
            string scriptSql = ScriptDeleteBackupHistory(mediaSetId);
            ExecuteNonQuery(scriptSql, transaction);
        }

        /// <summary>
        /// Deletes all backup and restore information from the msdb database that is older than
        /// the given date.
        /// </summary>
        /// <param name="oldestDate">The date on or after which to stop deleting backup and restore records.</param>
        public void DeleteBackupHistory(DateTime oldestDate)
        {
            DeleteBackupHistory(oldestDate, null);
        }

        /// <summary>
        /// As in the media-set overload, no version check runs here, and the date decides which
        /// history rows the template removes.
        /// </summary>
        internal void DeleteBackupHistory(DateTime oldestDate, DbTransaction transaction)
        {
            // Construct the T-SQL to execute that will remove backup and restore information past a specified date.
            string scriptSql = ScriptDeleteBackupHistory(oldestDate);
            ExecuteNonQuery(scriptSql, transaction);
        }

        #endregion
        #region Kill Process

        /// <summary>
        /// Formats the id under invariant culture, so 53 yields KILL 53, and runs it with a null
        /// transaction.
        /// </summary>
        public void KillProcess(int processId)
        {
            string script = string.Format(InvariantCulture, "KILL {0}", processId);
            ExecuteNonQuery(script, null);
        }

        /// <summary>
        /// Kills all processes which are using specified database
        /// </summary>
        /// <param name="databaseName">Name of the database to kill processes</param>
        public void KillAllProcesses(string databaseName)
        {
            // A wait of 0 means the method returns right after issuing the KILL statements,
            // without checking whether the sessions have ended.
            KillAllProcesses(databaseName, 0);
        }

        /// <summary>
        /// Kills all processes which are using specified database
        /// </summary>
        /// <param name="databaseName">Name of the database to kill processes</param>
        /// <param name="waitKillProcess">Timeout (seconds) to wait until all processes are killed</param>
        public void KillAllProcesses(string databaseName, int waitKillProcess)
        {
            // The name is checked before any command is created, so a null name never reaches the
            // template.
            if (databaseName == null)
                throw new ArgumentNullException("databaseName");
            // A single command object carries the lock-request query, and WaitKillProcess reuses
            // it for polling. The using block covers both steps, so the command is disposed only
            // after waiting ends.
            using (DbCommand cmd = Connection.CreateCommand())
            {
                cmd.CommandText = ScriptKillAllProcesses(databaseName);
                // Each returned row is one session found by the lock-request query. The spid
                // column must come back as a boxed Int32, because the unboxing cast below rejects
                // other numeric types and DBNull.
                DataTable dt = ExecuteWithResults(cmd);
                if (dt.Rows.Count > 0)
                {
                    // Sessions are killed with one KILL statement each, in row order.
                    foreach (DataRow row in dt.Rows)
                        KillProcess((int) row["spid"]);

                    // Waiting happens only when sessions were found and waitKillProcess is
                    // positive. Seconds are turned into milliseconds here, so 5 becomes 5000.
                    if (waitKillProcess > 0)
                        WaitKillProcess(waitKillProcess*1000, cmd);
                }
            }
        }

        /// <summary>
        /// Polls the lock-request query until it returns no rows or the deadline passes, with the
        /// deadline fixed from the local clock before the first poll. With 5000 ms and sessions
        /// that never end, the loop sleeps 500 ms ten times and runs the query ten times in all
        /// before the deadline check breaks out, not counting query time.
        /// </summary>
        private void WaitKillProcess(int maxMilliseconds, DbCommand cmd)
        {
            DateTime endDate = DateTime.Now.AddMilliseconds(maxMilliseconds);

            for (DataTable dt = ExecuteWithResults(cmd); dt.Rows.Count > 0; dt = ExecuteWithResults(cmd))
            {
                System.Threading.Thread.Sleep(500);
                // DoEvents processes the Windows Forms message queue, so a UI thread calling this
                // keeps repainting during the wait; other UI events can also run in the middle of
                // the loop.
                Application.DoEvents();

                // The check follows the sleep, so once the deadline is reached the loop ends
                // without running another query. The method returns nothing to say whether
                // sessions remain.
                if (DateTime.Now >= endDate)
                    break;
            }
        }

        #endregion

        #region ExecuteNonQuery

        /// <summary>
        /// Runs the text on this server's connection without a transaction, inside a
        /// DatabaseContextChanger built from the connection's current database. The changer is
        /// disposed as soon as the call returns or throws.
        /// </summary>
        public int ExecuteNonQuery(string commandText)
        {
            using (new DatabaseContextChanger(this, Connection.Database))
                return ExecuteNonQuery(Connection, commandText, null);
        }

        /// <summary>
        /// The using statement wraps the await, so the changer is disposed only after the
        /// asynchronous execution has finished or failed, not when the task is first handed back.
        /// The cast on null selects the overload whose third parameter is a DbTransaction.
        /// </summary>
        public async System.Threading.Tasks.Task<Int32> ExecuteNonQueryAsync(string commandText, System.Threading.CancellationToken cancellationToken)
        {
            using (new DatabaseContextChanger(this, Connection.Database))
                return await ExecuteNonQueryAsync(Connection, commandText, (DbTransaction)null, cancellationToken);
        }

        #endregion

        #region ExecuteScalar

        /// <summary>
        /// Uses the same context handling as ExecuteNonQuery and returns the value from the
        /// three-argument ExecuteScalar unchanged.
        /// </summary>
        public object ExecuteScalar(string commandText)
        {
            using (new DatabaseContextChanger(this, Connection.Database))
                return ExecuteScalar(Connection, commandText, null);
        }

        /// <summary>
        /// As in ExecuteNonQueryAsync, the changer stays alive until the awaited call completes.
        /// </summary>
        public async System.Threading.Tasks.Task<object> ExecuteScalarAsync(string commandText, System.Threading.CancellationToken cancellationToken)
        {
            using (new DatabaseContextChanger(this, Connection.Database))
                return await ExecuteScalarAsync(Connection, commandText, null, cancellationToken);
        }

        #endregion

        #region Languages

        /// <summary>
        /// The collection properties expose the live backing list, and the private setter exists so
        /// that Cleaner can set it to null.
        /// </summary>
        public SortableBindingList<Language> Languages
        {
            get { return _languages; }
            private set { _languages = value; }
        }

        #endregion
        #region ServerRoles

        public SortableBindingList<ServerRole> ServerRoles
        {
            get { return _serverRoles; }
            private set { _serverRoles = value; }
        }

        #endregion
        #region Logins

        public SortableBindingList<Login> Logins
        {
            get { return _logins; }
            private set { _logins = value; }
        }

        #endregion
        #region Databases

        public SortableBindingList<Database> Databases
        {
            get { return _databases; }
            private set { _databases = value; }
        }

        #endregion

        #region BuildClrVersionString

        /// <summary>
        /// Each private setter in this group compares before assigning. The comparison only skips
        /// writing an equal value and has no other effect.
        /// </summary>
        public string BuildClrVersionString
        {
            get { return _buildClrVersionString; }
            private set
            {
                if (_buildClrVersionString != value)
                {
                    _buildClrVersionString = value;
                }
            }
        }

        #endregion
        #region ComputerNamePhysicalNetBIOS

        public string ComputerNamePhysicalNetBIOS
        {
            get { return _computerNamePhysicalNetBIOS; }
            private set
            {
                if (_computerNamePhysicalNetBIOS != value)
                {
                    _computerNamePhysicalNetBIOS = value;
                }
            }
        }

        #endregion
        #region EditionID

        public int? EditionID
        {
            get { return _editionID; }
            private set
            {
                if (_editionID != value)
                {
                    _editionID = value;
                }
            }
        }

        #endregion
        #region EngineEdition

        public int? EngineEdition
        {
            get { return _engineEdition; }
            private set
            {
                if (_engineEdition != value)
                {
                    _engineEdition = value;
                }
            }
        }

        #endregion
        #region InstanceName

        public string InstanceName
        {
            get { return _instanceName; }
            private set
            {
                if (_instanceName != value)
                {
                    _instanceName = value;
                }
            }
        }

        #endregion
        #region IsClustered

        public bool? IsClustered
        {
            get { return _isClustered; }
            private set
            {
                if (_isClustered != value)
                {
                    _isClustered = value;
                }
            }
        }

        #endregion
        #region IsFullTextInstalled

        public bool? IsFullTextInstalled
        {
            get { return _isFullTextInstalled; }
            private set
            {
                if (_isFullTextInstalled != value)
                {
                    _isFullTextInstalled = value;
                }
            }
        }

        #endregion
        #region IsIntegratedSecurityOnly

        public bool? IsIntegratedSecurityOnly
        {
            get { return _isIntegratedSecurityOnly; }
            private set
            {
                if (_isIntegratedSecurityOnly != value)
                {
                    _isIntegratedSecurityOnly = value;
                }
            }
        }

        #endregion
        #region IsSingleUser

        public bool? IsSingleUser
        {
            get { return _isSingleUser; }
            private set
            {
                if (_isSingleUser != value)
                {
                    _isSingleUser = value;
                }
            }
        }

        #endregion
        #region LicenseType

        public string LicenseType
        {
            get { return _licenseType; }
            private set
            {
                if (_licenseType != value)
                {
                    _licenseType = value;
                }
            }
        }

        #endregion
        #region NetName

        public string NetName
        {
            get { return _netName; }
            private set
            {
                if (_netName != value)
                {
                    _netName = value;
                }
            }
        }

        #endregion
        #region NumLicenses

        public int? NumLicenses
        {
            get { return _numLicenses; }
            private set
            {
                if (_numLicenses != value)
                {
                    _numLicenses = value;
                }
            }
        }

        #endregion
        #region ProcessID

        public int? ProcessID
        {
            get { return _processID; }
            private set
            {
                if (_processID != value)
                {
                    _processID = value;
                }
            }
        }

        #endregion
        #region ResourceLastUpdateDateTime

        public DateTime? ResourceLastUpdateDateTime
        {
            get { return _resourceLastUpdateDateTime; }
            private set
            {
                if (_resourceLastUpdateDateTime != value)
                {
                    _resourceLastUpdateDateTime = value;
                }
            }
        }

        #endregion

        #region DefaultLanguageAlias

        public string DefaultLanguageAlias
        {
            get { return _defaultLanguageAlias; }
            private set
            {
                if (_defaultLanguageAlias != value)
                {
                    _defaultLanguageAlias = value;
                }
            }
        }

        #endregion
        #region ServerName

        public string ServerName
        {
            get { return _serverName; }
            private set
            {
                if (_serverName != value)
                {
                    _serverName = value;
                }
            }
        }

        #endregion
        #region ProductVersion

        public string ProductVersion
        {
            get { return _productVersion; }
            private set
            {
                if (_productVersion != value)
                {
                    _productVersion = value;
                }
            }
        }

        #endregion
        #region ProductLevel

        public string ProductLevel
        {
            get { return _productLevel; }
            private set
            {
                if (_productLevel != value)
                {
                    _productLevel = value;
                }
            }
        }

        #endregion
        #region ResourceVersion

        public string ResourceVersion
        {
            get { return _resourceVersion; }
            private set
            {
                if (_resourceVersion != value)
                {
                    _resourceVersion = value;
                }
            }
        }

        #endregion
        #region Edition

        public string Edition
        {
            get { return _edition; }
            private set
            {
                if (_edition != value)
                {
                    _edition = value;
                }
            }
        }

        #endregion
        #region DefaultLanguageName

        public string DefaultLanguageName
        {
            get { return _defaultLanguageName; }
            private set
            {
                if (_defaultLanguageName != value)
                {
                    _defaultLanguageName = value;
                }
            }
        }

        #endregion
        #region Collation

        public string Collation
        {
            get { return _collation; }
            private set
            {
                if (_collation != value)
                {
                    _collation = value;
                }
            }
        }

        #endregion
        #region CollationID

        public int? CollationID
        {
            get { return _collationID; }
            private set
            {
                if (_collationID != value)
                {
                    _collationID = value;
                }
            }
        }

        #endregion
        #region ComparisonStyle

        public int? ComparisonStyle
        {
            get { return _comparisonStyle; }
            private set
            {
                if (_comparisonStyle != value)
                {
                    _comparisonStyle = value;
                }
            }
        }

        #endregion
        #region LCID

        public int? LCID
        {
            get { return _lcid; }
            private set
            {
                if (_lcid != value)
                {
                    _lcid = value;
                }
            }
        }

        #endregion
        #region SqlCharSet

        public byte? SqlCharSet
        {
            get { return _sqlCharSet; }
            private set
            {
                if (_sqlCharSet != value)
                {
                    _sqlCharSet = value;
                }
            }
        }

        #endregion
        #region SqlCharSetName

        public string SqlCharSetName
        {
            get { return _sqlCharSetName; }
            private set
            {
                if (_sqlCharSetName != value)
                {
                    _sqlCharSetName = value;
                }
            }
        }

        #endregion
        #region SqlSortOrder

        public byte? SqlSortOrder
        {
            get { return _sqlSortOrder; }
            private set
            {
                if (_sqlSortOrder != value)
                {
                    _sqlSortOrder = value;
                }
            }
        }

        #endregion
        #region SqlSortOrderName

        public string SqlSortOrderName
        {
            get { return _sqlSortOrderName; }
            private set
            {
                if (_sqlSortOrderName != value)
                {
                    _sqlSortOrderName = value;
                }
            }
        }

        #endregion
        #region FilestreamShareName

        public string FilestreamShareName
        {
            get { return _filestreamShareName; }
            private set
            {
                if (_filestreamShareName != value)
                {
                    _filestreamShareName = value;
                }
            }
        }

        #endregion
        #region FilestreamConfiguredLevel

        public int? FilestreamConfiguredLevel
        {
            get { return _filestreamConfiguredLevel; }
            private set
            {
                if (_filestreamConfiguredLevel != value)
                {
                    _filestreamConfiguredLevel = value;
                }
            }
        }

        #endregion
        #region FilestreamEffectiveLevel

        public int? FilestreamEffectiveLevel
        {
            get { return _filestreamEffectiveLevel; }
            private set
            {
                if (_filestreamEffectiveLevel != value)
                {
                    _filestreamEffectiveLevel = value;
                }
            }
        }

        #endregion
        #region IsHadrEnabled

        public bool? IsHadrEnabled
        {
            get { return _isHadrEnabled; }
            private set
            {
                if (_isHadrEnabled != value)
                {
                    _isHadrEnabled = value;
                }
            }
        }

        #endregion
        #region DirectoryRoot

        /// <summary>
        /// Unlike the properties above, these values have public setters, so code outside this
        /// class can overwrite what Fill read.
        /// </summary>
        public string DirectoryRoot
        {
            get { return _directoryRoot; }
            set { _directoryRoot = value; }
        }

        #endregion
        #region DirectoryDatabaseData

        public string DirectoryDatabaseData
        {
            get { return _directoryDatabaseData; }
            set { _directoryDatabaseData = value; }
        }

        #endregion
        #region DirectoryDatabaseLog

        public string DirectoryDatabaseLog
        {
            get { return _directoryDatabaseLog; }
            set { _directoryDatabaseLog = value; }
        }

        #endregion
        #region DirectoryErrorLog

        public string DirectoryErrorLog
        {
            get { return _directoryErrorLog; }
            set { _directoryErrorLog = value; }
        }

        #endregion
        #region DirectoryBackup

        public string DirectoryBackup
        {
            get { return _directoryBackup; }
            set { _directoryBackup = value; }
        }

        #endregion
        #region ProductName

        public string ProductName
        {
            get { return _productName; }
            set { _productName = value; }
        }

        #endregion
        #region Language

        public string Language
        {
            get { return _language; }
            set { _language = value; }
        }

        #endregion
        #region Platform

        public string Platform
        {
            get { return _platform; }
            set { _platform = value; }
        }

        #endregion
        #region Processors

        public int? Processors
        {
            get { return _processors; }
            set { _processors = value; }
        }

        #endregion
        #region OSVersion

        public string OSVersion
        {
            get { return _oSVersion; }
            set { _oSVersion = value; }
        }

        #endregion
        #region PhysicalMemory

        public int? PhysicalMemory
        {
            get { return _physicalMemory; }
            set { _physicalMemory = value; }
        }

        #endregion

        /// <summary>
        /// Derives the engine type when first read, from Edition and EngineEdition, and caches it.
        /// Only an Edition equal to sql azure ignoring case, together with a non-null
        /// EngineEdition, can give a cloud type: 5 gives SqlAzureDatabase, 6 gives SqlDw, and any
        /// other value gives Standalone. Every other case, including properties that are not loaded
        /// yet, gives Standalone.
        /// </summary>
        public DatabaseEngineType DatabaseEngineType
        {
            get
            {
                // Recomputes only while the cache holds the enum's default value. Once a different
                // value is stored, the getter returns it without reading Edition or EngineEdition
                // again, even if a later Load changes them.
                if (_databaseEngineType == default(DatabaseEngineType))
                {
                    // IsNullOrEmpty is checked first so ToLower is never called on null, and
                    // HasValue guards EngineEdition.Value. For example, Edition SQL Azure with
                    // EngineEdition 6 gives SqlDw.
                    if (!String.IsNullOrEmpty(Edition) && Edition.ToLower() == "sql azure" && EngineEdition.HasValue)
                    {
                        if (EngineEdition.Value == 5)
                            _databaseEngineType = DatabaseEngineType.SqlAzureDatabase;
                        else if (EngineEdition.Value == 6)
                            _databaseEngineType = DatabaseEngineType.SqlDw;
                        else
                            _databaseEngineType = DatabaseEngineType.Standalone;
                    }
                    else
                        _databaseEngineType = DatabaseEngineType.Standalone;
                }

                return _databaseEngineType;
            }
        }
    }
}
