/*
 * Represents one server-level credential. Fill maps a reader row onto its properties. The private
 * Script methods build CREATE, ALTER, DROP and existence T-SQL, which Create, Alter, Drop and
 * Exists then run through the base class. Logins mapped to the credential are read into a bindable
 * list, and a drop can first script their detachment from the credential. A deep copy can be kept
 * alongside the object. Static helpers list all credentials of a server or make short-lived
 * instances to load, test or drop one by name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using GarteRen.WF.Controls.Collections.Generic;

namespace GarteRen.WF.Controls.SMO
{
    [Serializable()]
    internal sealed class Credential : Base.CommandBase
    {
        /// <summary>
        /// Leaves Name null. Scripting, Load and LoadLogins all use Name, so it must be set before
        /// them.
        /// </summary>
        internal Credential(Server server)
            : this(server, null)
        { }

        /// <summary>
        /// Uses the server's connection as the base command connection and keeps the server for
        /// version checks and login loading.
        /// </summary>
        public Credential(Server server, string name)
            : base(server.Connection)
        {
            Server = server;
            Name = name;
        }

        /// <summary>
        /// Disposes each loaded login and the held copy before the base cleanup runs, then releases
        /// the server. Logins becomes null here, so LoadLogins on a cleaned object fails when it
        /// clears the list.
        /// </summary>
        protected override void  Cleaner()
        {
            if (Logins != null)
            {
                foreach (Login login in Logins)
                    login.Dispose();

                Logins.Clear();
                Logins = null;
            }

            if (_credentialCopy != null)
            {
                _credentialCopy.Dispose();
                _credentialCopy = null;
            }

            base.Cleaner();

            Server = null;
        }


        public Server Server
        {
            get
            {
                return _server;
            }
            private set
            {
                _server = value;
            }
        }

        /// <summary>
        /// Matches each column name case-insensitively against the cases below. An unhandled column
        /// throws MissingFieldException, so the query may return only these columns. DBNull becomes
        /// null for the reference and nullable properties.
        /// </summary>
        internal override void Fill(System.Data.Common.DbDataReader dr)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                switch (dr.GetName(i).ToLowerInvariant())
                {
                    case "credential_id":
                        Id = dr.IsDBNull(i) ? null : (Nullable<Int32>)dr.GetInt32(i);
                        break;
                    case "name":
                        Name = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "credential_identity":
                        Identity = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "create_date":
                        CreateDate = dr.IsDBNull(i) ? null : (Nullable<DateTime>)dr.GetDateTime(i);
                        break;
                    case "modify_date":
                        DateLastModified = dr.IsDBNull(i) ? null : (Nullable<DateTime>)dr.GetDateTime(i);
                        break;
                    case "target_type":
                        TargetType = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "target_id":
                        TargetId = dr.IsDBNull(i) ? null : (Nullable<Int32>)dr.GetInt32(i);
                        break;
                    case "provider_name":
                        ProviderName = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "map_type":
                        // DBNull maps to enum value 0. Otherwise the column is read as a single
                        // byte and cast to CredentialMapType.
                        MapType = (CredentialMapType)(dr.IsDBNull(i) ? 0 : dr.GetByte(i));
                        break;

                    default:
                        throw new System.MissingFieldException(GetType().FullName, dr.GetName(i));
                }
            }
        }

        /// <summary>
        /// Builds the script that removes a credential mapping from a login. Major version 9
        /// selects the V9 resource template, and any other major version selects the V10 one. Slot
        /// 0 is the login name, and slot 1 is 1 when credentialName is null or empty, else 0. Slot
        /// 2 is the credential name as a SQL string literal, so "" produces flag 1.
        /// </summary>
        internal static string ScriptAlterLoginDropCredentials(string loginName, string credentialName, Version serverVersion)
        {
            string sql = "";

            int major = serverVersion.Major;
            if (major == 9)
                sql = Properties.Resources.MSSQL_AlterLoginDropCredentialsV9;
            else
                sql = Properties.Resources.MSSQL_AlterLoginDropCredentialsV10;

            return String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 sql,
                                 Utils.SqlSmoObject.SqlString(loginName),
                                 String.IsNullOrEmpty(credentialName) ? 1 : 0,
                                 Utils.SqlSmoObject.MakeSqlString(credentialName));
        }

        protected override string IncludeExists(bool addNot)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 Utils.Scripts.INCLUDE_EXISTS_CREDENTIAL_NAME,
                                 addNot ? "NOT" : "",
                                 Utils.SqlSmoObject.MakeSqlString(Name));
        }

        /// <summary>
        /// Script T-SQL command to create or alter a credential on a server.
        /// </summary>
        /// 
        /// <returns>Script T-SQL command as a string.</returns>
        private string ScriptCreateAlter(bool includeExists, bool alter, string secret)
        {
            // Clauses after the identity are appended first. The CREATE or ALTER head is inserted
            // at position 0 afterwards, so the final order is head, then SECRET, then provider.
            StringBuilder query = new StringBuilder();

            // Identity is required for both CREATE and ALTER. Create and Alter set it from their
            // argument before scripting.
            if (String.IsNullOrEmpty(Identity))
                throw new Exceptions.PropertyNotSetException("Identity");

            // A null secret omits the SECRET clause entirely. An empty string still emits it with
            // an empty literal.
            if (secret != null)
                query.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                                    ", SECRET = {0}",
                                    Utils.SqlSmoObject.MakeSqlString(secret));

            // The provider clause is added only when creating, on a server of major version 10 or
            // later, and with MappedClassType set to CryptographicProvider. In that case
            // ProviderName must be non-empty.
            if (!alter && ServerVersion.Major >= 10 && MappedClassType == MappedClassType.CryptographicProvider)
            {
                if (String.IsNullOrEmpty(ProviderName))
                    throw new Exceptions.PropertyNotSetException("ProviderName");

                query.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                                    " FOR CRYPTOGRAPHIC PROVIDER = {0}",
                                    Utils.SqlSmoObject.MakeSqlBraket(ProviderName));
            }

            if (alter)
            {
                // Example: Name "c1" and Identity "u" with secret "s" yield an ALTER CREDENTIAL
                // for c1 with IDENTITY u followed by ", SECRET = " and the quoted secret.
                query.Insert(0, String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                              "ALTER CREDENTIAL {0} WITH IDENTITY = {1}",
                                              Utils.SqlSmoObject.MakeSqlBraket(Name),
                                              Utils.SqlSmoObject.MakeSqlString(Identity)));

                // The existence wrapper is added after the head is in place. ALTER uses the
                // two-argument overload, while CREATE passes an extra true, so the two wrap the
                // statement differently.
                IncludeExists(query, includeExists);
            }
            else
            {
                query.Insert(0, String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                              "CREATE CREDENTIAL {0} WITH IDENTITY = {1}",
                                              Utils.SqlSmoObject.MakeSqlBraket(Name),
                                              Utils.SqlSmoObject.MakeSqlString(Identity)));

                IncludeExists(query, includeExists, true);
            }

            return query.ToString();
        }

        /// <summary>
        /// Script T-SQL command that returns 1 if the object exists, otherwise 0.
        /// </summary>
        /// 
        /// <returns>Script T-SQL command as a string.</returns>
        private string ScriptExists()
        {
            StringBuilder query = new StringBuilder();

            // The SELECT lines that follow become the then and else branches of the condition the
            // base overload writes, giving one scalar of 1 or 0.
            IncludeExists(query, true);
            query.AppendLine("   SELECT 1");
            query.AppendLine("ELSE");
            query.AppendLine("   SELECT 0");

            return query.ToString();
        }

        /// <summary>
        /// Script T-SQL command to drop credential from a server.
        /// </summary>
        /// 
        /// <returns>Script T-SQL command as a string.</returns>
        private string[] ScriptDrop(bool beforeUnpinFromLogins, bool includeExists, System.Data.Common.DbTransaction transaction)
        {
            // Each array element is a separate script. Any per-login ALTER scripts come first and
            // the DROP comes last, so mappings are removed before the credential is dropped.
            List<string> queries = new List<string>();
            StringBuilder query = new StringBuilder();

            if (beforeUnpinFromLogins)
            {
                // A separate instance with the same server and name loads the logins, so this
                // object's own Logins list is left untouched. Disposing it also disposes those
                // logins, after their names have been read.
                using (Credential credential = new Credential(Server, Name))
                {
                    // Uses the caller's transaction so the login lookup sees the same
                    // transactional state as the drop.
                    credential.LoadLogins(transaction);

                    foreach (Login login in credential.Logins)
                        queries.Add(ScriptAlterLoginDropCredentials(login.Name, credential.Name, ServerVersion));
                }
            }

            IncludeExists(query, includeExists);
            query.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
                               "DROP CREDENTIAL {0}",
                               Utils.SqlSmoObject.MakeSqlBraket(Name));

            queries.Add(query.ToString());

            return queries.ToArray();
        }

        /// <summary>
        /// Lists all credentials of the server into items. No database context switch is needed
        /// because credentials are server-scoped.
        /// </summary>
        public static void GetCredentials(Server parent, ICollection<Credential> items, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            Utils.CommandOptions options = new Utils.CommandOptions()
            {
                ScriptType = ScriptTypes.Credential,
                ScriptLevel = scriptLevel,
                AllObjects = true,
                Name = "",
                Name2 = "",
                WithoutSystemObjects = false
            };

            using (System.Data.Common.DbCommand cmd = Utils.HelperCommand.CreateCommand(parent.Connection, options))
                ExecuteReader(cmd, items, parent);
        }

        /// <summary>
        /// Returns an undisposed instance that the caller owns. If nothing matches, only Name is
        /// set.
        /// </summary>
        public static Credential GetCredential(Server parent, string name)
        {
            Credential credential = new Credential(parent, name);

            credential.Load();

            return credential;
        }

        public static bool Exists(Server parent, string name)
        {
            return Exists(parent, name, null);
        }

        internal static bool Exists(Server parent, string name, System.Data.Common.DbTransaction transaction)
        {
            using (Credential credential = new Credential(parent, name))
                return credential.Exists(transaction);
        }

        public static void Drop(Server parent, string name, bool includeExists)
        {
            Drop(parent, name, false, includeExists);
        }

        /// <summary>
        /// The short-lived instance is disposed right after the drop scripts run.
        /// </summary>
        public static void Drop(Server parent, string name, bool beforeUnpinFromLogins, bool includeExists)
        {
            using (Credential credential = new Credential(parent, name))
                credential.Drop(beforeUnpinFromLogins, includeExists);
        }

        #region Public methods
        /// <summary>
        /// Loads the data of the credential.
        /// </summary>
        public void Load()
        {
            // Loads a single credential by the current Name, so Name must be set beforehand.
            Utils.CommandOptions options = new Utils.CommandOptions()
            {
                ScriptType = ScriptTypes.Credential,
                ScriptLevel = ScriptLevels.Standard,
                AllObjects = false,
                Name = Name,
                Name2 = "",
                WithoutSystemObjects = false
            };

            using (System.Data.Common.DbCommand cmd = Utils.HelperCommand.CreateCommand(Connection, options))
                ExecuteReader(cmd);
        }

        /// <summary>
        /// Loads the logins mapped to the credential.
        /// </summary>
        public void LoadLogins()
        {
            LoadLogins(null);
        }

        /// <summary>
        /// Clearing first means repeated calls replace the list instead of appending duplicates.
        /// Logins are read through the server's connection, at minimum script level, filtered by
        /// this credential's Name.
        /// </summary>
        internal void LoadLogins(System.Data.Common.DbTransaction transaction)
        {
            _logins.Clear();

            Utils.CommandOptions options = new Utils.CommandOptions()
            {
                ScriptType = ScriptTypes.CredentialLogin,
                ScriptLevel = ScriptLevels.Minimum,
                AllObjects = false,
                Name = Name,
                Name2 = "",
                WithoutSystemObjects = false
            };

            using (System.Data.Common.DbCommand cmd = Utils.HelperCommand.CreateCommand(Server.Connection, options))
            {
                // Attaches the optional transaction so the read takes part in it. A null value
                // leaves the command without one.
                cmd.Transaction = transaction;

                ExecuteReader(cmd, _logins, Server);
            }
        }

        /// <summary>
        /// Creates a copy of this object
        /// </summary>
        internal void CreateCopy()
        {
            // Disposes any previous copy before replacing it, so only one copy is held at a time.
            if (_credentialCopy != null)
            {
                _credentialCopy.Dispose();
                _credentialCopy = null;
            }

            // The copy field is marked NonSerialized, so serialization of this object leaves it
            // out.
            _credentialCopy = ObjectEx.DeepCopy(this);
        }

        /// <summary>
        /// Wraps the single CREATE or ALTER script, formatted with the given options, into one
        /// SqlScripts group inside a new organizer. An empty script leaves the organizer empty.
        /// </summary>
        internal Utils.ScriptsOrganizer GetScripts(bool alter, bool includeExists, string secret, ScriptFormatOptions scriptFormatOptions)
        {
            Utils.ScriptsOrganizer scripts = new Utils.ScriptsOrganizer();

            SqlScripts sql = new SqlScripts(true);

            string script = ScriptCreateAlter(includeExists, alter, secret);

            if (!String.IsNullOrEmpty(script))
            {
                script = FormatScript(script, scriptFormatOptions);

                sql.Add(script);
                scripts.Add(sql);
            }

            return scripts;
        }

        /// <summary>
        /// Checks whether the credential exists.
        /// </summary>
        /// 
        /// <returns>Returns true if the object already exists on the server.</returns>
        public bool Exists()
        {
            return Exists(null);
        }

        internal bool Exists(System.Data.Common.DbTransaction transaction)
        {
            // Script T-SQL command to check the existence of the credential
            string query = ScriptExists();

            // Runs the check on this object's connection. A null scalar converts to 0 and reads as
            // not existing, and only an exact 1 means the credential exists.
            return Convert.ToInt32(ExecuteScalar(Connection, query, transaction)) == 1;
        }

        public void Create(string identity, bool includeExists)
        {
            Create(identity, null, includeExists);
        }

        /// <summary>
        /// Creates a new credential object on the server.
        /// </summary>
        public void Create(string identity, string secret, bool includeExists)
        {
            // A null identity and an empty identity are rejected with different exception types.
            if (identity == null)
                throw new System.ArgumentNullException("identity");
            else if (identity.Length == 0)
                throw new ArgumentEmptyException(Utils.ExceptionTemplatesImpl.EmptyInputParam("identity", "string"));

            // Stored before scripting because ScriptCreateAlter reads Identity. The value stays
            // set even if the scripts later fail.
            Identity = identity;

            Utils.ScriptsOrganizer scripts = GetScripts(false, includeExists, secret, ScriptFormatOptions.None);

            ExecuteScripts(scripts);
        }

        public void Alter(string identity, bool includeExists)
        {
            Alter(identity, null, includeExists);
        }

        /// <summary>
        /// Same validation as Create, but scripts an ALTER, which never adds the cryptographic
        /// provider clause.
        /// </summary>
        public void Alter(string identity, string secret, bool includeExists)
        {
            if (identity == null)
                throw new System.ArgumentNullException("identity");
            else if (identity.Length == 0)
                throw new ArgumentEmptyException(Utils.ExceptionTemplatesImpl.EmptyInputParam("identity", "string"));

            Identity = identity;

            Utils.ScriptsOrganizer scripts = GetScripts(true, includeExists, secret, ScriptFormatOptions.None);

            ExecuteScripts(scripts);
        }

        /// <summary>
        /// Drops an existing credential object on the server.
        /// </summary>
        public void Drop(bool includeExists)
        {
            Drop(false, includeExists);
        }

        /// <summary>
        /// Drops an existing credential object on the server.
        /// </summary>
        public void Drop(bool beforeUnpinFromLogins, bool includeExists)
        {
            // No transaction is passed, so the login lookup for unpinning runs outside any
            // transaction.
            string[] scripts = ScriptDrop(beforeUnpinFromLogins, includeExists, null);

            ExecuteScripts(scripts, true);
        }
        #endregion

        #region Internal properties
        /// <summary>
        /// Returns the last copy made by CreateCopy, or null if none exists or Cleaner has run.
        /// </summary>
        internal Credential Copy
        {
            get
            {
                return _credentialCopy;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Filled only by LoadLogins. It is empty until then and null after Cleaner.
        /// </summary>
        public SortableBindingList<Login> Logins
        {
            get
            {
                return _logins;
            }
            private set
            {
                _logins = value;
            }
        }

        public Nullable<Int32> Id
        {
            get
            {
                return _id;
            }
            private set
            {
                // The comparison uses lifted nullable equality, so null and a value count as
                // different and the field is updated.
                if (_id != value)
                {
                    _id = value;
                }
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            internal set
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// Example: Name "c1" and ProviderName "p" give "c1 (p)". If either is null or empty, Name
        /// alone is returned, including null.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (!String.IsNullOrEmpty(Name) && !String.IsNullOrEmpty(ProviderName))
                    return String.Format("{0} ({1})", Name, ProviderName);
                else
                    return Name;
            }
        }

        public string Identity
        {
            get
            {
                return _identity;
            }
            set
            {
                if (_identity != value)
                {
                    _identity = value;
                }
            }
        }

        public Nullable<DateTime> CreateDate
        {
            get
            {
                return _createDate;
            }
            private set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                }
            }
        }

        public Nullable<DateTime> DateLastModified
        {
            get
            {
                return _dateLastModified;
            }
            private set
            {
                if (_dateLastModified != value)
                {
                    _dateLastModified = value;
                }
            }
        }

        public string TargetType
        {
            get
            {
                return _targetType;
            }
            private set
            {
                if (_targetType != value)
                {
                    _targetType = value;
                }
            }
        }

        public Nullable<Int32> TargetId
        {
            get
            {
                return _targetId;
            }
            private set
            {
                if (_targetId != value)
                {
                    _targetId = value;
                }
            }
        }

        /// <summary>
        /// Read by ScriptCreateAlter to decide whether the cryptographic provider clause is
        /// scripted. Fill never sets it.
        /// </summary>
        public MappedClassType MappedClassType
        {
            get
            {
                return _mappedClassType;
            }
            set
            {
                if (_mappedClassType != value)
                {
                    _mappedClassType = value;
                }
            }
        }

        public string ProviderName
        {
            get
            {
                return _providerName;
            }
            set
            {
                if (_providerName != value)
                {
                    _providerName = value;
                }
            }
        }

        /// <summary>
        /// Set only from the "map_type" column. It stays at enum value 0 when that column is DBNull
        /// or has not been loaded.
        /// </summary>
        public CredentialMapType MapType
        {
            get
            {
                return _mapType;
            }
            private set
            {
                if (_mapType != value)
                {
                    _mapType = value;
                }
            }
        }
        #endregion

        #region Attributes
        private                 Server      _server;

        /// <summary>
        /// Created with the object and reused by LoadLogins, which clears it instead of replacing
        /// it.
        /// </summary>
        private                 SortableBindingList<Login> _logins                 = new SortableBindingList<Login>();

        private                 Nullable<Int32>      _id;
        private                 string      _name;
        private                 string      _identity;
        private                 Nullable<DateTime>   _createDate;
        private                 Nullable<DateTime>   _dateLastModified;
        private                 string      _targetType;
        private                 Nullable<Int32> _targetId;
        private                 CredentialMapType _mapType;
        private MappedClassType _mappedClassType;
        private string _providerName;

        /// <summary>
        /// Holds the object produced by ObjectEx.DeepCopy. This object owns it and disposes it on
        /// replacement or cleanup.
        /// </summary>
        [NonSerialized]
        private Credential _credentialCopy;
        #endregion
    }
}
