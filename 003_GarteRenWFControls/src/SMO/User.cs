/*
 * Represents a database user in memory and turns it into T-SQL. Rows from a data reader fill its
 * properties, and the Script* methods build CREATE, ALTER, DROP, rename, default-schema and
 * role-membership statements that differ for server major versions below 9, from 9, and from 11.
 * Public instance operations build a script, enter a DatabaseContextChanger scope for the owning
 * database and execute it, while the static helpers wrap the same operations around a temporary
 * User that is disposed afterwards. Alter depends on a snapshot taken by CreateCopy, because
 * GetScripts and ScriptAlter compare the current name, default schema and role memberships against
 * Copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using GarteRen.WF.Controls.Collections.Generic;
using GarteRen.WF.Controls.SMO.Base;
using GarteRen.WF.Controls.SMO.Exceptions;
using GarteRen.WF.Controls.SMO.Utils;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// Every property setter stores the value only when it differs from the current one. Setters
    /// marked private are assigned in this class only from Fill, so those values come from the
    /// server row rather than from callers.
    /// </summary>
    [Serializable]
    internal sealed class User : Principal
    {
        /// <summary>
        /// Owning database, used for the connection context, as the fallback for IdDatabase and
        /// DatabaseName, and as the parent for role lookups; Cleaner sets it to null last.
        /// </summary>
        private Database _database;
        /// <summary>
        /// Both lists start empty and are filled only by LoadRoles and LoadSecurables, which clear
        /// them first; Cleaner disposes each element and then drops the lists.
        /// </summary>
        private SortableBindingList<DatabaseRole> _roles = new SortableBindingList<DatabaseRole>();
        private SortableBindingList<Securable> _securables = new SortableBindingList<Securable>();
        private string _name;
        private int? _id;
        private bool? _isUserMapped;
        private string _loginName;
        private bool? _isSystemObject;
        private LoginTypes? _loginType;
        private bool? _hasDBAccess;
        private byte?[] _sid;
        /// <summary>
        /// Defaults to NoLogin, so a user whose UserType is never set scripts as WITHOUT LOGIN on
        /// servers from major version 9.
        /// </summary>
        private UserTypes _userType = UserTypes.NoLogin;
        private string _certificate;
        private string _asymmetricKey;
        private DateTime? _createDate;
        private DateTime? _dateLastModified;
        private string _defaultSchema;
        private AuthenticationTypes _authenticationType;
        /// <summary>
        /// These stay null unless a query row supplies them, and the matching properties then fall
        /// back to the owning Database.
        /// </summary>
        private int? _idDatabase = null;
        private string _databaseName = null;
       /// <summary>
       /// Snapshot that Alter compares against; excluded from serialization, so a serialized user
       /// does not carry its earlier snapshot along.
       /// </summary>
       [NonSerialized]
        private User _userCopy;

        /// <summary>
        /// Creates a user with no name yet; GetUserMapped uses it before the server row supplies
        /// the name.
        /// </summary>
        internal User(Database database) :
            this(database, null)
        { }

        /// <summary>
        /// The name goes to the base and is then assigned again through Name, whose setter also
        /// pushes it to the IToPrincipal view; since _name starts null, any non-null name triggers
        /// that push.
        /// </summary>
        public User(Database database, string name) : base(database, name)
        {
            Database = database;
            Name = name;
        }

        /// <summary>
        /// Disposes owned children before the base cleanup, and clears Database only after
        /// base.Cleaner has run. The null checks matter because Roles and Securables are set to
        /// null here, so a second call skips those blocks.
        /// </summary>
        protected override void Cleaner()
        {
            if (Roles != null)
            {
                foreach (DatabaseRole x in Roles)
                {
                    x.Dispose();
                }
                Roles.Clear();
                Roles = null;
            }
            if (Securables != null)
            {
                foreach (Securable x in Securables)
                {
                    x.Dispose();
                }
                Securables.Clear();
                Securables = null;
            }
            if (_userCopy != null)
            {
                _userCopy.Dispose();
                _userCopy = null;
            }
            base.Cleaner();
            Database = null;
        }

        #region Properties

        public Database Database
        {
            get { return _database; }
            private set { _database = value; }
        }

        /// <summary>
        /// Null until CreateCopy runs; GetScripts and ScriptAlter read it when alter is true, so
        /// CreateCopy must come before Alter.
        /// </summary>
        internal User Copy
        {
            get { return _userCopy; }
        }

        public SortableBindingList<DatabaseRole> Roles
        {
            get { return _roles; }
            private set { _roles = value; }
        }

        public SortableBindingList<Securable> Securables
        {
            get { return _securables; }
            private set { _securables = value; }
        }

        /// <summary>
        /// Changing the name also writes it to the explicit IToPrincipal.Name, keeping that view in
        /// step; ScriptRename relies on this setter when it swaps the name temporarily.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    ((IToPrincipal)this).Name = value;
                }
            }
        }
        public int? Id
        {
            get { return _id; }
            private set
            {
                if (_id != value)
                {
                    _id = value;
                }
            }
        }
        public bool? IsUserMapped
        {
            get { return _isUserMapped; }
            set
            {
                if (_isUserMapped != value)
                {
                    _isUserMapped = value;
                }
            }
        }
        public string LoginName
        {
            get { return _loginName; }
            set
            {
                if (_loginName != value)
                {
                    _loginName = value;
                }
            }
        }
        public bool? IsSystemObject
        {
            get { return _isSystemObject; }
            private set
            {
                if (_isSystemObject != value)
                {
                    _isSystemObject = value;
                }
            }
        }
        public LoginTypes? LoginType
        {
            get { return _loginType; }
            internal set
            {
                if (_loginType != value)
                {
                    _loginType = value;
                }
            }
        }
        public bool? HasDBAccess
        {
            get { return _hasDBAccess; }
            private set
            {
                if (_hasDBAccess != value)
                {
                    _hasDBAccess = value;
                }
            }
        }
        /// <summary>
        /// Stored as nullable bytes; Fill converts the reader's byte array element by element, so a
        /// 2-byte SID becomes a 2-element byte?[] with no null elements.
        /// </summary>
        public byte?[] Sid
        {
            get { return _sid; }
            private set
            {
                if (_sid != value)
                {
                    _sid = value;
                }
            }
        }
        public UserTypes UserType
        {
            get { return _userType; }
            set
            {
                if (_userType != value)
                {
                    _userType = value;
                }
            }
        }
        public string Certificate
        {
            get { return _certificate; }
            set
            {
                if (_certificate != value)
                {
                    _certificate = value;
                }
            }
        }
        public string AsymmetricKey
        {
            get { return _asymmetricKey; }
            set
            {
                if (_asymmetricKey != value)
                {
                    _asymmetricKey = value;
                }
            }
        }
        public DateTime? CreateDate
        {
            get { return _createDate; }
            private set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                }
            }
        }
        public DateTime? DateLastModified
        {
            get { return _dateLastModified; }
            private set
            {
                if (_dateLastModified != value)
                {
                    _dateLastModified = value;
                }
            }
        }
        public string DefaultSchema
        {
            get { return _defaultSchema; }
            set
            {
                if (_defaultSchema != value)
                {
                    _defaultSchema = value;
                }
            }
        }
        public AuthenticationTypes AuthenticationType
        {
            get { return _authenticationType; }
            private set
            {
                if (_authenticationType != value)
                {
                    _authenticationType = value;
                }
            }
        }
        /// <summary>
        /// Returns the value read from the server row if one was filled, else the owning database's
        /// Id. For a row with iddatabase 7 it returns 7, whatever _database.Id is; with no filled
        /// value it needs a non-null _database.
        /// </summary>
        public int? IdDatabase
        {
            get
            {
                return (_idDatabase == null) ? _database.Id : _idDatabase;
            }
            private set
            {
                if (_idDatabase != value)
                {
                    _idDatabase = value;
                }
            }
        }
        /// <summary>
        /// Same fallback as IdDatabase; GetUse compares this value with the connection's current
        /// database to decide whether a USE switch is needed.
        /// </summary>
        public string DatabaseName
        {
            get
            {
                return (_databaseName == null) ? _database.Name : _databaseName;
            }
            private set
            {
                if (_databaseName != value)
                {
                    _databaseName = value;
                }
            }
        }

        #endregion


        /// <summary>
        /// Maps each column by its lower-cased name, so LoginName and loginname land on the same
        /// property. Any column not listed throws MissingFieldException, so the query must return
        /// only these columns. Most columns map DBNull to null, but logintype, usertype and
        /// authenticationtype are read with GetInt32 directly and must be non-null.
        /// </summary>
        internal override void Fill(DbDataReader dr)
        {
            for (int currentField = 0; currentField < dr.FieldCount; currentField++)
            {
                switch (dr.GetName(currentField).ToLowerInvariant())
                {
                    case "name":
                        Name = (dr.IsDBNull(currentField)) ? null : dr.GetString(currentField);
                        break;
                    case "id":
                        Id = dr.IsDBNull(currentField) ? (int?)null : dr.GetInt32(currentField);
                        break;
                    case "isusermapped":
                        IsUserMapped = dr.IsDBNull(currentField) ? (bool?)null : dr.GetBoolean(currentField);
                        break;
                    case "loginname":
                        LoginName = (dr.IsDBNull(currentField)) ? null : dr.GetString(currentField);
                        break;
                    case "issystemobject":
                        IsSystemObject = dr.IsDBNull(currentField) ? (bool?)null : dr.GetBoolean(currentField);
                        break;
                    case "logintype":
                        // Enum.ToObject does not check that the integer is a defined member, so an
                        // unknown code is kept as an unnamed enum value rather than rejected.
                        LoginType = (LoginTypes)Enum.ToObject(typeof(LoginTypes), dr.GetInt32(currentField));
                        break;
                    case "hasdbaccess":
                        HasDBAccess = dr.IsDBNull(currentField) ? (bool?)null : dr.GetBoolean(currentField);
                        break;
                    case "sid":
                        // The raw value is cast to byte[] before conversion, so the column must
                        // come back as binary data.
                        Sid = (dr.IsDBNull(currentField)) ? null : Array.ConvertAll<byte, byte?>((byte[])dr.GetValue(currentField), value => (byte?)value);
                        break;
                    case "usertype":
                        UserType = (UserTypes)Enum.ToObject(typeof(UserTypes), dr.GetInt32(currentField));
                        break;
                    case "certificate":
                        Certificate = (dr.IsDBNull(currentField)) ? null : dr.GetString(currentField);
                        break;
                    case "asymmetrickey":
                        AsymmetricKey = (dr.IsDBNull(currentField)) ? null : dr.GetString(currentField);
                        break;
                    case "createdate":
                        CreateDate = dr.IsDBNull(currentField) ? (DateTime?)null : dr.GetDateTime(currentField);
                        break;
                    case "datelastmodified":
                        DateLastModified = dr.IsDBNull(currentField) ? (DateTime?)null : dr.GetDateTime(currentField);
                        break;
                    case "defaultschema":
                        DefaultSchema = (dr.IsDBNull(currentField)) ? null : dr.GetString(currentField);
                        break;
                    case "authenticationtype":
                        AuthenticationType = (AuthenticationTypes)Enum.ToObject(typeof(AuthenticationTypes), dr.GetInt32(currentField));
                        break;
                    case "iddatabase":
                        IdDatabase = dr.IsDBNull(currentField) ? (int?)null : dr.GetInt32(currentField);
                        break;
                    case "databasename":
                        DatabaseName = (dr.IsDBNull(currentField)) ? null : dr.GetString(currentField);
                        break;
                    default:
                        throw new MissingFieldException(this.GetType().FullName, dr.GetName(currentField));
                }
            }
        }

        /// <summary>
        /// Picks the template by server major version: the USER80 template below 9, otherwise
        /// USER90. addNot fills the first placeholder with NOT or nothing, and the user name,
        /// passed through MakeSqlString, fills the second.
        /// </summary>
        protected override string IncludeExists(bool addNot)
        {
            if (ServerVersion.Major < 9)
            {
                return string.Format(CultureInfo.InvariantCulture, Scripts.INCLUDE_EXISTS_USER80, addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(Name));
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, Scripts.INCLUDE_EXISTS_USER90, addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(Name));
            }
        }

        /// <summary>
        /// Builds the batches for Create (alter false) or Alter (alter true). Order in the result:
        /// the USE batch held in dropFromRoles, then rename plus create or alter statements, then
        /// role changes, then the USE revert. If neither statement list gets anything, the
        /// organizer stays empty and no USE is emitted either.
        /// </summary>
        internal ScriptsOrganizer GetScripts(bool alter, bool includeExists, ScriptFormatOptions scriptFormatOptions)
        {
            ScriptsOrganizer so = new ScriptsOrganizer();
            SqlScripts createAlter = new SqlScripts(true);
            SqlScripts addToRoles = new SqlScripts();
            SqlScripts dropFromRoles = new SqlScripts();
            SqlScripts allUsedbRevert = new SqlScripts();
            string script = "";
            string usedb = null;
            string usedbRevert = null;

            // When the connection is already in the user's database, both USE lists stay empty but
            // are still placed around non-empty output.
            if (GetUse(scriptFormatOptions, out usedb, out usedbRevert))
            {
                dropFromRoles.Add(usedb);
                allUsedbRevert.Add(usedbRevert);
            }
            // A rename happens only on alter, when both the current and snapshot names are
            // non-empty and differ. It is added before the ALTER so that later statements, which
            // use the current Name, address the renamed user.
            if (alter && !string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Copy.Name) && (Name != Copy.Name))
            {
                script = ScriptRename(Copy.Name, Name, includeExists);
                script = CommandBase.FormatScript(script, scriptFormatOptions);
                createAlter.Add(script);
            }
            if (alter)
            {
                script = ScriptAlter(includeExists);
            }
            else
            {
                script = ScriptCreate(includeExists);
            }
            // ScriptAlter returns an empty string when nothing changed, and such output is not
            // added.
            if (!string.IsNullOrEmpty(script))
            {
                script = CommandBase.FormatScript(script, scriptFormatOptions);
                createAlter.Add(script);
            }
            // Membership in public is never scripted; the comparison is made case-insensitive
            // through ToLower.
            var r = from item in Roles where item.Name.ToLower() != "public" select item;

            if (alter)
            {
                foreach (DatabaseRole role in r)
                {
                    // Single requires exactly one role with the same Id in the snapshot's Roles,
                    // so if the roles were reloaded after CreateCopy with a different set, this
                    // throws.
                    DatabaseRole rc = (from item in Copy.Roles where item.Id == role.Id select item).Single();

                    // A null IsUserMember counts as false on both sides, so null versus false
                    // produces no statement. Current true against snapshot false or null adds the
                    // user; the reverse drops it. Both kinds go into the same addToRoles batch.
                    if ((role.IsUserMember ?? false) != (rc.IsUserMember ?? false))
                    {
                        if ((role.IsUserMember ?? false))
                        {
                            script = ScriptAddToRole(role.Name, includeExists);
                            script = CommandBase.FormatScript(script, scriptFormatOptions);
                            addToRoles.Add(script);
                        }
                        else
                        {
                            script = ScriptDropFromRole(role.Name, includeExists);
                            script = CommandBase.FormatScript(script, scriptFormatOptions);
                            addToRoles.Add(script);
                        }
                    }
                }
            }
            else
            {
                // On create, only roles the user should belong to are scripted; non-members need
                // no statement.
                var r2 = from item in r where (item.IsUserMember ?? false) select item;
                foreach (DatabaseRole role in r2)
                {
                    script = ScriptAddToRole(role.Name, includeExists);
                    script = CommandBase.FormatScript(script, scriptFormatOptions);
                    addToRoles.Add(script);
                }
            }

            if (createAlter.Count > 0)
            {
                so.Add(createAlter);
            }
            if (addToRoles.Count > 0)
            {
                so.Add(addToRoles);
            }
            // The USE pair is placed only around non-empty output: dropFromRoles is inserted at
            // index 0 and the revert is appended last.
            if (so.Count > 0)
            {
                so.Insert(0, dropFromRoles);
                so.Add(allUsedbRevert);
            }
            return so;
        }

        /// <summary>
        /// Returns true and fills both statements only when the connection's current database
        /// differs from DatabaseName. usedb switches to the user's database and usedbRevert
        /// switches back to the connection's database; otherwise both outputs are null and it
        /// returns false.
        /// </summary>
        internal bool GetUse(ScriptFormatOptions scriptFormatOptions, out string usedb, out string usedbRevert)
        {
            usedb = null;
            usedbRevert = null;
            if (this.Connection.Database != this.DatabaseName)
            {
                usedb = string.Format(CultureInfo.InvariantCulture, Scripts.USEDB, SqlSmoObject.MakeSqlBraket(this.DatabaseName));
                usedb = CommandBase.FormatScript(usedb, scriptFormatOptions);
                usedbRevert = string.Format(CultureInfo.InvariantCulture, Scripts.USEDB, SqlSmoObject.MakeSqlBraket(this.Connection.Database));
                usedbRevert = CommandBase.FormatScript(usedbRevert, scriptFormatOptions);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the creation statement. Below major version 9 it uses sp_grantdbaccess and
        /// rejects certificate and asymmetric key users. From 9 it emits CREATE USER followed by a
        /// FOR or WITHOUT LOGIN clause and an optional default schema. The existence guard is
        /// requested with the negating flag set.
        /// </summary>
        private string ScriptCreate(bool includeExists)
        {
            StringBuilder script = new StringBuilder();
            var ci = CultureInfo.InvariantCulture;

            if (this.ServerVersion.Major < 9)
            {
                if (this.UserType == UserTypes.Certificate || this.UserType == UserTypes.AsymmetricKey)
                {
                    throw new UnsupportedVersionException(ExceptionTemplatesImpl.InvalidPropertyValueForVersion(this.GetType().Name, "UserType", this.UserType.ToString(), SqlSmoObject.GetSqlServerName(ServerVersion)));
                }

                IncludeExists(script, includeExists, true);

                // string.Compare is case-sensitive here, so only the exact name guest takes the
                // shorter form, which passes the user name as the login name. Any other user needs
                // LoginName, or an SmoException is thrown.
                if (string.Compare(this.Name, "guest") != 0)
                {
                    if (string.IsNullOrEmpty(this.LoginName))
                    {
                        throw new SmoException(ExceptionTemplatesImpl.UsersWithoutLoginsDownLevel(SqlSmoObject.GetSqlServerName(
                            this.ServerVersion)));
                    }
                    // sp_grantdbaccess deprecated
                    script.AppendFormat(ci, "EXEC dbo.sp_grantdbaccess @loginame = {0}, @name_in_db = {1}", SqlSmoObject.MakeSqlString(this.LoginName), SqlSmoObject.MakeSqlString(this.Name));
                }
                else
                {
                    // sp_grantdbaccess deprecated
                    script.AppendFormat(ci, "EXEC dbo.sp_grantdbaccess @loginame = {0}", SqlSmoObject.MakeSqlString(this.Name));
                }
            }
            else
            {
                IncludeExists(script, includeExists, true);
                script.AppendFormat(CultureInfo.InvariantCulture, "CREATE USER {0}", SqlSmoObject.MakeSqlBraket(this.Name));

                string extName = "";
                string errMsg = "";
                string extType = null;
                bool loginException = false;
                // A certificate or asymmetric key type that has a LoginName is scripted as a
                // login-mapped user instead; only the local ut changes, not UserType itself.
                UserTypes ut = this.UserType;
                if (ut == UserTypes.Certificate || ut == UserTypes.AsymmetricKey)
                {
                    if (!string.IsNullOrEmpty(this.LoginName))
                    {
                        ut = UserTypes.WinUserWinGroupSqlLogin;
                    }
                }
                // Example: UserType Certificate, LoginName empty and Certificate cert1 give
                // extType CERTIFICATE, so the script reads CREATE USER name FOR CERTIFICATE cert1,
                // with both names passed through MakeSqlBraket. Any UserTypes value not listed
                // throws ArgumentException.
                switch (ut)
                {
                    case UserTypes.WinUserWinGroupSqlLogin:
                        extName = this.LoginName;
                        errMsg = "Login";
                        extType = "LOGIN";
                        loginException = true;
                        break;

                    case UserTypes.Certificate:
                        extName = this.Certificate;
                        errMsg = "Certificate";
                        extType = "CERTIFICATE";
                        break;

                    case UserTypes.AsymmetricKey:
                        extName = this.AsymmetricKey;
                        errMsg = "AsymmetricKey";
                        extType = "ASYMMETRIC KEY";
                        break;
                    // extType carries its own leading space here because it is appended directly,
                    // while the other cases go through the " FOR {0} {1}" format.
                    case UserTypes.NoLogin:
                        extType = " WITHOUT LOGIN";
                        break;
                    default:
                        throw new ArgumentException(ExceptionTemplatesImpl.UnknownEnumeration("UserType"));
                }

                // A system object of type NoLogin gets no WITHOUT LOGIN clause, leaving a bare
                // CREATE USER.
                if (UserTypes.NoLogin == ut)
                {
                    // For SQL Server object specified
                    if (!this.IsSystemObject.GetValueOrDefault(false))
                    {
                        script.Append(extType);
                    }
                }
                else
                {
                    // An empty login name is tolerated: loginException lets the statement end as
                    // CREATE USER name with no FOR clause. An empty certificate or key name throws
                    // PropertyNotSetException naming the missing property.
                    if (!string.IsNullOrEmpty(extName))
                    {
                        script.AppendFormat(ci, " FOR {0} {1}", extType, SqlSmoObject.MakeSqlBraket(extName));
                    }
                    else if (!loginException)
                    {
                        throw new PropertyNotSetException(errMsg);
                    }
                }

                // The schema clause is skipped for Windows group logins when the major version is
                // below 11. A null LoginType makes the comparison false, so the clause is added.
                if (!string.IsNullOrEmpty(this.DefaultSchema))
                {
                    // WITH DEFAULT_SCHEMA is not supported for Windows Group logins when TargetServerVersion<=KATMAI
                    LoginTypes? loginType = LoginType;
                    if (!(loginType == LoginTypes.WindowsGroup && this.ServerVersion.Major < 11))
                    {
                        script.AppendFormat(CultureInfo.InvariantCulture, " WITH DEFAULT_SCHEMA = {0}", SqlSmoObject.MakeSqlBraket(this.DefaultSchema));
                    }
                }
            }

            return script.ToString();
        }
        
        /// <summary>
        /// Produces statements only for servers from major version 9, and only for the default
        /// schema. A non-empty schema that differs from the snapshot's, with null treated as empty,
        /// yields WITH DEFAULT_SCHEMA = schema. An empty schema yields DEFAULT_SCHEMA = NULL only
        /// for a Windows group login on major 11 or later whose snapshot had a schema. Example:
        /// snapshot dbo and current sales give one ALTER, while both dbo give an empty string.
        /// </summary>
        private string ScriptAlter(bool includeExists)
        {
            StringBuilder script = new StringBuilder();
            var ci = CultureInfo.InvariantCulture;

            if (this.ServerVersion.Major >= 9)
            {
                if (!string.IsNullOrEmpty(DefaultSchema))
                {
                    if (ObjectEx.NullToEmpty(DefaultSchema) != ObjectEx.NullToEmpty(Copy.DefaultSchema))
                    {
                        script.AppendFormat(ci, "ALTER USER {0} WITH DEFAULT_SCHEMA = {1}", SqlSmoObject.MakeSqlBraket(this.Name), SqlSmoObject.MakeSqlBraket(this.DefaultSchema));
                    }
                }
                else
                {
                    // WITH DEFAULT_SCHEMA = NULL is not supported for Windows Group logins when TargetServerVersion<=KATMAI
                    LoginTypes? loginType = LoginType;

                    if (loginType == LoginTypes.WindowsGroup && this.ServerVersion.Major >= 11)
                    {
                        loginType = LoginType;
                        string copyDefaultSchema = Copy.DefaultSchema;
                        if (!string.IsNullOrEmpty(copyDefaultSchema))
                        {
                            script.AppendFormat(ci, "ALTER USER {0} WITH DEFAULT_SCHEMA = NULL", SqlSmoObject.MakeSqlBraket(this.Name));
                        }
                    }
                }
                // The existence guard is requested only when a statement was built, so an
                // unchanged user still returns an empty string.
                if (script.Length > 0)
                {
                    IncludeExists(script, includeExists, false);
                }
            }

            return script.ToString();
        }

        /// <summary>
        /// Builds a query that selects 1 or 0 depending on the existence test; Exists reads that
        /// value through ExecuteScalar.
        /// </summary>
        private string ScriptExists()
        {
            StringBuilder script = new StringBuilder();
            IncludeExists(script, true, false);
            script.AppendLine("   SELECT 1");
            script.AppendLine("ELSE");
            script.AppendLine("   SELECT 0");
            return script.ToString();
        }

        /// <summary>
        /// Below major version 9 access is revoked with sp_revokedbaccess; from 9 the user is
        /// removed with DROP USER. The existence guard is requested without the negating flag.
        /// </summary>
        internal string ScriptDrop(bool includeExists)
        {
            StringBuilder script = new StringBuilder();
            IncludeExists(script, includeExists, false);
            if (ServerVersion.Major < 9)
            {
                script.AppendFormat(CultureInfo.InvariantCulture, "EXEC dbo.sp_revokedbaccess {0}", SqlSmoObject.MakeSqlBraket(this.Name));
            }
            else
            {
                script.AppendFormat(CultureInfo.InvariantCulture, "DROP USER {0}", SqlSmoObject.MakeSqlBraket(this.Name));
            }
            return script.ToString();
        }

        /// <summary>
        /// Name holds the old name only while the guard is built, so the existence test checks the
        /// user under its name before the rename. Name is then restored before the WITH NAME text
        /// is added. Because the Name setter also updates the IToPrincipal name, that value changes
        /// and returns too.
        /// </summary>
        private string ScriptRename(string name, string newName, bool includeExists)
        {
            StringBuilder script = new StringBuilder();
            string currentName = Name;
            Name = name;
            IncludeExists(script, includeExists, false);
            Name = currentName;
            script.AppendFormat(CultureInfo.InvariantCulture, "ALTER USER {0} WITH NAME = {1}",
                SqlSmoObject.MakeSqlBraket(name),
                SqlSmoObject.MakeSqlBraket(newName));
            return script.ToString();
        }

        /// <summary>
        /// Scripts the current DefaultSchema unconditionally, without comparing it to a snapshot
        /// and without a version check.
        /// </summary>
        private string ScriptChangeDefaultSchema(bool includeExists)
        {
            StringBuilder script = new StringBuilder();
            IncludeExists(script, includeExists, false);
            script.AppendFormat(CultureInfo.InvariantCulture, "ALTER USER {0} WITH DEFAULT_SCHEMA = {1}",
                SqlSmoObject.MakeSqlBraket(Name),
                SqlSmoObject.MakeSqlBraket(DefaultSchema));
            return script.ToString();
        }

        /// <summary>
        /// Fills the SP_ADDDBROLEMEMBER template with the role name first and the user name second,
        /// each passed through SqlString.
        /// </summary>
        private string ScriptAddToRole(string databaseRoleName, bool includeExists)
        {
            StringBuilder script = new StringBuilder();
            IncludeExists(script, includeExists, false);
            script.AppendFormat(CultureInfo.InvariantCulture, Scripts.SP_ADDDBROLEMEMBER,
                SqlSmoObject.SqlString(databaseRoleName),
                SqlSmoObject.SqlString(Name));
            return script.ToString();
        }

        /// <summary>
        /// Fills the SP_DROPDBROLEMEMBER template with the same argument order as ScriptAddToRole.
        /// </summary>
        private string ScriptDropFromRole(string databaseRoleName, bool includeExists)
        {
            StringBuilder script = new StringBuilder();
            IncludeExists(script, includeExists, false);
            script.AppendFormat(CultureInfo.InvariantCulture, Scripts.SP_DROPDBROLEMEMBER,
                SqlSmoObject.SqlString(databaseRoleName),
                SqlSmoObject.SqlString(Name));
            return script.ToString();
        }
        #region COMMANDS
        /// <summary>
        /// Fills items with every user of parent: AllObjects true with empty names selects all
        /// rows, system objects included. The command runs on the parent's connection inside a
        /// DatabaseContextChanger scope for the parent database, and that scope ends before the
        /// command is disposed.
        /// </summary>
        public static void GetUsers(Database parent, ICollection<User> items, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            CommandOptions commandOptions = new CommandOptions
            {
                ScriptType = ScriptTypes.User,
                ScriptLevel = scriptLevel,
                AllObjects = true,
                Name = string.Empty,
                Name2 = string.Empty,
                WithoutSystemObjects = false
            };
            using (DbCommand command = HelperCommand.CreateCommand(parent.Connection, commandOptions))
            {
                using (new DatabaseContextChanger(parent, parent.Name))
                {
                    User.ExecuteReader(command, items, parent);
                }
            }
        }

        public static void GetUsers(Database parent, ICollection<User> items)
        { GetUsers(parent, items, ScriptLevels.Standard); }

        /// <summary>
        /// Builds a user with the given name and loads it from the server through Load at the
        /// default script level.
        /// </summary>
        public static User GetUser(Database parent, string name)
        {
            User user = new User(parent, name);
            user.Load();
            return user;
        }

        public static User GetUser(Database parent, string name, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            User user = new User(parent, name);
            user.Load(scriptLevel);
            return user;
        }

        /// <summary>
        /// Looks a user up by its login name, passed as Name2 with AllObjects false. If the query
        /// fills no Id, no user is mapped and null is returned. On any exception, the partly built
        /// user is disposed and the exception is rethrown.
        /// </summary>
        public static User GetUserMapped(Database parent, string loginName, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            User user = null;
            try
            {
                user = new User(parent);
                CommandOptions commandOptions = new CommandOptions
                {
                    ScriptType = ScriptTypes.User,
                    ScriptLevel = scriptLevel,
                    AllObjects = false,
                    Name = string.Empty,
                    Name2 = loginName,
                    WithoutSystemObjects = false
                };
                using (DbCommand command = HelperCommand.CreateCommand(parent.Connection, commandOptions))
                {
                    using (new DatabaseContextChanger(parent, parent.Name))
                    {
                        user.ExecuteReader(command);
                    }
                }
                if (user.Id == null)
                {
                    return null;
                }
                return user;
            }
            catch
            {
                if (user != null)
                {
                    user.Dispose();
                    user = null;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns null for a null or empty login name and whenever GetUserMapped throws, since
        /// every exception is swallowed here; callers cannot tell a failure from an unmapped login.
        /// </summary>
        public static User TryGetUserMapped(Database parent, string loginName, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            try
            {
                if (!string.IsNullOrEmpty(loginName))
                {
                    return GetUserMapped(parent, loginName, scriptLevel);
                }
            }
            catch
            { }
            return null;
        }

        public static bool Exists(Database parent, string name)
        { return User.Exists(parent, name, null); }

        /// <summary>
        /// The temporary user is disposed when the using block ends, after the result has been
        /// computed.
        /// </summary>
        internal static bool Exists(Database parent, string name, DbTransaction transaction)
        {
            using (User user = new User(parent, name))
            {
                return user.Exists(transaction);
            }
        }

        public static User Create(Database parent, string name, UserTypes userType, string loginName, LoginTypes loginType, string defaultSchema, bool includeExists)
        { return Create(parent, name, userType, loginName, loginType, defaultSchema, null, null, includeExists); }

        /// <summary>
        /// Sets every property through the initializer and then runs Create with those values; null
        /// certificate or key names are fine for login-mapped and NoLogin users.
        /// </summary>
        internal static User Create(Database parent, string name, UserTypes userType, string loginName, LoginTypes loginType, string defaultSchema, string certificate, string asymmetricKey, bool includeExists)
        {
            User user = new User(parent, name)
            {
                UserType = userType,
                LoginName = loginName,
                LoginType = loginType,
                DefaultSchema = defaultSchema,
                Certificate = certificate,
                AsymmetricKey = asymmetricKey
            };

            user.Create(includeExists);
            return user;
        }

        public static User Create(Database parent, string name, UserTypes userType, string loginName, LoginTypes loginType, string certificate, string asymmetricKey, bool includeExists)
        { return Create(parent, name, userType, loginName, loginType, null, certificate, asymmetricKey, includeExists); }

        public static void Drop(Database parent, string name, bool includeExists)
        { Drop(parent, name, includeExists, null); }

        internal static void Drop(Database parent, string name, bool includeExists, DbTransaction transaction)
        {
            using (User user = new User(parent, name))
            {
                user.Drop(includeExists, transaction);
            }
        }

        public static void ChangeName(Database parent, string name, string newName, bool includeExists)
        { ChangeName(parent, name, newName, includeExists, null); }

        internal static void ChangeName(Database parent, string name, string newName, bool includeExists, DbTransaction transaction)
        {
            using (User user = new User(parent, name))
            {
                user.ChangeName(newName, includeExists, transaction);
            }
        }

        public static void ChangeDefaultSchema(Database parent, string name, string newDefaultSchema, bool includeExists)
        { ChangeDefaultSchema(parent, name, newDefaultSchema, includeExists, null); }

        internal static void ChangeDefaultSchema(Database parent, string name, string newDefaultSchema, bool includeExists, DbTransaction transaction)
        {
            // The new schema is set on the temporary user before the call because
            // ScriptChangeDefaultSchema reads DefaultSchema from the instance.
            using (User user = new User(parent, name) { DefaultSchema = newDefaultSchema })
            {
                user.ChangeDefaultSchema(includeExists, transaction);
            }
        }

        public static void AddToRole(Database parent, string name, string databaseRoleName, bool includeExists)
        { AddToRole(parent, name, databaseRoleName, includeExists, null); }

        internal static void AddToRole(Database parent, string name, string databaseRoleName, bool includeExists, DbTransaction transaction)
        {
            using (User user = new User(parent, name))
            {
                user.AddToRole(databaseRoleName, includeExists, transaction);
            }
        }

        public static void DropFromRole(Database parent, string name, string databaseRoleName, bool includeExists)
        { DropFromRole(parent, name, databaseRoleName, includeExists, null); }

        internal static void DropFromRole(Database parent, string name, string databaseRoleName, bool includeExists, DbTransaction transaction)
        {
            using (User user = new User(parent, name))
            {
                user.DropFromRole(databaseRoleName, includeExists, transaction);
            }
        }

        /// <summary>
        /// Argument order differs: DatabaseRole.IsMember takes the role name before the user name.
        /// </summary>
        public static bool IsMember(Database parent, string name, string databaseRoleName)
        {
            return DatabaseRole.IsMember(parent, databaseRoleName, name);
        }
        #endregion
        #region INTERNAL METHODS
        /// <summary>
        /// Loads this user's own row by Name with AllObjects false; the context changer switches to
        /// the owning database only while the reader runs.
        /// </summary>
        public void Load(ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            CommandOptions commandOptions = new CommandOptions
            {
                ScriptType = ScriptTypes.User,
                ScriptLevel = scriptLevel,
                AllObjects = false,
                Name = Name,
                Name2 = string.Empty,
                WithoutSystemObjects = false
            };
            using (DbCommand command = HelperCommand.CreateCommand(Connection, commandOptions))
            {
                using (new DatabaseContextChanger(this, this.Database.Name))
                {
                    ExecuteReader(command);
                }
            }
        }
        #endregion
        #region METHODS

        /// <summary>
        /// Clears the role list first, so repeated calls replace rather than append. effective
        /// picks GetDatabaseRolesUserEffective over GetDatabaseRolesUser, and both receive the
        /// owning database and the user's name.
        /// </summary>
        public void LoadRoles(bool effective)
        {
            _roles.Clear();
            if (effective)
            {
                DatabaseRole.GetDatabaseRolesUserEffective(this.Database, _roles, this.Name);
            }
            else
            {
                DatabaseRole.GetDatabaseRolesUser(this.Database, _roles, this.Name);
            }
        }

        /// <summary>
        /// Same as LoadRoles(bool), but forwards allRoles and always uses the Standard script
        /// level.
        /// </summary>
        internal void LoadRoles(bool effective, bool allRoles)
        {
            _roles.Clear();
            if (effective)
            {
                DatabaseRole.GetDatabaseRolesUserEffective(this.Database, _roles, this.Name, allRoles, ScriptLevels.Standard);
            }
            else
            {
                DatabaseRole.GetDatabaseRolesUser(this.Database, _roles, this.Name, allRoles, ScriptLevels.Standard);
            }
        }

        /// <summary>
        /// Clears first, then fills the list with this user passed as the owner.
        /// </summary>
        public void LoadSecurables()
        {
            _securables.Clear();
            Securable.GetSecurables(this, _securables);
        }

        /// <summary>
        /// Disposes any earlier snapshot before replacing it, so only one copy is held at a time.
        /// Call this after loading properties and roles and before editing them, because Alter
        /// compares against it.
        /// </summary>
        internal void CreateCopy()
        {
            if (_userCopy != null)
            {
                _userCopy.Dispose();
                _userCopy = null;
            }
            _userCopy = ObjectEx.DeepCopy<User>(this);
        }

        public bool Exists()
        { return Exists(null); }

        /// <summary>
        /// Convert.ToInt32 turns a null scalar into 0, so a null result reads as not existing; only
        /// exactly 1 counts as existing.
        /// </summary>
        internal bool Exists(DbTransaction transaction)
        {
            string script = ScriptExists();
            object found = null;
            using (new DatabaseContextChanger(this, this.Database.Name))
            {
                found = ExecuteScalar(script, transaction);
            }
            return (Convert.ToInt32(found) == 1);
        }

        /// <summary>
        /// Create scripts never read Copy, so no snapshot is needed; the whole organizer runs
        /// inside the owning database's context.
        /// </summary>
        public void Create(bool includeExists)
        {
            ScriptsOrganizer so = GetScripts(false, includeExists, ScriptFormatOptions.None);
            using (new DatabaseContextChanger(this, this.Database.Name))
            {
                ExecuteScripts(so);
            }
        }

        /// <summary>
        /// Requires CreateCopy first: GetScripts with alter true reads Copy for the name, default
        /// schema and roles.
        /// </summary>
        public void Alter(bool includeExists)
        {
            ScriptsOrganizer so = GetScripts(true, includeExists, ScriptFormatOptions.None);
            using (new DatabaseContextChanger(this, this.Database.Name))
            {
                ExecuteScripts(so);
            }
        }

        public void Drop(bool includeExists)
        { Drop(includeExists, null); }

        /// <summary>
        /// Runs the drop statement in the owning database's context, inside the given transaction
        /// when one is passed.
        /// </summary>
        internal void Drop(bool includeExists, DbTransaction transaction)
        {
            string script = ScriptDrop(includeExists);
            using (new DatabaseContextChanger(this, this.Database.Name))
            {
                ExecuteNonQuery(script, transaction);
            }
        }

        public void ChangeName(string newName, bool includeExists)
        { ChangeName(newName, includeExists, null); }

        /// <summary>
        /// Renames the server object only; this instance keeps its old Name, so callers that keep
        /// the object must update Name themselves.
        /// </summary>
        internal void ChangeName(string newName, bool includeExists, DbTransaction transaction)
        {
            string script = ScriptRename(this.Name, newName, includeExists);
            using (new DatabaseContextChanger(this, this.Database.Name))
            {
                ExecuteNonQuery(script, transaction);
            }
        }

        public void ChangeDefaultSchema(bool includeExists)
        { ChangeDefaultSchema(includeExists, null); }

        /// <summary>
        /// Uses the DefaultSchema currently set on the instance, even when it equals the server's
        /// value.
        /// </summary>
        internal void ChangeDefaultSchema(bool includeExists, DbTransaction transaction)
        {
            string script = ScriptChangeDefaultSchema(includeExists);
            using (new DatabaseContextChanger(this, this.Database.Name))
            {
                ExecuteNonQuery(script, transaction);
            }
        }

        public void AddToRole(string databaseRoleName, bool includeExists)
        { AddToRole(databaseRoleName, includeExists, null); }

        /// <summary>
        /// Runs a single membership statement directly, without the role comparison that Alter
        /// performs.
        /// </summary>
        internal void AddToRole(string databaseRoleName, bool includeExists, DbTransaction transaction)
        {
            string script = ScriptAddToRole(databaseRoleName, includeExists);
            using (new DatabaseContextChanger(this, this.Database.Name))
            {
                ExecuteNonQuery(script, transaction);
            }
        }

        public void DropFromRole(string databaseRoleName, bool includeExists)
        { DropFromRole(databaseRoleName, includeExists, null); }

        internal void DropFromRole(string databaseRoleName, bool includeExists, DbTransaction transaction)
        {
            string script = ScriptDropFromRole(databaseRoleName, includeExists);
            using (new DatabaseContextChanger(this, this.Database.Name))
            {
                ExecuteNonQuery(script, transaction);
            }
        }

        /// <summary>
        /// Delegates to the static IsMember with this user's database and name, which asks
        /// DatabaseRole.
        /// </summary>
        public bool IsMember(string databaseRoleName)
        {
            return IsMember(this.Database, this.Name, databaseRoleName);
        }
        #endregion
    }
}
