/*
 * Represents one database on a server: its many nullable settings and statistics are read from a
 * data reader, whose column names Fill matches case-insensitively, and any column it does not know
 * raises MissingFieldException. Static helpers either request all databases of a server into a
 * collection the caller supplies, or create one Database by name and load it. Both build a command
 * from CommandOptions through HelperCommand and pass it to the inherited ExecuteReader. Exists and
 * Drop assemble T-SQL text locally, pick an existence guard by server major version, and run it
 * through the inherited ExecuteScalar or ExecuteNonQuery, optionally inside a caller's
 * transaction. Roles and users live in two sortable lists; LoadRoles and LoadUsers clear and
 * refill them, and Cleaner disposes them and drops the Server reference.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;

using GarteRen.WF.Controls.Collections.Generic;
using GarteRen.WF.Controls.SMO.Base;

using GarteRen.WF.Controls.SMO.Utils;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// Marked serializable, so every field, including the Server reference and both child lists, is
    /// part of the serialized state. The class is also sealed, so the Fill, IncludeExists and
    /// Cleaner overrides below are final.
    /// </summary>
    [Serializable]
    internal sealed class Database : CommandBase
    {
        #region Var e Prop

        /// <summary>
        /// Set by the constructor and cleared at the very end of Cleaner. The constructor hands the
        /// same server's Connection to the base class, so this object's commands run on the
        /// connection the server owns.
        /// </summary>
        private Server _server;

        /// <summary>
        /// The one value that steers every query in this class: Load filters on it, IncludeExists
        /// and ScriptDrop format it into T-SQL, and it is the only property with a public setter.
        /// </summary>
        private string _name;

        /// <summary>
        /// Like every nullable field below, null means one of two things: Fill never saw the
        /// matching column, or the column held DBNull. Once the object is filled, the two cases
        /// cannot be told apart.
        /// </summary>
        private int? _id;

        /// <summary>
        /// Filled from the "issystemobject" column with GetBoolean. Load always sets
        /// WithoutSystemObjects, so a single loaded database says nothing about how this flag is
        /// chosen in listings.
        /// </summary>
        private bool? _isSystemObject;

        private string _owner;

        /// <summary>
        /// Read with GetByte, so the query has to return this column as a one-byte integer. The
        /// value is kept as returned, with no mapping to any enumeration here.
        /// </summary>
        private byte? _compatibilityLevel;

        /// <summary>
        /// Read with GetDateTime. No time-zone handling is applied, so the value carries whatever
        /// kind and offset the provider gives it.
        /// </summary>
        private DateTime? _createDate;

        private bool? _readOnly;

        /// <summary>
        /// Kept as the raw text the query returns. Nothing in this class parses or checks it.
        /// </summary>
        private string _userAccess;

        /// <summary>
        /// Raw status text from the "status" column, stored unparsed.
        /// </summary>
        private string _status;

        private bool? _isInStandBy;

        /// <summary>
        /// An int? read from the "lcid" column. No CultureInfo or other object is built from it
        /// here.
        /// </summary>
        private int? _lCID;

        private string _collation;

        /// <summary>
        /// Fed only by the "iscasesensitive" column. The separate _caseSensitive field is fed by
        /// "casesensitive", and the two are never reconciled, so they can disagree if the query
        /// returns both.
        /// </summary>
        private bool? _isCaseSensitive;

        private int? _comparisonStyle;

        private bool? _isAnsiNullDefault;

        private bool? _isAnsiNullsEnabled;

        private bool? _isAnsiPaddingEnabled;

        private bool? _isAnsiWarningsEnabled;

        private bool? _isArithmeticAbortEnabled;

        /// <summary>
        /// Fed by "isautoclose". The _autoClose field further down is fed independently by
        /// "autoclose", so a query may fill either, both or neither.
        /// </summary>
        private bool? _isAutoClose;

        /// <summary>
        /// Fed by "isautocreatestatistics". _autoCreateStatisticsEnabled is a separate field filled
        /// from its own column.
        /// </summary>
        private bool? _isAutoCreateStatistics;

        /// <summary>
        /// Paired by meaning with _autoShrink, but the two are filled from different columns
        /// ("isautoshrink" and "autoshrink") and stored independently.
        /// </summary>
        private bool? _isAutoShrink;

        /// <summary>
        /// Fed by "isautoupdatestatistics". _autoUpdateStatisticsEnabled is filled from a different
        /// column and is not derived from this one.
        /// </summary>
        private bool? _isAutoUpdateStatistics;

        private bool? _isCloseCursorsOnCommitEnabled;

        private bool? _isFulltextEnabled;

        private bool? _isLocalCursorsDefault;

        private bool? _isMergePublished;

        /// <summary>
        /// Fed by "isnullconcat". _concatenateNullYieldsNull comes from "concatenatenullyieldsnull"
        /// and is kept separately.
        /// </summary>
        private bool? _isNullConcat;

        private bool? _isNumericRoundAbortEnabled;

        private bool? _isParameterizationForced;

        private bool? _isQuotedIdentifiersEnabled;

        private bool? _isPublished;

        private bool? _isRecursiveTriggersEnabled;

        private bool? _isSubscribed;

        private bool? _isSyncWithBackup;

        private bool? _isTornPageDetectionEnabled;

        /// <summary>
        /// Text form from the "recovery" column. The byte-typed _recoveryModel is filled from
        /// "recoverymodel", and neither field is derived from the other.
        /// </summary>
        private string _recovery;

        /// <summary>
        /// Read with GetByte from the "sqlsortorder" column and stored as is.
        /// </summary>
        private byte? _sqlSortOrder;

        private string _updateability;

        /// <summary>
        /// An int? from the "version" column. It is separate from the inherited ServerVersion that
        /// IncludeExists checks, and nothing here compares the two.
        /// </summary>
        private int? _version;

        private bool? _isAccessible;

        private bool? _isDbAccessAdmin;

        private bool? _isDbBackupOperator;

        private bool? _isDbDatareader;

        private bool? _isDbDatawriter;

        private bool? _isDbOwner;

        private bool? _isDbSecurityAdmin;

        private bool? _isDbDdlAdmin;

        private bool? _isDbDenyDatareader;

        private bool? _isDbDenyDatawriter;

        private bool? _dboLogin;

        /// <summary>
        /// The seven Size* fields hold doubles read straight from their columns with GetDouble. The
        /// KB in their names is not checked or converted, and no field is computed from the others.
        /// </summary>
        private double? _sizeDatabaseKB;

        private double? _sizeDataFilesKB;

        private double? _sizeUsedSpaceDataFilesKB;

        private double? _sizeAvailableSpaceDataFilesKB;

        private double? _sizeLogFilesKB;

        private double? _sizeUsedSpaceLogFilesKB;

        private double? _sizeAvailableSpaceLogFilesKB;

        private string _primaryFilePath;

        /// <summary>
        /// Read once per Fill, so the value is a snapshot taken when the query ran and is not
        /// refreshed later.
        /// </summary>
        private int? _activeConnections;

        /// <summary>
        /// Fed by "autoclose", independent of _isAutoClose.
        /// </summary>
        private bool? _autoClose;

        private bool? _autoShrink;

        private string _defaultFileGroup;

        private string _defaultSchema;

        /// <summary>
        /// The three backup dates are read with GetDateTime; a DBNull column leaves them null.
        /// </summary>
        private DateTime? _lastBackupDate;

        private DateTime? _lastDifferentialBackupDate;

        private DateTime? _lastLogBackupDate;

        /// <summary>
        /// Stored as the raw int from "replicationoptions". Nothing here decodes it as bit flags or
        /// anything else.
        /// </summary>
        private int? _replicationOptions;

        private bool? _autoCreateStatisticsEnabled;

        private bool? _autoUpdateStatisticsEnabled;

        private bool? _concatenateNullYieldsNull;

        private bool? _databaseOwnershipChaining;

        private bool? _autoUpdateStatisticsAsync;

        private bool? _brokerEnabled;

        private bool? _dateCorrelationOptimization;

        private bool? _isReadCommittedSnapshotOn;

        private string _databaseSnapshotBaseName;

        /// <summary>
        /// Despite its Is prefix this field is an int?, read with GetInt32, so the column must come
        /// back as an integer rather than a bit.
        /// </summary>
        private int? _isMailHost;

        private bool? _isMirroringEnabled;

        private bool? _isVarDecimalStorageFormatEnabled;

        /// <summary>
        /// Byte code from "logreusewaitstatus", stored without translation.
        /// </summary>
        private byte? _logReuseWaitStatus;

        /// <summary>
        /// The Guid fields are read with GetGuid, so their columns have to be uniqueidentifier
        /// values in the result set.
        /// </summary>
        private Guid? _databaseGuid;

        /// <summary>
        /// Fed by "casesensitive", separate from _isCaseSensitive.
        /// </summary>
        private bool? _caseSensitive;

        private bool? _isUpdateable;

        /// <summary>
        /// Byte code from "pageverify", kept unmapped.
        /// </summary>
        private byte? _pageVerify;

        private byte? _recoveryModel;

        private string _defaultFullTextCatalog;

        private bool? _isDatabaseSnapshot;

        private bool? _isDatabaseSnapshotBase;

        /// <summary>
        /// The only decimal field; it is read with GetDecimal, so the full precision of the column
        /// is kept.
        /// </summary>
        private decimal? _mirroringFailoverLogSequenceNumber;

        private Guid? _mirroringID;

        private string _mirroringPartner;

        private string _mirroringPartnerInstance;

        private int? _mirroringRedoQueueMaxSize;

        /// <summary>
        /// Byte code from "mirroringrole", unmapped.
        /// </summary>
        private byte? _mirroringRole;

        private int? _mirroringRoleSequence;

        private int? _mirroringSafetyLevel;

        private int? _mirroringSafetySequence;

        private int? _mirroringStatus;

        private int? _mirroringTimeout;

        private string _mirroringWitness;

        private int? _mirroringWitnessStatus;

        private Guid? _recoveryForkGuid;

        private Guid? _serviceBrokerGuid;

        /// <summary>
        /// Byte code from "snapshotisolationstate", stored as returned.
        /// </summary>
        private byte? _snapshotIsolationState;

        private bool? _trustworthy;

        private bool? _changeTrackingEnabled;

        private bool? _changeTrackingAutoCleanUp;

        private int? _changeTrackingRetentionPeriod;

        /// <summary>
        /// Byte code for the unit that goes with _changeTrackingRetentionPeriod. The two are stored
        /// side by side and never combined into a duration here.
        /// </summary>
        private byte? _changeTrackingRetentionPeriodUnits;

        private string _availabilityGroupName;

        /// <summary>
        /// Created up front so Roles is never null on a new instance and LoadRoles can call Clear
        /// straight away. Only Cleaner replaces it with null.
        /// </summary>
        private SortableBindingList<DatabaseRole> _roles = new SortableBindingList<DatabaseRole>();
        /// <summary>
        /// Created up front for the same reason as _roles, so LoadUsers can Clear and refill it
        /// without a null check.
        /// </summary>
        private SortableBindingList<User> _users = new SortableBindingList<User>();

        #endregion Var e Prop

        #region Construtores e Destrutor

        /// <summary>
        /// Creates an instance with no name. Its single Server parameter matches the one-element
        /// argument array that GetDatabases passes to ExecuteReader. Name stays null until Fill
        /// reads a "name" column.
        /// </summary>
        internal Database(Server server)
            : this(server, null)
        {
        }

        /// <summary>
        /// server must be non-null, because server.Connection is read for the base constructor
        /// before the body runs. A null name is accepted and stored as is.
        /// </summary>
        public Database(Server server, string name)
            : base(server.Connection)
        {
            // Assigned only after the base constructor has already taken server.Connection, so the
            // base class and Server refer to the same server's connection.
            Server = server;
            // Goes through the public setter; with a null or unchanged name the comparison inside
            // simply skips the assignment.
            Name = name;
        }

        /// <summary>
        /// Tears down in a fixed order: dispose and clear the role list, then the user list, then
        /// run the base cleanup, and only after that drop Server. Server therefore stays set while
        /// base.Cleaner runs.
        /// </summary>
        protected override void Cleaner()
        {
            // The null check lets Cleaner run again after an earlier call has already set Roles to
            // null, without touching the list.
            if (Roles != null)
            {
                // Each role is disposed while still in the list; Clear afterwards empties a list
                // of disposed items, so no caller holding the list keeps live roles.
                foreach (DatabaseRole item in Roles)
                {
                    item.Dispose();
                }
                // Empties the list object itself, so anyone else who still holds a reference to it
                // sees it empty, not just this instance.
                Roles.Clear();
            }
            // Dropped even when it was already null, so after Cleaner the Roles getter returns
            // null.
            Roles = null;

            // Same pattern as for roles: dispose every user, clear the list, then drop the
            // reference.
            if (Users != null)
            {
                foreach (User item in Users)
                {
                    item.Dispose();
                }
                Users.Clear();
            }
            Users = null;

            // Runs after both child lists are gone, so the base cleanup never sees roles or users
            // that are still live.
            base.Cleaner();

            // Cleared last, after base.Cleaner has finished.
            Server = null;
        }

        #endregion Construtores e Destrutor

        #region Properties

        /// <summary>
        /// The server this database belongs to. It can only be set from inside the class, by the
        /// constructor and by Cleaner.
        /// </summary>
        public Server Server
        {
            #region get
            get { return _server; }
            #endregion get

            #region private set
            // Private, so outside code cannot move a Database to another server; only the
            // constructor and Cleaner write it.
            private set { _server = value; }
            #endregion private set
        }

        #endregion Properties

        #region Fill

        /// <summary>
        /// Walks the current row column by column. It lowercases each column name with the
        /// invariant culture, then assigns the matching property, mapping DBNull to null. Columns
        /// the row does not contain leave their properties unchanged, and a duplicate column
        /// overwrites the earlier value. Example: for columns "Name", "ID", "Extra", Name gets the
        /// string, Id gets GetInt32, and "Extra" throws MissingFieldException carrying this type's
        /// full name and "Extra"; Name and Id stay assigned after the throw.
        /// </summary>
        internal override void Fill(DbDataReader dr)
        {
            // Columns are handled in reader order and each column is read exactly once. With zero
            // columns nothing is touched.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                // ToLowerInvariant makes the match independent of the query's column casing and of
                // the current culture, so every case label below has to be written all in
                // lowercase.
                switch (dr.GetName(i).ToLowerInvariant())
                {
                    // Name goes through its public setter. A row without a "name" column keeps the
                    // name given to the constructor, and a DBNull name replaces it with null.
                    case "name":
                        {
                            Name = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    // GetInt32 requires the column to come back as a 32-bit integer; a DBNull
                    // value makes Id null instead of 0.
                    case "id":
                        {
                            Id = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "issystemobject":
                        {
                            IsSystemObject = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "owner":
                        {
                            Owner = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "compatibilitylevel":
                        {
                            CompatibilityLevel = dr.IsDBNull(i) ? (byte?)null : dr.GetByte(i);
                            break;
                        }
                    case "createdate":
                        {
                            CreateDate = dr.IsDBNull(i) ? (DateTime?)null : dr.GetDateTime(i);
                            break;
                        }
                    // The C# name ReadOnly comes from the "readonly" column and is unrelated to
                    // the readonly keyword.
                    case "readonly":
                        {
                            ReadOnly = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "useraccess":
                        {
                            UserAccess = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "status":
                        {
                            Status = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "isinstandby":
                        {
                            IsInStandBy = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    // Stored as an int? with no conversion.
                    case "lcid":
                        {
                            LCID = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "collation":
                        {
                            Collation = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "iscasesensitive":
                        {
                            IsCaseSensitive = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "comparisonstyle":
                        {
                            ComparisonStyle = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "isansinulldefault":
                        {
                            IsAnsiNullDefault = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isansinullsenabled":
                        {
                            IsAnsiNullsEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isansipaddingenabled":
                        {
                            IsAnsiPaddingEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isansiwarningsenabled":
                        {
                            IsAnsiWarningsEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isarithmeticabortenabled":
                        {
                            IsArithmeticAbortEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isautoclose":
                        {
                            IsAutoClose = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isautocreatestatistics":
                        {
                            IsAutoCreateStatistics = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isautoshrink":
                        {
                            IsAutoShrink = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isautoupdatestatistics":
                        {
                            IsAutoUpdateStatistics = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isclosecursorsoncommitenabled":
                        {
                            IsCloseCursorsOnCommitEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isfulltextenabled":
                        {
                            IsFulltextEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "islocalcursorsdefault":
                        {
                            IsLocalCursorsDefault = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "ismergepublished":
                        {
                            IsMergePublished = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isnullconcat":
                        {
                            IsNullConcat = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isnumericroundabortenabled":
                        {
                            IsNumericRoundAbortEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isparameterizationforced":
                        {
                            IsParameterizationForced = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isquotedidentifiersenabled":
                        {
                            IsQuotedIdentifiersEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "ispublished":
                        {
                            IsPublished = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isrecursivetriggersenabled":
                        {
                            IsRecursiveTriggersEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "issubscribed":
                        {
                            IsSubscribed = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "issyncwithbackup":
                        {
                            IsSyncWithBackup = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "istornpagedetectionenabled":
                        {
                            IsTornPageDetectionEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    // Matches only the exact lowercased text "recovery". The "recoverymodel" case
                    // further down is a different label and fills the separate byte property.
                    case "recovery":
                        {
                            Recovery = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    // The property is spelled SQLSortOrder, but the case label is the lowercased
                    // column name, so the property's spelling has no effect on matching.
                    case "sqlsortorder":
                        {
                            SQLSortOrder = dr.IsDBNull(i) ? (byte?)null : dr.GetByte(i);
                            break;
                        }
                    case "updateability":
                        {
                            Updateability = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    // Fills the database-level Version property, which is separate from the
                    // inherited ServerVersion used by IncludeExists.
                    case "version":
                        {
                            Version = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "isaccessible":
                        {
                            IsAccessible = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdbaccessadmin":
                        {
                            IsDbAccessAdmin = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdbbackupoperator":
                        {
                            IsDbBackupOperator = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdbdatareader":
                        {
                            IsDbDatareader = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdbdatawriter":
                        {
                            IsDbDatawriter = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdbowner":
                        {
                            IsDbOwner = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdbsecurityadmin":
                        {
                            IsDbSecurityAdmin = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdbddladmin":
                        {
                            IsDbDdlAdmin = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdbdenydatareader":
                        {
                            IsDbDenyDatareader = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdbdenydatawriter":
                        {
                            IsDbDenyDatawriter = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "dbologin":
                        {
                            DboLogin = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    // All seven size columns are read with GetDouble, so the query must return
                    // them as floating-point values; no unit conversion happens here.
                    case "sizedatabasekb":
                        {
                            SizeDatabaseKB = dr.IsDBNull(i) ? (double?)null : dr.GetDouble(i);
                            break;
                        }
                    case "sizedatafileskb":
                        {
                            SizeDataFilesKB = dr.IsDBNull(i) ? (double?)null : dr.GetDouble(i);
                            break;
                        }
                    case "sizeusedspacedatafileskb":
                        {
                            SizeUsedSpaceDataFilesKB = dr.IsDBNull(i) ? (double?)null : dr.GetDouble(i);
                            break;
                        }
                    case "sizeavailablespacedatafileskb":
                        {
                            SizeAvailableSpaceDataFilesKB = dr.IsDBNull(i) ? (double?)null : dr.GetDouble(i);
                            break;
                        }
                    case "sizelogfileskb":
                        {
                            SizeLogFilesKB = dr.IsDBNull(i) ? (double?)null : dr.GetDouble(i);
                            break;
                        }
                    case "sizeusedspacelogfileskb":
                        {
                            SizeUsedSpaceLogFilesKB = dr.IsDBNull(i) ? (double?)null : dr.GetDouble(i);
                            break;
                        }
                    case "sizeavailablespacelogfileskb":
                        {
                            SizeAvailableSpaceLogFilesKB = dr.IsDBNull(i) ? (double?)null : dr.GetDouble(i);
                            break;
                        }
                    case "primaryfilepath":
                        {
                            PrimaryFilePath = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    // Taken when the query runs and never refreshed unless Fill runs again.
                    case "activeconnections":
                        {
                            ActiveConnections = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    // A different column from "isautoclose", so a query returning both fills both
                    // properties independently.
                    case "autoclose":
                        {
                            AutoClose = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "autoshrink":
                        {
                            AutoShrink = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "defaultfilegroup":
                        {
                            DefaultFileGroup = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "defaultschema":
                        {
                            DefaultSchema = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "lastbackupdate":
                        {
                            LastBackupDate = dr.IsDBNull(i) ? (DateTime?)null : dr.GetDateTime(i);
                            break;
                        }
                    case "lastdifferentialbackupdate":
                        {
                            LastDifferentialBackupDate = dr.IsDBNull(i) ? (DateTime?)null : dr.GetDateTime(i);
                            break;
                        }
                    case "lastlogbackupdate":
                        {
                            LastLogBackupDate = dr.IsDBNull(i) ? (DateTime?)null : dr.GetDateTime(i);
                            break;
                        }
                    case "replicationoptions":
                        {
                            ReplicationOptions = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "autocreatestatisticsenabled":
                        {
                            AutoCreateStatisticsEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "autoupdatestatisticsenabled":
                        {
                            AutoUpdateStatisticsEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "concatenatenullyieldsnull":
                        {
                            ConcatenateNullYieldsNull = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "databaseownershipchaining":
                        {
                            DatabaseOwnershipChaining = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "autoupdatestatisticsasync":
                        {
                            AutoUpdateStatisticsAsync = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "brokerenabled":
                        {
                            BrokerEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "datecorrelationoptimization":
                        {
                            DateCorrelationOptimization = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isreadcommittedsnapshoton":
                        {
                            IsReadCommittedSnapshotOn = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "databasesnapshotbasename":
                        {
                            DatabaseSnapshotBaseName = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    // GetGuid requires a uniqueidentifier column; DBNull gives a null Guid? rather
                    // than Guid.Empty.
                    case "databaseguid":
                        {
                            DatabaseGuid = dr.IsDBNull(i) ? (Guid?)null : dr.GetGuid(i);
                            break;
                        }
                    // Separate from "iscasesensitive"; each column fills only its own property.
                    case "casesensitive":
                        {
                            CaseSensitive = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isupdateable":
                        {
                            IsUpdateable = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "pageverify":
                        {
                            PageVerify = dr.IsDBNull(i) ? (byte?)null : dr.GetByte(i);
                            break;
                        }
                    case "recoverymodel":
                        {
                            RecoveryModel = dr.IsDBNull(i) ? (byte?)null : dr.GetByte(i);
                            break;
                        }
                    case "defaultfulltextcatalog":
                        {
                            DefaultFullTextCatalog = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "isdatabasesnapshot":
                        {
                            IsDatabaseSnapshot = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isdatabasesnapshotbase":
                        {
                            IsDatabaseSnapshotBase = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    // Read with GetInt32 even though the name suggests a flag, so a bit-typed
                    // column would not match this getter.
                    case "ismailhost":
                        {
                            IsMailHost = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "ismirroringenabled":
                        {
                            IsMirroringEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "isvardecimalstorageformatenabled":
                        {
                            IsVarDecimalStorageFormatEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "logreusewaitstatus":
                        {
                            LogReuseWaitStatus = dr.IsDBNull(i) ? (byte?)null : dr.GetByte(i);
                            break;
                        }
                    // The only case that uses GetDecimal; it keeps the column's full numeric value
                    // in a decimal?.
                    case "mirroringfailoverlogsequencenumber":
                        {
                            MirroringFailoverLogSequenceNumber = dr.IsDBNull(i) ? (decimal?)null : dr.GetDecimal(i);
                            break;
                        }
                    case "mirroringid":
                        {
                            MirroringID = dr.IsDBNull(i) ? (Guid?)null : dr.GetGuid(i);
                            break;
                        }
                    case "mirroringpartner":
                        {
                            MirroringPartner = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "mirroringpartnerinstance":
                        {
                            MirroringPartnerInstance = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "mirroringredoqueuemaxsize":
                        {
                            MirroringRedoQueueMaxSize = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "mirroringrole":
                        {
                            MirroringRole = dr.IsDBNull(i) ? (byte?)null : dr.GetByte(i);
                            break;
                        }
                    case "mirroringrolesequence":
                        {
                            MirroringRoleSequence = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "mirroringsafetylevel":
                        {
                            MirroringSafetyLevel = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "mirroringsafetysequence":
                        {
                            MirroringSafetySequence = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "mirroringstatus":
                        {
                            MirroringStatus = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "mirroringtimeout":
                        {
                            MirroringTimeout = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "mirroringwitness":
                        {
                            MirroringWitness = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }
                    case "mirroringwitnessstatus":
                        {
                            MirroringWitnessStatus = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "recoveryforkguid":
                        {
                            RecoveryForkGuid = dr.IsDBNull(i) ? (Guid?)null : dr.GetGuid(i);
                            break;
                        }
                    case "servicebrokerguid":
                        {
                            ServiceBrokerGuid = dr.IsDBNull(i) ? (Guid?)null : dr.GetGuid(i);
                            break;
                        }
                    case "snapshotisolationstate":
                        {
                            SnapshotIsolationState = dr.IsDBNull(i) ? (byte?)null : dr.GetByte(i);
                            break;
                        }
                    case "trustworthy":
                        {
                            Trustworthy = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "changetrackingenabled":
                        {
                            ChangeTrackingEnabled = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "changetrackingautocleanup":
                        {
                            ChangeTrackingAutoCleanUp = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                            break;
                        }
                    case "changetrackingretentionperiod":
                        {
                            ChangeTrackingRetentionPeriod = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                            break;
                        }
                    case "changetrackingretentionperiodunits":
                        {
                            ChangeTrackingRetentionPeriodUnits = dr.IsDBNull(i) ? (byte?)null : dr.GetByte(i);
                            break;
                        }
                    // Last known column. Anything the switch does not list falls through to the
                    // default and stops the fill.
                    case "availabilitygroupname":
                        {
                            AvailabilityGroupName = dr.IsDBNull(i) ? null : dr.GetString(i);
                            break;
                        }

                    default:
                        {
                            // Uses the original column name, not the lowercased one, so the
                            // exception reports the column exactly as the query spelled it.
                            // Columns before it in the row have already been assigned.
                            throw new MissingFieldException(GetType().FullName, dr.GetName(i));
                        }
                }
            }
        }

        #endregion Fill

        /// <summary>
        /// Returns the existence-guard text for this database. ServerVersion.Major decides which
        /// template from Scripts is used, and addNot places "NOT" or an empty string in the first
        /// placeholder. The name passes through SqlSmoObject.MakeSqlString before it is formatted
        /// in. InvariantCulture keeps the formatting independent of the machine's locale.
        /// </summary>
        protected override string IncludeExists(bool addNot)
        {
            // Major versions below 9 take the 80 template. For example, version 8.0 has Major 8
            // and uses INCLUDE_EXISTS_DATABASE80, while 9.0, 10.50 and anything higher use
            // INCLUDE_EXISTS_DATABASE90.
            if (ServerVersion.Major < 9)
            {
                // Both branches fill the same two placeholders in the same order, so the two
                // templates must agree on what {0} and {1} mean.
                return string.Format(
                    CultureInfo.InvariantCulture,
                    Scripts.INCLUDE_EXISTS_DATABASE80,
                    addNot ? "NOT" : "",
                    SqlSmoObject.MakeSqlString(Name));
            }
            else
            {
                // Version 9 and above; the arguments match the branch above, only the template
                // differs.
                return string.Format(
                    CultureInfo.InvariantCulture,
                    Scripts.INCLUDE_EXISTS_DATABASE90,
                    addNot ? "NOT" : "",
                    SqlSmoObject.MakeSqlString(Name));
            }
        }

        /// <summary>
        /// Builds a batch that returns a single value, 1 or 0, for Exists to read as a scalar. The
        /// guard is written first through the three-argument IncludeExists overload with true and
        /// false, and the two SELECT branches follow it.
        /// </summary>
        private string ScriptExists()
        {
            StringBuilder sb = new StringBuilder();
            // Passes true as the first flag, so unlike ScriptDrop the guard is requested
            // unconditionally. The SELECT lines below are written to follow it.
            IncludeExists(sb, true, false);
            // The 1 and 0 here are exactly what Exists compares against 1, so changing them
            // changes what Exists reports.
            sb.AppendLine("   SELECT 1");
            sb.AppendLine("ELSE");
            sb.AppendLine("   SELECT 0");

            return sb.ToString();
        }

        /// <summary>
        /// Produces the DROP DATABASE statement, preceded by whatever the IncludeExists overload
        /// writes for includeExists. The name is wrapped with SqlSmoObject.MakeSqlBraket rather
        /// than MakeSqlString, because it appears as an identifier here, not as a string literal.
        /// </summary>
        internal string ScriptDrop(bool includeExists)
        {
            StringBuilder sb = new StringBuilder();
            // The caller's includeExists flag goes straight through as the overload's first
            // argument; the second argument is false, just as in ScriptExists.
            IncludeExists(sb, includeExists, false);
            // AppendFormat adds no line break, so the returned text ends directly after the
            // bracketed name.
            sb.AppendFormat(CultureInfo.InvariantCulture, "DROP DATABASE {0}", SqlSmoObject.MakeSqlBraket(Name));

            return sb.ToString();
        }

        /// <summary>
        /// Requests all databases (AllObjects true, empty Name and Name2) at the chosen script
        /// level and adds the results to the caller's collection. withoutSystemDatabases passes
        /// through as WithoutSystemObjects. The collection is not cleared first, so calling this
        /// twice on the same collection adds the results again.
        /// </summary>
        public static void GetDatabases(Server parent, ICollection<Database> items, bool withoutSystemDatabases, ScriptLevels scriptLevel = ScriptLevels.Advanced)
        {
            // Name and Name2 are empty strings rather than null, and AllObjects is true, which is
            // what sets this listing apart from the single-database options Load builds.
            CommandOptions options = new CommandOptions
            {
                ScriptType = ScriptTypes.Database,
                ScriptLevel = scriptLevel,
                AllObjects = true,
                Name = "",
                Name2 = "",
                WithoutSystemObjects = withoutSystemDatabases,
            };
            // The command is built on the parent's connection and disposed by the using block once
            // the reader call returns or throws.
            using (DbCommand cmd = HelperCommand.CreateCommand(parent.Connection, options))
            {
                // The object array carries the parent server as the only argument, matching the
                // Database(Server) constructor.
                ExecuteReader(cmd, items, new object[] { parent });
            }
        }

        /// <summary>
        /// Creates a Database for the given name and loads it before returning. The caller owns the
        /// returned instance and is responsible for disposing it. If Load throws, the new instance
        /// is never returned.
        /// </summary>
        public static Database GetDatabase(Server parent, string name, ScriptLevels scriptLevel = ScriptLevels.Advanced)
        {
            Database item = new Database(parent, name);
            // The script level passes through to Load; the default here is Advanced, as in
            // GetDatabases.
            item.Load(scriptLevel);
            return item;
        }

        /// <summary>
        /// Checks outside any transaction by passing null on to the transactional overload.
        /// </summary>
        public static bool Exists(Server parent, string name)
        {
            return Exists(parent, name, null);
        }

        /// <summary>
        /// Creates a temporary Database only to run the check, and the using block disposes it even
        /// though the result is returned from inside the block.
        /// </summary>
        internal static bool Exists(Server parent, string name, DbTransaction transaction)
        {
            // The temporary instance takes the parent's connection through its constructor, so the
            // check runs on the server's connection.
            using (Database item = new Database(parent, name))
            {
                return item.Exists(transaction);
            }
        }

        /// <summary>
        /// Queries this database by its current Name, with AllObjects false and
        /// WithoutSystemObjects true, and runs the command through the one-argument ExecuteReader.
        /// Property values only change through Fill, so anything the result set leaves out keeps
        /// its earlier value.
        /// </summary>
        public void Load(ScriptLevels scriptLevel = ScriptLevels.Advanced)
        {
            // WithoutSystemObjects is always true here. Load does not take the caller's choice the
            // way GetDatabases does.
            CommandOptions options = new CommandOptions
            {
                ScriptType = ScriptTypes.Database,
                ScriptLevel = scriptLevel,
                AllObjects = false,
                Name = Name,
                Name2 = "",
                WithoutSystemObjects = true,
            };
            // Uses this instance's inherited Connection, which the constructor took from the
            // server, and disposes the command afterwards.
            using (DbCommand cmd = HelperCommand.CreateCommand(Connection, options))
            {
                ExecuteReader(cmd);
            }
        }

        /// <summary>
        /// Empties the role list first, so reloading replaces the roles instead of adding
        /// duplicates, then asks DatabaseRole to refill it for this database. The default level
        /// here is Standard, not the Advanced used by Load.
        /// </summary>
        public void LoadRoles(ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            // Works on the field directly. After Cleaner has set the list to null, this call would
            // have no list to clear.
            _roles.Clear();
            DatabaseRole.GetDatabaseRoles(this, _roles, scriptLevel);
        }

        /// <summary>
        /// Same clear-then-refill sequence as LoadRoles, but User.GetUsers takes no script level.
        /// </summary>
        public void LoadUsers()
        {
            // Clearing first keeps repeated calls from adding the same users twice.
            _users.Clear();
            User.GetUsers(this, _users);
        }

        #region Overrides

        #region Exists

        /// <summary>
        /// Runs the existence query outside any transaction.
        /// </summary>
        public bool Exists()
        {
            return Exists(null);
        }

        /// <summary>
        /// Builds the 1/0 batch, runs it as a scalar on this instance's connection, and returns
        /// true only when the value converts to 1. A scalar that comes back as a null reference
        /// converts to 0 and gives false.
        /// </summary>
        internal bool Exists(DbTransaction transaction)
        {
            string sqlcmd = ScriptExists();
            // Convert.ToInt32 accepts any boxed numeric type the provider returns for the SELECT,
            // so the check does not depend on the exact integer type of the value.
            return (Convert.ToInt32(ExecuteScalar(Connection, sqlcmd, transaction)) == 1);
        }

        #endregion Exists

        #region Drop

        /// <summary>
        /// Drops the database outside any transaction.
        /// </summary>
        public void Drop(bool includeExists)
        {
            Drop(includeExists, null);
        }

        /// <summary>
        /// Builds the DROP text from the current Name and runs it through the inherited
        /// ExecuteNonQuery with the given transaction, which may be null. The Roles, Users and
        /// property values on this instance stay as they were.
        /// </summary>
        internal void Drop(bool includeExists, DbTransaction transaction)
        {
            // includeExists only decides whether the guard prefix is requested; the DROP statement
            // itself is always present.
            string sqlcmd = ScriptDrop(includeExists);
            ExecuteNonQuery(sqlcmd, transaction);
        }

        #endregion Drop

        #endregion Overrides

        #region vars

        /// <summary>
        /// Retorna a coleção de grupos salvos em base de dados
        /// </summary>
        public SortableBindingList<DatabaseRole> Roles
        {
            #region get
            // Returns the live list, not a copy, so changes the caller makes are visible here.
            // After Cleaner it returns null.
            get { return _roles; }
            #endregion get

            #region private set
            // Private; only Cleaner replaces the list, and it sets it to null.
            private set { _roles = value; }
            #endregion private set
        }
        /// <summary>
        /// Retorna a coleção de usuários salvos em base de dados
        /// </summary>
        public SortableBindingList<User> Users
        {
            #region get
            // Returns the live list, which becomes null after Cleaner.
            get { return _users; }
            #endregion get

            #region private set
            // Private; written only by Cleaner.
            private set { _users = value; }
            #endregion private set
        }


        /// <summary>
        /// The only property that outside code can change after construction. Assigning a new name
        /// makes later Load, Exists and Drop calls target that database, while every other property
        /// keeps the values loaded for the previous one.
        /// </summary>
        public string Name
        {
            #region get
            get
            {
                return _name;
            }
            #endregion get

            #region set
            set
            {
                // The string comparison is by value, so assigning an equal string changes nothing;
                // no change notification is raised either way.
                if (_name != value)
                {
                    _name = value;
                }
            }
            #endregion set
        }

        /// <summary>
        /// Filled from the "id" column with GetInt32; null until a fill provides a non-null value.
        /// </summary>
        public int? Id
        {
            #region get
            get
            {
                return _id;
            }
            #endregion get

            #region private set
            private set
            {
                // This lifted nullable comparison is true when exactly one side is null or both
                // values differ, so the guard only skips identical assignments. The visible result
                // is the same as a plain assignment, because nothing else happens on change. Every
                // private setter below follows this pattern.
                if (_id != value)
                {
                    _id = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "issystemobject". Loads through Load exclude system objects, so this is mainly
        /// meaningful for rows listed by GetDatabases with withoutSystemDatabases false.
        /// </summary>
        public bool? IsSystemObject
        {
            #region get
            get
            {
                return _isSystemObject;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isSystemObject != value)
                {
                    _isSystemObject = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "owner", stored as the raw string.
        /// </summary>
        public string Owner
        {
            #region get
            get
            {
                return _owner;
            }
            #endregion get

            #region private set
            private set
            {
                if (_owner != value)
                {
                    _owner = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "compatibilitylevel" via GetByte; kept as the raw number.
        /// </summary>
        public byte? CompatibilityLevel
        {
            #region get
            get
            {
                return _compatibilityLevel;
            }
            #endregion get

            #region private set
            private set
            {
                if (_compatibilityLevel != value)
                {
                    _compatibilityLevel = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "createdate" via GetDateTime; null if the column was DBNull or absent.
        /// </summary>
        public DateTime? CreateDate
        {
            #region get
            get
            {
                return _createDate;
            }
            #endregion get

            #region private set
            private set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "readonly"; the property name has no link to the C# readonly modifier.
        /// </summary>
        public bool? ReadOnly
        {
            #region get
            get
            {
                return _readOnly;
            }
            #endregion get

            #region private set
            private set
            {
                if (_readOnly != value)
                {
                    _readOnly = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "useraccess", unparsed.
        /// </summary>
        public string UserAccess
        {
            #region get
            get
            {
                return _userAccess;
            }
            #endregion get

            #region private set
            private set
            {
                if (_userAccess != value)
                {
                    _userAccess = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "status", unparsed.
        /// </summary>
        public string Status
        {
            #region get
            get
            {
                return _status;
            }
            #endregion get

            #region private set
            private set
            {
                if (_status != value)
                {
                    _status = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isinstandby" via GetBoolean.
        /// </summary>
        public bool? IsInStandBy
        {
            #region get
            get
            {
                return _isInStandBy;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isInStandBy != value)
                {
                    _isInStandBy = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "lcid" as an int?; no culture object is built from it.
        /// </summary>
        public int? LCID
        {
            #region get
            get
            {
                return _lCID;
            }
            #endregion get

            #region private set
            private set
            {
                if (_lCID != value)
                {
                    _lCID = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Collation name as returned by "collation"; nothing here uses it for string comparison.
        /// </summary>
        public string Collation
        {
            #region get
            get
            {
                return _collation;
            }
            #endregion get

            #region private set
            private set
            {
                if (_collation != value)
                {
                    _collation = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "iscasesensitive"; may disagree with CaseSensitive, which is filled from a
        /// different column.
        /// </summary>
        public bool? IsCaseSensitive
        {
            #region get
            get
            {
                return _isCaseSensitive;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isCaseSensitive != value)
                {
                    _isCaseSensitive = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Raw int from "comparisonstyle"; not decoded into flags here.
        /// </summary>
        public int? ComparisonStyle
        {
            #region get
            get
            {
                return _comparisonStyle;
            }
            #endregion get

            #region private set
            private set
            {
                if (_comparisonStyle != value)
                {
                    _comparisonStyle = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// The Ansi group of flags is filled one-to-one from columns of the same lowercased names.
        /// </summary>
        public bool? IsAnsiNullDefault
        {
            #region get
            get
            {
                return _isAnsiNullDefault;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isAnsiNullDefault != value)
                {
                    _isAnsiNullDefault = value;
                }
            }
            #endregion private set
        }

        public bool? IsAnsiNullsEnabled
        {
            #region get
            get
            {
                return _isAnsiNullsEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isAnsiNullsEnabled != value)
                {
                    _isAnsiNullsEnabled = value;
                }
            }
            #endregion private set
        }

        public bool? IsAnsiPaddingEnabled
        {
            #region get
            get
            {
                return _isAnsiPaddingEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isAnsiPaddingEnabled != value)
                {
                    _isAnsiPaddingEnabled = value;
                }
            }
            #endregion private set
        }

        public bool? IsAnsiWarningsEnabled
        {
            #region get
            get
            {
                return _isAnsiWarningsEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isAnsiWarningsEnabled != value)
                {
                    _isAnsiWarningsEnabled = value;
                }
            }
            #endregion private set
        }

        public bool? IsArithmeticAbortEnabled
        {
            #region get
            get
            {
                return _isArithmeticAbortEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isArithmeticAbortEnabled != value)
                {
                    _isArithmeticAbortEnabled = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isautoclose"; see AutoClose for the independent value from "autoclose".
        /// </summary>
        public bool? IsAutoClose
        {
            #region get
            get
            {
                return _isAutoClose;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isAutoClose != value)
                {
                    _isAutoClose = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isautocreatestatistics"; AutoCreateStatisticsEnabled is filled separately.
        /// </summary>
        public bool? IsAutoCreateStatistics
        {
            #region get
            get
            {
                return _isAutoCreateStatistics;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isAutoCreateStatistics != value)
                {
                    _isAutoCreateStatistics = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isautoshrink"; AutoShrink is filled separately from "autoshrink".
        /// </summary>
        public bool? IsAutoShrink
        {
            #region get
            get
            {
                return _isAutoShrink;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isAutoShrink != value)
                {
                    _isAutoShrink = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isautoupdatestatistics"; AutoUpdateStatisticsEnabled is filled separately.
        /// </summary>
        public bool? IsAutoUpdateStatistics
        {
            #region get
            get
            {
                return _isAutoUpdateStatistics;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isAutoUpdateStatistics != value)
                {
                    _isAutoUpdateStatistics = value;
                }
            }
            #endregion private set
        }

        public bool? IsCloseCursorsOnCommitEnabled
        {
            #region get
            get
            {
                return _isCloseCursorsOnCommitEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isCloseCursorsOnCommitEnabled != value)
                {
                    _isCloseCursorsOnCommitEnabled = value;
                }
            }
            #endregion private set
        }

        public bool? IsFulltextEnabled
        {
            #region get
            get
            {
                return _isFulltextEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isFulltextEnabled != value)
                {
                    _isFulltextEnabled = value;
                }
            }
            #endregion private set
        }

        public bool? IsLocalCursorsDefault
        {
            #region get
            get
            {
                return _isLocalCursorsDefault;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isLocalCursorsDefault != value)
                {
                    _isLocalCursorsDefault = value;
                }
            }
            #endregion private set
        }

        public bool? IsMergePublished
        {
            #region get
            get
            {
                return _isMergePublished;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isMergePublished != value)
                {
                    _isMergePublished = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isnullconcat"; ConcatenateNullYieldsNull comes from another column.
        /// </summary>
        public bool? IsNullConcat
        {
            #region get
            get
            {
                return _isNullConcat;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isNullConcat != value)
                {
                    _isNullConcat = value;
                }
            }
            #endregion private set
        }

        public bool? IsNumericRoundAbortEnabled
        {
            #region get
            get
            {
                return _isNumericRoundAbortEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isNumericRoundAbortEnabled != value)
                {
                    _isNumericRoundAbortEnabled = value;
                }
            }
            #endregion private set
        }

        public bool? IsParameterizationForced
        {
            #region get
            get
            {
                return _isParameterizationForced;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isParameterizationForced != value)
                {
                    _isParameterizationForced = value;
                }
            }
            #endregion private set
        }

        public bool? IsQuotedIdentifiersEnabled
        {
            #region get
            get
            {
                return _isQuotedIdentifiersEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isQuotedIdentifiersEnabled != value)
                {
                    _isQuotedIdentifiersEnabled = value;
                }
            }
            #endregion private set
        }

        public bool? IsPublished
        {
            #region get
            get
            {
                return _isPublished;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isPublished != value)
                {
                    _isPublished = value;
                }
            }
            #endregion private set
        }

        public bool? IsRecursiveTriggersEnabled
        {
            #region get
            get
            {
                return _isRecursiveTriggersEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isRecursiveTriggersEnabled != value)
                {
                    _isRecursiveTriggersEnabled = value;
                }
            }
            #endregion private set
        }

        public bool? IsSubscribed
        {
            #region get
            get
            {
                return _isSubscribed;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isSubscribed != value)
                {
                    _isSubscribed = value;
                }
            }
            #endregion private set
        }

        public bool? IsSyncWithBackup
        {
            #region get
            get
            {
                return _isSyncWithBackup;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isSyncWithBackup != value)
                {
                    _isSyncWithBackup = value;
                }
            }
            #endregion private set
        }

        public bool? IsTornPageDetectionEnabled
        {
            #region get
            get
            {
                return _isTornPageDetectionEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isTornPageDetectionEnabled != value)
                {
                    _isTornPageDetectionEnabled = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "recovery"; RecoveryModel holds the byte-typed column separately.
        /// </summary>
        public string Recovery
        {
            #region get
            get
            {
                return _recovery;
            }
            #endregion get

            #region private set
            private set
            {
                if (_recovery != value)
                {
                    _recovery = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "sqlsortorder" via GetByte. The upper-case prefix in the property name plays no
        /// part in matching the column.
        /// </summary>
        public byte? SQLSortOrder
        {
            #region get
            get
            {
                return _sqlSortOrder;
            }
            #endregion get

            #region private set
            private set
            {
                if (_sqlSortOrder != value)
                {
                    _sqlSortOrder = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "updateability"; IsUpdateable is a separate boolean from its own column.
        /// </summary>
        public string Updateability
        {
            #region get
            get
            {
                return _updateability;
            }
            #endregion get

            #region private set
            private set
            {
                if (_updateability != value)
                {
                    _updateability = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Database-level value from "version", unrelated to the inherited ServerVersion that
        /// chooses the exists template.
        /// </summary>
        public int? Version
        {
            #region get
            get
            {
                return _version;
            }
            #endregion get

            #region private set
            private set
            {
                if (_version != value)
                {
                    _version = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isaccessible" via GetBoolean.
        /// </summary>
        public bool? IsAccessible
        {
            #region get
            get
            {
                return _isAccessible;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isAccessible != value)
                {
                    _isAccessible = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// The IsDb* role-membership flags each map one-to-one to a column of the same lowercased
        /// name and are read with GetBoolean.
        /// </summary>
        public bool? IsDbAccessAdmin
        {
            #region get
            get
            {
                return _isDbAccessAdmin;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDbAccessAdmin != value)
                {
                    _isDbAccessAdmin = value;
                }
            }
            #endregion private set
        }

        public bool? IsDbBackupOperator
        {
            #region get
            get
            {
                return _isDbBackupOperator;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDbBackupOperator != value)
                {
                    _isDbBackupOperator = value;
                }
            }
            #endregion private set
        }

        public bool? IsDbDatareader
        {
            #region get
            get
            {
                return _isDbDatareader;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDbDatareader != value)
                {
                    _isDbDatareader = value;
                }
            }
            #endregion private set
        }

        public bool? IsDbDatawriter
        {
            #region get
            get
            {
                return _isDbDatawriter;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDbDatawriter != value)
                {
                    _isDbDatawriter = value;
                }
            }
            #endregion private set
        }

        public bool? IsDbOwner
        {
            #region get
            get
            {
                return _isDbOwner;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDbOwner != value)
                {
                    _isDbOwner = value;
                }
            }
            #endregion private set
        }

        public bool? IsDbSecurityAdmin
        {
            #region get
            get
            {
                return _isDbSecurityAdmin;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDbSecurityAdmin != value)
                {
                    _isDbSecurityAdmin = value;
                }
            }
            #endregion private set
        }

        public bool? IsDbDdlAdmin
        {
            #region get
            get
            {
                return _isDbDdlAdmin;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDbDdlAdmin != value)
                {
                    _isDbDdlAdmin = value;
                }
            }
            #endregion private set
        }

        public bool? IsDbDenyDatareader
        {
            #region get
            get
            {
                return _isDbDenyDatareader;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDbDenyDatareader != value)
                {
                    _isDbDenyDatareader = value;
                }
            }
            #endregion private set
        }

        public bool? IsDbDenyDatawriter
        {
            #region get
            get
            {
                return _isDbDenyDatawriter;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDbDenyDatawriter != value)
                {
                    _isDbDenyDatawriter = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "dbologin" via GetBoolean.
        /// </summary>
        public bool? DboLogin
        {
            #region get
            get
            {
                return _dboLogin;
            }
            #endregion get

            #region private set
            private set
            {
                if (_dboLogin != value)
                {
                    _dboLogin = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Double from "sizedatabasekb". It is not computed from the data and log file sizes below,
        /// so the values need not add up.
        /// </summary>
        public double? SizeDatabaseKB
        {
            #region get
            get
            {
                return _sizeDatabaseKB;
            }
            #endregion get

            #region private set
            private set
            {
                if (_sizeDatabaseKB != value)
                {
                    _sizeDatabaseKB = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Double from "sizedatafileskb"; independent of the used and available values beside it.
        /// </summary>
        public double? SizeDataFilesKB
        {
            #region get
            get
            {
                return _sizeDataFilesKB;
            }
            #endregion get

            #region private set
            private set
            {
                if (_sizeDataFilesKB != value)
                {
                    _sizeDataFilesKB = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Double from "sizeusedspacedatafileskb". Together with the available-space value it is
        /// read, not calculated, so no subtraction happens here.
        /// </summary>
        public double? SizeUsedSpaceDataFilesKB
        {
            #region get
            get
            {
                return _sizeUsedSpaceDataFilesKB;
            }
            #endregion get

            #region private set
            private set
            {
                if (_sizeUsedSpaceDataFilesKB != value)
                {
                    _sizeUsedSpaceDataFilesKB = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Double from "sizeavailablespacedatafileskb", stored as read.
        /// </summary>
        public double? SizeAvailableSpaceDataFilesKB
        {
            #region get
            get
            {
                return _sizeAvailableSpaceDataFilesKB;
            }
            #endregion get

            #region private set
            private set
            {
                if (_sizeAvailableSpaceDataFilesKB != value)
                {
                    _sizeAvailableSpaceDataFilesKB = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Double from "sizelogfileskb"; the log sizes follow the same read-only pattern as the
        /// data sizes.
        /// </summary>
        public double? SizeLogFilesKB
        {
            #region get
            get
            {
                return _sizeLogFilesKB;
            }
            #endregion get

            #region private set
            private set
            {
                if (_sizeLogFilesKB != value)
                {
                    _sizeLogFilesKB = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Double from "sizeusedspacelogfileskb", stored as read.
        /// </summary>
        public double? SizeUsedSpaceLogFilesKB
        {
            #region get
            get
            {
                return _sizeUsedSpaceLogFilesKB;
            }
            #endregion get

            #region private set
            private set
            {
                if (_sizeUsedSpaceLogFilesKB != value)
                {
                    _sizeUsedSpaceLogFilesKB = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Double from "sizeavailablespacelogfileskb", stored as read.
        /// </summary>
        public double? SizeAvailableSpaceLogFilesKB
        {
            #region get
            get
            {
                return _sizeAvailableSpaceLogFilesKB;
            }
            #endregion get

            #region private set
            private set
            {
                if (_sizeAvailableSpaceLogFilesKB != value)
                {
                    _sizeAvailableSpaceLogFilesKB = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Path text from "primaryfilepath"; not checked against the file system here.
        /// </summary>
        public string PrimaryFilePath
        {
            #region get
            get
            {
                return _primaryFilePath;
            }
            #endregion get

            #region private set
            private set
            {
                if (_primaryFilePath != value)
                {
                    _primaryFilePath = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Snapshot from "activeconnections" taken when Fill ran.
        /// </summary>
        public int? ActiveConnections
        {
            #region get
            get
            {
                return _activeConnections;
            }
            #endregion get

            #region private set
            private set
            {
                if (_activeConnections != value)
                {
                    _activeConnections = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "autoclose", independent of IsAutoClose.
        /// </summary>
        public bool? AutoClose
        {
            #region get
            get
            {
                return _autoClose;
            }
            #endregion get

            #region private set
            private set
            {
                if (_autoClose != value)
                {
                    _autoClose = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "autoshrink", independent of IsAutoShrink.
        /// </summary>
        public bool? AutoShrink
        {
            #region get
            get
            {
                return _autoShrink;
            }
            #endregion get

            #region private set
            private set
            {
                if (_autoShrink != value)
                {
                    _autoShrink = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "defaultfilegroup".
        /// </summary>
        public string DefaultFileGroup
        {
            #region get
            get
            {
                return _defaultFileGroup;
            }
            #endregion get

            #region private set
            private set
            {
                if (_defaultFileGroup != value)
                {
                    _defaultFileGroup = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "defaultschema".
        /// </summary>
        public string DefaultSchema
        {
            #region get
            get
            {
                return _defaultSchema;
            }
            #endregion get

            #region private set
            private set
            {
                if (_defaultSchema != value)
                {
                    _defaultSchema = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "lastbackupdate"; null when the column is DBNull or missing.
        /// </summary>
        public DateTime? LastBackupDate
        {
            #region get
            get
            {
                return _lastBackupDate;
            }
            #endregion get

            #region private set
            private set
            {
                if (_lastBackupDate != value)
                {
                    _lastBackupDate = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "lastdifferentialbackupdate", same null handling as LastBackupDate.
        /// </summary>
        public DateTime? LastDifferentialBackupDate
        {
            #region get
            get
            {
                return _lastDifferentialBackupDate;
            }
            #endregion get

            #region private set
            private set
            {
                if (_lastDifferentialBackupDate != value)
                {
                    _lastDifferentialBackupDate = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "lastlogbackupdate", same null handling as the other backup dates.
        /// </summary>
        public DateTime? LastLogBackupDate
        {
            #region get
            get
            {
                return _lastLogBackupDate;
            }
            #endregion get

            #region private set
            private set
            {
                if (_lastLogBackupDate != value)
                {
                    _lastLogBackupDate = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Raw int from "replicationoptions", not decoded here.
        /// </summary>
        public int? ReplicationOptions
        {
            #region get
            get
            {
                return _replicationOptions;
            }
            #endregion get

            #region private set
            private set
            {
                if (_replicationOptions != value)
                {
                    _replicationOptions = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "autocreatestatisticsenabled"; kept separate from IsAutoCreateStatistics.
        /// </summary>
        public bool? AutoCreateStatisticsEnabled
        {
            #region get
            get
            {
                return _autoCreateStatisticsEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_autoCreateStatisticsEnabled != value)
                {
                    _autoCreateStatisticsEnabled = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "autoupdatestatisticsenabled"; kept separate from IsAutoUpdateStatistics.
        /// </summary>
        public bool? AutoUpdateStatisticsEnabled
        {
            #region get
            get
            {
                return _autoUpdateStatisticsEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_autoUpdateStatisticsEnabled != value)
                {
                    _autoUpdateStatisticsEnabled = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "concatenatenullyieldsnull"; kept separate from IsNullConcat.
        /// </summary>
        public bool? ConcatenateNullYieldsNull
        {
            #region get
            get
            {
                return _concatenateNullYieldsNull;
            }
            #endregion get

            #region private set
            private set
            {
                if (_concatenateNullYieldsNull != value)
                {
                    _concatenateNullYieldsNull = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "databaseownershipchaining" via GetBoolean.
        /// </summary>
        public bool? DatabaseOwnershipChaining
        {
            #region get
            get
            {
                return _databaseOwnershipChaining;
            }
            #endregion get

            #region private set
            private set
            {
                if (_databaseOwnershipChaining != value)
                {
                    _databaseOwnershipChaining = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "autoupdatestatisticsasync" via GetBoolean.
        /// </summary>
        public bool? AutoUpdateStatisticsAsync
        {
            #region get
            get
            {
                return _autoUpdateStatisticsAsync;
            }
            #endregion get

            #region private set
            private set
            {
                if (_autoUpdateStatisticsAsync != value)
                {
                    _autoUpdateStatisticsAsync = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "brokerenabled" via GetBoolean.
        /// </summary>
        public bool? BrokerEnabled
        {
            #region get
            get
            {
                return _brokerEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_brokerEnabled != value)
                {
                    _brokerEnabled = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "datecorrelationoptimization" via GetBoolean.
        /// </summary>
        public bool? DateCorrelationOptimization
        {
            #region get
            get
            {
                return _dateCorrelationOptimization;
            }
            #endregion get

            #region private set
            private set
            {
                if (_dateCorrelationOptimization != value)
                {
                    _dateCorrelationOptimization = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isreadcommittedsnapshoton" via GetBoolean.
        /// </summary>
        public bool? IsReadCommittedSnapshotOn
        {
            #region get
            get
            {
                return _isReadCommittedSnapshotOn;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isReadCommittedSnapshotOn != value)
                {
                    _isReadCommittedSnapshotOn = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "databasesnapshotbasename"; nothing here checks it against IsDatabaseSnapshot.
        /// </summary>
        public string DatabaseSnapshotBaseName
        {
            #region get
            get
            {
                return _databaseSnapshotBaseName;
            }
            #endregion get

            #region private set
            private set
            {
                if (_databaseSnapshotBaseName != value)
                {
                    _databaseSnapshotBaseName = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "databaseguid" via GetGuid; DBNull gives null, not Guid.Empty.
        /// </summary>
        public Guid? DatabaseGuid
        {
            #region get
            get
            {
                return _databaseGuid;
            }
            #endregion get

            #region private set
            private set
            {
                if (_databaseGuid != value)
                {
                    _databaseGuid = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "casesensitive"; may differ from IsCaseSensitive.
        /// </summary>
        public bool? CaseSensitive
        {
            #region get
            get
            {
                return _caseSensitive;
            }
            #endregion get

            #region private set
            private set
            {
                if (_caseSensitive != value)
                {
                    _caseSensitive = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isupdateable"; independent of the Updateability text.
        /// </summary>
        public bool? IsUpdateable
        {
            #region get
            get
            {
                return _isUpdateable;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isUpdateable != value)
                {
                    _isUpdateable = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Byte code from "pageverify", unmapped.
        /// </summary>
        public byte? PageVerify
        {
            #region get
            get
            {
                return _pageVerify;
            }
            #endregion get

            #region private set
            private set
            {
                if (_pageVerify != value)
                {
                    _pageVerify = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Byte code from "recoverymodel", independent of the Recovery text.
        /// </summary>
        public byte? RecoveryModel
        {
            #region get
            get
            {
                return _recoveryModel;
            }
            #endregion get

            #region private set
            private set
            {
                if (_recoveryModel != value)
                {
                    _recoveryModel = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "defaultfulltextcatalog".
        /// </summary>
        public string DefaultFullTextCatalog
        {
            #region get
            get
            {
                return _defaultFullTextCatalog;
            }
            #endregion get

            #region private set
            private set
            {
                if (_defaultFullTextCatalog != value)
                {
                    _defaultFullTextCatalog = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isdatabasesnapshot"; not checked against DatabaseSnapshotBaseName.
        /// </summary>
        public bool? IsDatabaseSnapshot
        {
            #region get
            get
            {
                return _isDatabaseSnapshot;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDatabaseSnapshot != value)
                {
                    _isDatabaseSnapshot = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isdatabasesnapshotbase" via GetBoolean.
        /// </summary>
        public bool? IsDatabaseSnapshotBase
        {
            #region get
            get
            {
                return _isDatabaseSnapshotBase;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isDatabaseSnapshotBase != value)
                {
                    _isDatabaseSnapshotBase = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// An int? despite its Is prefix, read with GetInt32 from "ismailhost".
        /// </summary>
        public int? IsMailHost
        {
            #region get
            get
            {
                return _isMailHost;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isMailHost != value)
                {
                    _isMailHost = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "ismirroringenabled". The Mirroring* values below are filled independently,
        /// whatever this flag says.
        /// </summary>
        public bool? IsMirroringEnabled
        {
            #region get
            get
            {
                return _isMirroringEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isMirroringEnabled != value)
                {
                    _isMirroringEnabled = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "isvardecimalstorageformatenabled" via GetBoolean.
        /// </summary>
        public bool? IsVarDecimalStorageFormatEnabled
        {
            #region get
            get
            {
                return _isVarDecimalStorageFormatEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_isVarDecimalStorageFormatEnabled != value)
                {
                    _isVarDecimalStorageFormatEnabled = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Byte code from "logreusewaitstatus", stored without translation.
        /// </summary>
        public byte? LogReuseWaitStatus
        {
            #region get
            get
            {
                return _logReuseWaitStatus;
            }
            #endregion get

            #region private set
            private set
            {
                if (_logReuseWaitStatus != value)
                {
                    _logReuseWaitStatus = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// The only decimal property, read with GetDecimal from
        /// "mirroringfailoverlogsequencenumber".
        /// </summary>
        public decimal? MirroringFailoverLogSequenceNumber
        {
            #region get
            get
            {
                return _mirroringFailoverLogSequenceNumber;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringFailoverLogSequenceNumber != value)
                {
                    _mirroringFailoverLogSequenceNumber = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "mirroringid" via GetGuid.
        /// </summary>
        public Guid? MirroringID
        {
            #region get
            get
            {
                return _mirroringID;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringID != value)
                {
                    _mirroringID = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "mirroringpartner", stored as returned.
        /// </summary>
        public string MirroringPartner
        {
            #region get
            get
            {
                return _mirroringPartner;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringPartner != value)
                {
                    _mirroringPartner = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "mirroringpartnerinstance", stored as returned.
        /// </summary>
        public string MirroringPartnerInstance
        {
            #region get
            get
            {
                return _mirroringPartnerInstance;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringPartnerInstance != value)
                {
                    _mirroringPartnerInstance = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Int from "mirroringredoqueuemaxsize".
        /// </summary>
        public int? MirroringRedoQueueMaxSize
        {
            #region get
            get
            {
                return _mirroringRedoQueueMaxSize;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringRedoQueueMaxSize != value)
                {
                    _mirroringRedoQueueMaxSize = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Byte code from "mirroringrole", unmapped.
        /// </summary>
        public byte? MirroringRole
        {
            #region get
            get
            {
                return _mirroringRole;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringRole != value)
                {
                    _mirroringRole = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Int from "mirroringrolesequence".
        /// </summary>
        public int? MirroringRoleSequence
        {
            #region get
            get
            {
                return _mirroringRoleSequence;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringRoleSequence != value)
                {
                    _mirroringRoleSequence = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Int from "mirroringsafetylevel", unmapped.
        /// </summary>
        public int? MirroringSafetyLevel
        {
            #region get
            get
            {
                return _mirroringSafetyLevel;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringSafetyLevel != value)
                {
                    _mirroringSafetyLevel = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Int from "mirroringsafetysequence".
        /// </summary>
        public int? MirroringSafetySequence
        {
            #region get
            get
            {
                return _mirroringSafetySequence;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringSafetySequence != value)
                {
                    _mirroringSafetySequence = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Int from "mirroringstatus", unmapped.
        /// </summary>
        public int? MirroringStatus
        {
            #region get
            get
            {
                return _mirroringStatus;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringStatus != value)
                {
                    _mirroringStatus = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Int from "mirroringtimeout"; no unit conversion is applied.
        /// </summary>
        public int? MirroringTimeout
        {
            #region get
            get
            {
                return _mirroringTimeout;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringTimeout != value)
                {
                    _mirroringTimeout = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "mirroringwitness".
        /// </summary>
        public string MirroringWitness
        {
            #region get
            get
            {
                return _mirroringWitness;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringWitness != value)
                {
                    _mirroringWitness = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Int from "mirroringwitnessstatus", unmapped.
        /// </summary>
        public int? MirroringWitnessStatus
        {
            #region get
            get
            {
                return _mirroringWitnessStatus;
            }
            #endregion get

            #region private set
            private set
            {
                if (_mirroringWitnessStatus != value)
                {
                    _mirroringWitnessStatus = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "recoveryforkguid" via GetGuid.
        /// </summary>
        public Guid? RecoveryForkGuid
        {
            #region get
            get
            {
                return _recoveryForkGuid;
            }
            #endregion get

            #region private set
            private set
            {
                if (_recoveryForkGuid != value)
                {
                    _recoveryForkGuid = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "servicebrokerguid" via GetGuid; independent of BrokerEnabled.
        /// </summary>
        public Guid? ServiceBrokerGuid
        {
            #region get
            get
            {
                return _serviceBrokerGuid;
            }
            #endregion get

            #region private set
            private set
            {
                if (_serviceBrokerGuid != value)
                {
                    _serviceBrokerGuid = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Byte code from "snapshotisolationstate"; not tied to IsReadCommittedSnapshotOn.
        /// </summary>
        public byte? SnapshotIsolationState
        {
            #region get
            get
            {
                return _snapshotIsolationState;
            }
            #endregion get

            #region private set
            private set
            {
                if (_snapshotIsolationState != value)
                {
                    _snapshotIsolationState = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "trustworthy" via GetBoolean.
        /// </summary>
        public bool? Trustworthy
        {
            #region get
            get
            {
                return _trustworthy;
            }
            #endregion get

            #region private set
            private set
            {
                if (_trustworthy != value)
                {
                    _trustworthy = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "changetrackingenabled". The retention values below are filled whatever this flag
        /// says.
        /// </summary>
        public bool? ChangeTrackingEnabled
        {
            #region get
            get
            {
                return _changeTrackingEnabled;
            }
            #endregion get

            #region private set
            private set
            {
                if (_changeTrackingEnabled != value)
                {
                    _changeTrackingEnabled = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// From "changetrackingautocleanup" via GetBoolean.
        /// </summary>
        public bool? ChangeTrackingAutoCleanUp
        {
            #region get
            get
            {
                return _changeTrackingAutoCleanUp;
            }
            #endregion get

            #region private set
            private set
            {
                if (_changeTrackingAutoCleanUp != value)
                {
                    _changeTrackingAutoCleanUp = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Number from "changetrackingretentionperiod". It only has meaning together with
        /// ChangeTrackingRetentionPeriodUnits, and the two are never combined here.
        /// </summary>
        public int? ChangeTrackingRetentionPeriod
        {
            #region get
            get
            {
                return _changeTrackingRetentionPeriod;
            }
            #endregion get

            #region private set
            private set
            {
                if (_changeTrackingRetentionPeriod != value)
                {
                    _changeTrackingRetentionPeriod = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Byte code for the retention unit, read with GetByte and left unmapped.
        /// </summary>
        public byte? ChangeTrackingRetentionPeriodUnits
        {
            #region get
            get
            {
                return _changeTrackingRetentionPeriodUnits;
            }
            #endregion get

            #region private set
            private set
            {
                if (_changeTrackingRetentionPeriodUnits != value)
                {
                    _changeTrackingRetentionPeriodUnits = value;
                }
            }
            #endregion private set
        }

        /// <summary>
        /// Text from "availabilitygroupname", the last column Fill recognizes; any column after it
        /// in the switch order would fall to the MissingFieldException default.
        /// </summary>
        public string AvailabilityGroupName
        {
            #region get
            get
            {
                return _availabilityGroupName;
            }
            #endregion get

            #region private set
            private set
            {
                if (_availabilityGroupName != value)
                {
                    _availabilityGroupName = value;
                }
            }
            #endregion private set
        }

        #endregion vars
    }
}
