/*
 * Represents one asymmetric key of a database as a command object on the database's connection.
 * Load and the static GetAsymmetricKeys build CommandOptions for the AsymmetricKey script type and
 * create the command through HelperCommand. They then pass it to the base class's ExecuteReader
 * inside a DatabaseContextChanger for the database's name. Fill is the override that copies a
 * reader's columns into the properties. Exists builds a small IF/ELSE script from the
 * IncludeExists template and reads back 1 or 0. Name must be set before Load or Exists, since both
 * use it; the other properties stay null until filled.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace GarteRen.WF.Controls.SMO
{
    using System.Globalization;

    using GarteRen.WF.Controls.SMO.Base;
    using GarteRen.WF.Controls.SMO.Utils;

    
    [Serializable]
    internal sealed class AsymmetricKey : CommandBase
    {
        private Database _database;
        private string _name;
        private int? _principalId;
        private int? _id;
        private string _privateKeyEncryptionType;
        private string _privateKeyEncryptionTypeDescription;
        /// <summary>
        /// Binary columns are kept as arrays of nullable bytes, filled element by element in Fill.
        /// </summary>
        private byte?[] _thumbprint;
        private string _keyEncryptionAlgorithm;
        private string _keyEncryptionAlgorithmDescription;
        private int? _keyLength;
        private byte?[] _sid;
        private string _sidString;
        private byte?[] _publicKey;
        private string _attestedBy;
        private string _providerType;
        private Guid? _providerGuid;
        /// <summary>
        /// Typed as object because Fill stores whatever GetValue returns, without a cast.
        /// </summary>
        private object _providerAlgid;
        private string _providerName;
        
        /// <summary>
        /// Leaves Name null, so set Name before calling Load or Exists.
        /// </summary>
        internal AsymmetricKey(Database database): this(database, null)
        {
        }
        
        /// <summary>
        /// database.Connection is read before the body runs, so a null database throws here. The
        /// key uses that same connection through CommandBase.
        /// </summary>
        public AsymmetricKey(Database database, string name): base(database.Connection)
        {
            Database = database;
            Name = name;
        }
        
        /// <summary>
        /// Runs the base cleanup first, then drops the reference to the owning Database.
        /// </summary>
        protected override void Cleaner()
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
        /// Walks every column of the current row and maps it by name, turning DBNull into null for
        /// each property.
        /// </summary>
        internal override void Fill(DbDataReader dr)
        {
            for (int i=0; i < dr.FieldCount; i ++)
            {
                // Names are lower-cased with the invariant culture, so "Name", "NAME" and "name"
                // all set Name. A column without a case throws MissingFieldException with this
                // type and the column name. A column the query does not return simply leaves its
                // property unchanged.
                switch(dr.GetName(i).ToLowerInvariant())
                {
                    case "name":
                        Name = (dr.IsDBNull(i)) ? null : dr.GetString(i);
                        break;
                    case "principalid":
                        PrincipalId = (dr.IsDBNull(i)) ? (int?)null : (int?)dr.GetInt32(i);
                        break;
                    case "id":
                        Id = (dr.IsDBNull(i)) ? (int?)null : (int?)dr.GetInt32(i);
                        break;
                    case "privatekeyencryptiontype":
                        PrivateKeyEncryptionType = (dr.IsDBNull(i)) ? null : dr.GetString(i);
                        break;
                    case "privatekeyencryptiontypedescription":
                        PrivateKeyEncryptionTypeDescription = (dr.IsDBNull(i)) ? null : dr.GetString(i);
                        break;
                    case "thumbprint":
                        // The binary value arrives as byte[] and is widened per element: bytes
                        // {0x0A, 0xFF} become byte?[] {10, 255}. A DBNull column gives a null
                        // array, not an empty one.
                        Thumbprint = (dr.IsDBNull(i)) ? null : Array.ConvertAll((byte[])dr.GetValue(i), value => (byte?)value);
                        break;
                    case "keyencryptionalgorithm":
                        KeyEncryptionAlgorithm = (dr.IsDBNull(i)) ? null : dr.GetString(i);
                        break;
                    case "keyencryptionalgorithmdescription":
                        KeyEncryptionAlgorithmDescription = (dr.IsDBNull(i)) ? null : dr.GetString(i);
                        break;
                    case "keylength":
                        KeyLength = (dr.IsDBNull(i)) ? (int?)null : (int?)dr.GetInt32(i);
                        break;
                    case "sid":
                        Sid = (dr.IsDBNull(i)) ? null : Array.ConvertAll((byte[])dr.GetValue(i), value => (byte?)value);
                        break;
                    case "sidstring":
                        SidString = (dr.IsDBNull(i)) ? null : dr.GetString(i);
                        break;
                    case "publickey":
                        PublicKey = (dr.IsDBNull(i)) ? null : Array.ConvertAll((byte[])dr.GetValue(i), value => (byte?)value);
                        break;
                    case "attestedby":
                        AttestedBy = (dr.IsDBNull(i)) ? null : dr.GetString(i);
                        break;
                    case "providertype":
                        ProviderType = (dr.IsDBNull(i)) ? null : dr.GetString(i);
                        break;
                    case "providerguid":
                        ProviderGuid = (dr.IsDBNull(i)) ? (Guid?)null : (Guid?)dr.GetGuid(i);
                        break;
                    case "provideralgid":
                        // Kept as the reader returns it, with no conversion.
                        ProviderAlgid = (dr.IsDBNull(i)) ? null : dr.GetValue(i);
                        break;
                    case "providername":
                        ProviderName = (dr.IsDBNull(i)) ? null : dr.GetString(i);
                        break;

                    default:
                        throw new MissingFieldException(GetType().FullName, dr.GetName(i));
                }
            }
        }

        /// <summary>
        /// Fills the INCLUDE_EXISTS template with "NOT" or an empty string and the key name passed
        /// through SqlSmoObject.MakeSqlString. InvariantCulture keeps the formatting independent of
        /// the current culture.
        /// </summary>
        protected override string IncludeExists(bool addNot)
        {
            return String.Format(CultureInfo.InvariantCulture, Scripts.INCLUDE_EXISTS_ASYMMETRIC_KEY_NAME, addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(Name));
        }
        
        /// <summary>
        /// Builds a script whose single result is 1 or 0. It starts with the exists test written by
        /// the base IncludeExists overload, followed by SELECT 1 for the true branch and SELECT 0
        /// after ELSE.
        /// </summary>
        private string ScriptExists()
        {
            var script = new StringBuilder();
            IncludeExists(script, true, false);

            script.AppendLine("   SELECT 1");
            script.AppendLine("ELSE");
            script.AppendLine("   SELECT 0");

            return script.ToString();
        }

        /// <summary>
        /// Adds the keys found in parent to items. Unlike Load, it sets AllObjects true with empty
        /// names. scriptLevel defaults to Standard, and WithoutSystemObjects is false.
        /// </summary>
        public static void GetAsymmetricKeys(Database parent, ICollection<AsymmetricKey> items, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            var opts = new CommandOptions() {ScriptType = ScriptTypes.AsymmetricKey, ScriptLevel = scriptLevel, AllObjects = true, Name = "", Name2 = "", WithoutSystemObjects = false};

            using (var command = HelperCommand.CreateCommand(parent.Connection, opts))
            {
                // The context change wraps only the reader run. It is disposed before the command
                // is.
                using (new DatabaseContextChanger(parent, parent.Name))
                {
                    ExecuteReader(command, items, parent);
                }
            }
        }

        /// <summary>
        /// Returns a new key with the given name whose columns have been read at once by Load.
        /// </summary>
        public static AsymmetricKey GetAsymmetricKey(Database parent, string name)
        {
            var item = new AsymmetricKey(parent, name);
            item.Load();
            return item;
        }
        
        // static
        public static bool Exists(Database parent, string name)
        {
            return Exists(parent, name, null);
        }
        
        /// <summary>
        /// A temporary instance carries the name into the instance Exists and is disposed right
        /// after, whatever the result.
        /// </summary>
        internal static bool Exists(Database parent, string name, DbTransaction transaction)
        {
            using (var item = new AsymmetricKey(parent, name))
                return item.Exists(transaction);
        }
        
        //instance
        public void Load()
        {
            // AllObjects false with Name set asks for this one key; Name2 stays empty.
            var opts = new CommandOptions() {ScriptType = ScriptTypes.AsymmetricKey, ScriptLevel = ScriptLevels.Standard, AllObjects = false, Name = Name, Name2 = "", WithoutSystemObjects = false};

            using (var command = HelperCommand.CreateCommand(Connection, opts))
            {
                // The context is switched to this key's database name for the reader run only.
                using (new DatabaseContextChanger(this, Database.Name))
                {
                    ExecuteReader(command);
                }
            }
        }
        
        public bool Exists()
        {
            return Exists(null);
        }
        
        /// <summary>
        /// transaction may be null, as the public overload passes it; ExecuteScalar receives it
        /// unchanged.
        /// </summary>
        internal bool Exists(DbTransaction transaction)
        {
            // The script uses Name, so a key built without a name checks for a null-derived name
            // string.
            var script = ScriptExists();
            object scriptResultExists = null;

            using (new DatabaseContextChanger(this, Database.Name))
            {
                scriptResultExists = ExecuteScalar(script, transaction);
            }

            // Convert.ToInt32 turns the scalar into a number: 1 gives true and 0 gives false. A
            // null result converts to 0, so it also gives false.
            return Convert.ToInt32(scriptResultExists) == 1;
        }

        /// <summary>
        /// Name is both the lookup value for Load and Exists and a value Fill overwrites from the
        /// name column.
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
        /// Id and the other properties with private setters are written only by Fill.
        /// </summary>
        public int? Id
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

        /// <summary>
        /// PrincipalId has a public setter, so callers can change it as well as Fill.
        /// </summary>
        public int? PrincipalId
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

        public byte?[] Thumbprint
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

        public string KeyEncryptionAlgorithm
        {
            get
            {
                return _keyEncryptionAlgorithm;
            }

            private set
            {
                _keyEncryptionAlgorithm = value;
            }
        }

        public string KeyEncryptionAlgorithmDescription
        {
            get
            {
                return _keyEncryptionAlgorithmDescription;
            }

            private set
            {
                _keyEncryptionAlgorithmDescription = value;
            }
        }

        public int? KeyLength
        {
            get
            {
                return _keyLength;
            }

            private set
            {
                _keyLength = value;
            }
        }

        public byte?[] Sid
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

        public byte?[] PublicKey
        {
            get
            {
                return _publicKey;
            }

            private set
            {
                _publicKey = value;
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

        /// <summary>
        /// The four provider properties also have public setters, unlike the key, algorithm and SID
        /// values above.
        /// </summary>
        public string ProviderType
        {
            get
            {
                return _providerType;
            }

            set
            {
                _providerType = value;
            }
        }

        public Guid? ProviderGuid
        {
            get
            {
                return _providerGuid;
            }

            set
            {
                _providerGuid = value;
            }
        }

        /// <summary>
        /// Holds the raw provider value, which may be any type the reader produced.
        /// </summary>
        public object ProviderAlgid
        {
            get
            {
                return _providerAlgid;
            }

            set
            {
                _providerAlgid = value;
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
                _providerName = value;
            }
        }
    }
}
