/*
 * Represents one certificate in a database. Its data is filled column by column from a reader that
 * the base command class runs. It builds existence-check T-SQL around a base-class template. Every
 * query is executed while a DatabaseContextChanger for the owning database's name is alive. Static
 * helpers either list all certificates of a database into a caller's collection, or create a
 * temporary instance to load or test one certificate by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;

namespace GarteRen.WF.Controls.SMO
{
    [Serializable()]
    internal sealed class Certificate : Base.CommandBase
    {
        /// <summary>
        /// Leaves Name null, so Load and the existence check have no name to look for until the
        /// Name setter is called.
        /// </summary>
        internal Certificate(Database database)
            : this(database, null)
        { }

        /// <summary>
        /// Reuses the parent database's connection for every command. Keeps the database itself
        /// because Load and Exists need its Name to switch context.
        /// </summary>
        public Certificate(Database database, string name)
            : base(database.Connection)
        {
            Database = database;
            Name = name;
        }

        /// <summary>
        /// Calls the base cleanup first, then drops the database reference. After cleaning, Load
        /// and Exists fail with a NullReferenceException when they read Database.Name.
        /// </summary>
        protected override void  Cleaner()
        {
            base.Cleaner();

            Database = null;
        }

        public Database Database
        {
            get
            {
                return _database;
            }
            private set
            {
                _database = value;
            }
        }

        /// <summary>
        /// Walks every column of the current row and matches its name case-insensitively, so a
        /// column called "Name" lands in the "name" case. Any column without a case throws
        /// MissingFieldException, so the query must return only the columns listed here. A DBNull
        /// value becomes null in the matching property.
        /// </summary>
        internal override void Fill(System.Data.Common.DbDataReader dr)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                switch (dr.GetName(i).ToLowerInvariant())
                {
                    case "name":
                        Name = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "id":
                        Id = dr.IsDBNull(i) ? null : (Nullable<Int32>)dr.GetInt32(i);
                        break;
                    case "principalid":
                        PrincipalId = dr.IsDBNull(i) ? null : (Nullable<Int32>)dr.GetInt32(i);
                        break;
                    case "privatekeyencryptiontype":
                        PrivateKeyEncryptionType = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "privatekeyencryptiontypedescription":
                        PrivateKeyEncryptionTypeDescription = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "activeforservicebrokerdialog":
                        ActiveForServiceBrokerDialog = dr.IsDBNull(i) ? null : (Nullable<Boolean>)dr.GetBoolean(i);
                        break;
                    case "issuer":
                        Issuer = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "serial":
                        Serial = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "sid":
                        // The binary value is copied into a new array of nullable bytes element by
                        // element, so a 3-byte value yields a 3-element array with no null
                        // entries.
                        Sid = dr.IsDBNull(i) ? null : Array.ConvertAll((byte[])dr.GetValue(i), (Converter<Byte, Nullable<Byte>>)(value => new Nullable<Byte>(value)));
                        break;
                    case "sidstring":
                        SidString = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "subject":
                        Subject = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "expirationdate":
                        ExpirationDate = dr.IsDBNull(i) ? null : (Nullable<DateTime>)dr.GetDateTime(i);
                        break;
                    case "startdate":
                        StartDate = dr.IsDBNull(i) ? null : (Nullable<DateTime>)dr.GetDateTime(i);
                        break;
                    case "thumbprint":
                        // Converted the same way as sid: the byte array becomes a nullable-byte
                        // array of the same length.
                        Thumbprint = dr.IsDBNull(i) ? null : Array.ConvertAll((byte[])dr.GetValue(i), (Converter<Byte, Nullable<Byte>>)(value => new Nullable<Byte>(value)));
                        break;
                    case "attestedby":
                        AttestedBy = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "lastbackupdate":
                        LastBackupDate = dr.IsDBNull(i) ? null : (Nullable<DateTime>)dr.GetDateTime(i);
                        break;

                    default:
                        // The thrown exception names this type and the unmatched column, which
                        // shows which column the query adds beyond what this switch handles.
                        throw new System.MissingFieldException(GetType().FullName, dr.GetName(i));
                }
            }
        }

        /// <summary>
        /// Fills the shared existence template. Slot 0 gets "NOT" when addNot is true and an empty
        /// string otherwise. Slot 1 gets the Name as a SQL string literal. A null Name is passed on
        /// to MakeSqlString as it is.
        /// </summary>
        protected override string IncludeExists(bool addNot)
        {
            return String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                 Utils.Scripts.INCLUDE_EXISTS_CERTIFICATE_NAME,
                                 addNot ? "NOT" : "",
                                 Utils.SqlSmoObject.MakeSqlString(Name));
        }

        /// <summary>
        /// Script T-SQL command that returns 1 if the object exists, otherwise 0.
        /// </summary>
        /// 
        /// <returns>Script T-SQL command as a string.</returns>
        private string ScriptExists()
        {
            StringBuilder query = new StringBuilder();

            // The base overload writes the existence condition into the builder first. The lines
            // appended after it become its then and else branches, so the script returns a single
            // 1 or 0.
            IncludeExists(query, true);
            query.AppendLine("   SELECT 1");
            query.AppendLine("ELSE");
            query.AppendLine("   SELECT 0");

            return query.ToString();
        }

        /// <summary>
        /// Lists every certificate of the parent database in one query and adds each row to items
        /// through the base reader helper. withoutSystemCertificates is passed on as the option
        /// that filters system objects. Name and Name2 are empty because AllObjects selects
        /// everything.
        /// </summary>
        public static void GetCertificates(Database parent, ICollection<Certificate> items, bool withoutSystemCertificates, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            Utils.CommandOptions options = new Utils.CommandOptions()
            {
                ScriptType = ScriptTypes.Certificate,
                ScriptLevel = scriptLevel,
                AllObjects = true,
                Name = "",
                Name2 = "",
                WithoutSystemObjects = withoutSystemCertificates
            };

            // The command is created before the context changer and disposed after it, so the
            // database context is only switched while the reader runs.
            using (System.Data.Common.DbCommand cmd = Utils.HelperCommand.CreateCommand(parent.Connection, options))
            using (Utils.DatabaseContextChanger contextChanger = new Utils.DatabaseContextChanger(parent, parent.Name))
                ExecuteReader(cmd, items, parent);
        }

        /// <summary>
        /// The returned instance is not disposed here, so the caller owns it. If no row matches,
        /// Fill never runs and only Name is set.
        /// </summary>
        public static Certificate GetCertificate(Database parent, string name)
        {
            Certificate certificate = new Certificate(parent, name);

            certificate.Load();

            return certificate;
        }

        public static bool Exists(Database parent, string name)
        {
            return Exists(parent, name, null);
        }

        /// <summary>
        /// The temporary instance exists only to build and run the check and is disposed as soon as
        /// the result is returned.
        /// </summary>
        internal static bool Exists(Database parent, string name, System.Data.Common.DbTransaction transaction)
        {
            using (Certificate certificate = new Certificate(parent, name))
                return certificate.Exists(transaction);
        }

        /// <summary>
        /// Loads the data of the certificate.
        /// </summary>
        public void Load()
        {
            // Asks for one certificate by its current Name. AllObjects is false, so Name must
            // already be set, for example through the two-argument constructor.
            Utils.CommandOptions options = new Utils.CommandOptions()
            {
                ScriptType = ScriptTypes.Certificate,
                ScriptLevel = ScriptLevels.Standard,
                AllObjects = false,
                Name = Name,
                Name2 = "",
                WithoutSystemObjects = false
            };

            using (System.Data.Common.DbCommand cmd = Utils.HelperCommand.CreateCommand(Connection, options))
            using (Utils.DatabaseContextChanger contextChanger = new Utils.DatabaseContextChanger(this, Database.Name))
                ExecuteReader(cmd);
        }

        #region Public methods
        /// <summary>
        /// Checks whether the certificate exists.
        /// </summary>
        /// 
        /// <returns>Returns true if the object already exists in the database.</returns>
        public bool Exists()
        {
            return Exists(null);
        }

        /// <summary>
        /// A null transaction runs the check outside any transaction. A non-null transaction lets
        /// the check take part in the caller's transaction.
        /// </summary>
        internal bool Exists(System.Data.Common.DbTransaction transaction)
        {
            // Script T-SQL command to check the existence of the certificate
            string query = ScriptExists();
            object result = null;

            using (Utils.DatabaseContextChanger contextChanger = new Utils.DatabaseContextChanger(this, Database.Name))
                result = ExecuteScalar(query, transaction);

            // Convert.ToInt32 turns a null scalar into 0, so a missing result reads as "does not
            // exist". Only an exact 1 counts as existing.
            return System.Convert.ToInt32(result) == 1;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Publicly settable because both the existence template and Load look the certificate up
        /// by this value. Changing it re-targets later calls.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Set only from the "id" column in Fill. Null until a load finds a row.
        /// </summary>
        public Nullable<Int32> Id
        {
            get
            {
                return _id;
            }
            private set
            {
                _id = value;
            }
        }

        public Nullable<Int32> PrincipalId
        {
            get
            {
                return _principalId;
            }
            set
            {
                _principalId = value;
            }
        }

        public string PrivateKeyEncryptionType
        {
            get
            {
                return _privateKeyEncryptionType;
            }
            private set
            {
                _privateKeyEncryptionType = value;
            }
        }

        public string PrivateKeyEncryptionTypeDescription
        {
            get
            {
                return _privateKeyEncryptionTypeDescription;
            }
            private set
            {
                _privateKeyEncryptionTypeDescription = value;
            }
        }

        public Nullable<Boolean> ActiveForServiceBrokerDialog
        {
            get
            {
                return _activeForServiceBrokerDialog;
            }
            set
            {
                _activeForServiceBrokerDialog = value;
            }
        }

        public string Issuer
        {
            get
            {
                return _issuer;
            }
            private set
            {
                _issuer = value;
            }
        }

        public string Serial
        {
            get
            {
                return _serial;
            }
            private set
            {
                _serial = value;
            }
        }

        /// <summary>
        /// Holds the binary sid as nullable bytes. The array is null when the column was DBNull or
        /// has not been loaded.
        /// </summary>
        public Nullable<Byte>[] Sid
        {
            get
            {
                return _sid;
            }
            private set
            {
                _sid = value;
            }
        }

        public string SidString
        {
            get
            {
                return _sidString;
            }
            private set
            {
                _sidString = value;
            }
        }

        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
            }
        }

        public Nullable<DateTime> ExpirationDate
        {
            get
            {
                return _expirationDate;
            }
            set
            {
                _expirationDate = value;
            }
        }

        public Nullable<DateTime> StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
            }
        }

        /// <summary>
        /// Same nullable-byte layout as Sid, filled from the "thumbprint" column.
        /// </summary>
        public Nullable<Byte>[] Thumbprint
        {
            get
            {
                return _thumbprint;
            }
            private set
            {
                _thumbprint = value;
            }
        }

        public string AttestedBy
        {
            get
            {
                return _attestedBy;
            }
            private set
            {
                _attestedBy = value;
            }
        }

        public Nullable<DateTime> LastBackupDate
        {
            get
            {
                return _lastBackupDate;
            }
            private set
            {
                _lastBackupDate = value;
            }
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Owning database, shared with no other field. It is cleared by Cleaner, after which
        /// database-context switching is no longer possible.
        /// </summary>
        private Database _database;
        private string   _name;
        private Nullable<Int32> _id;
        private Nullable<Int32> _principalId;
        private string   _privateKeyEncryptionType;
        private string   _privateKeyEncryptionTypeDescription;
        private Nullable<Boolean> _activeForServiceBrokerDialog;
        private string   _issuer;
        private string   _serial;
        private Nullable<Byte>[] _sid;
        private string   _sidString;
        private string   _subject;
        private Nullable<DateTime> _expirationDate;
        private Nullable<DateTime> _startDate;
        private Nullable<Byte>[] _thumbprint;
        private string   _attestedBy;
        private Nullable<DateTime> _lastBackupDate;
        #endregion
    }
}
