/*
 * Represents one server-level role and loads its catalog data over the owning Server's connection.
 * Each static query builds a CommandOptions with a ScriptType, has HelperCommand.CreateCommand
 * turn it into a command on the server connection, and passes it to ExecuteReader, which adds
 * ServerRole rows to a collection the caller supplies. Fill copies result columns by name into
 * nullable fields. Load refills an existing instance, selected by its Name. IsMember builds on the
 * effective-role query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using GarteRen.WF.Controls.SMO.Base;
using GarteRen.WF.Controls.SMO.Utils;

namespace GarteRen.WF.Controls.SMO
{
    [Serializable()]
    internal sealed class ServerRole : CommandBase
    {
        /// <summary>
        /// Owning server, set by the constructor and released to null by Cleaner.
        /// </summary>
        Server _server;

        /// <summary>
        /// Nullable backing fields, so a database NULL or a column the query did not return reads
        /// as null rather than a default value.
        /// </summary>
        string _name = null;
        int? _id = null;
        byte?[] _sid = null;
        DateTime? _createDate = null;
        DateTime? _dateLastModified = null;
        bool? _isLoginMember = null;
        int? _idOwner = null;
        string _owner = null;
        bool? _isFixed = null;

        internal ServerRole(Server server) : this(server, null) { }

        /// <summary>
        /// server must be non-null, because its Connection is read for the base constructor before
        /// any assignment.
        /// </summary>
        public ServerRole(Server server, string name) : base(server.Connection)
        {
            Server = server;
            Name = name;
        }

        /// <summary>
        /// Runs the base cleanup first, then drops the reference to the owning Server.
        /// </summary>
        protected override void Cleaner()
        {
            base.Cleaner();

            Server = null;
        }

        public Server Server
        {
            get { return _server; }
            private set { _server = value; }
        }

        /// <summary>
        /// Matches column names case-insensitively through ToLowerInvariant, so "CreateDate" and
        /// "createdate" both set CreateDate. A DBNull value becomes null. Any column not listed
        /// here throws MissingFieldException, so every query that feeds this method may return only
        /// these nine columns.
        /// </summary>
        internal override void Fill(DbDataReader dr)
        {
            for (int i = 0; i < dr.FieldCount; i++)
            {
                switch (dr.GetName(i).ToLowerInvariant())
                {
                    case "name":
                        Name = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "id":
                        Id = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                        break;
                    case "sid":
                        // Converts the raw byte[] one element at a time into byte?[] to match the
                        // Sid property; the cast needs the column to hold a byte array.
                        Sid = dr.IsDBNull(i) ? null : Array.ConvertAll<byte, byte?>((byte[])dr.GetValue(i), delegate(byte value)
                        {
                            return value;
                        });
                        break;
                    case "createdate":
                        CreateDate = dr.IsDBNull(i) ? (DateTime?)null : dr.GetDateTime(i);
                        break;
                    case "datelastmodified":
                        DateLastModified = dr.IsDBNull(i) ? (DateTime?)null : dr.GetDateTime(i);
                        break;
                    case "isloginmember":
                        IsLoginMember = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        break;
                    case "idowner":
                        IdOwner = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i);
                        break;
                    case "owner":
                        Owner = dr.IsDBNull(i) ? null : dr.GetString(i);
                        break;
                    case "isfixed":
                        IsFixed = dr.IsDBNull(i) ? (bool?)null : dr.GetBoolean(i);
                        break;
                    default:
                        throw new MissingFieldException(GetType().FullName, dr.GetName(i));
                }
            }
        }

        /// <summary>
        /// Builds a T-SQL existence guard on sys.server_principals, where type 'R' limits the match
        /// to roles. For example, addNot true with Name "x" gives "IF NOT EXISTS (SELECT ... WHERE
        /// name = " followed by MakeSqlString's output for "x", then " AND type = 'R')".
        /// </summary>
        protected override string IncludeExists(bool addNot)
        {
            return string.Format(InvariantCulture, "IF {0} EXISTS (SELECT * FROM sys.server_principals WHERE name = {1} AND type = 'R')", addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(Name));
        }

        /// <summary>
        /// Roles linked to loginName. allRoles is passed as AllObjects, and Name2 stays empty.
        /// </summary>
        internal static void GetServerRolesLogin(Server parent, ICollection<ServerRole> items, string loginName, bool allRoles, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            CommandOptions optionsValue = new CommandOptions { ScriptType = ScriptTypes.LoginServerRole, ScriptLevel = scriptLevel, AllObjects = allRoles, Name = loginName, Name2 = "", WithoutSystemObjects = false };

            using (DbCommand cmd = HelperCommand.CreateCommand(parent.Connection, optionsValue))
            {
                ServerRole.ExecuteReader<ServerRole>(cmd, items, parent);
            }
        }

        /// <summary>
        /// The same as GetServerRolesLogin except for the LoginServerRoleEffective script type.
        /// </summary>
        internal static void GetServerRolesLoginEffective(Server parent, ICollection<ServerRole> items, string loginName, bool allRoles, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            CommandOptions optionsValue = new CommandOptions { ScriptType = ScriptTypes.LoginServerRoleEffective, ScriptLevel = scriptLevel, AllObjects = allRoles, Name = loginName, Name2 = "", WithoutSystemObjects = false };

            using (DbCommand cmd = HelperCommand.CreateCommand(parent.Connection, optionsValue))
            {
                ServerRole.ExecuteReader<ServerRole>(cmd, items, parent);
            }
        }

        /// <summary>
        /// Lists every server role: AllObjects is true, and the name filter is left empty.
        /// </summary>
        public static void GetServerRoles(Server parent, ICollection<ServerRole> items, ScriptLevels scriptLevel = ScriptLevels.Standard)
        {
            CommandOptions optionsValue = new CommandOptions { ScriptType = ScriptTypes.ServerRole, ScriptLevel = scriptLevel, AllObjects = true, Name = "", Name2 = "", WithoutSystemObjects = false };

            using (DbCommand cmd = HelperCommand.CreateCommand(parent.Connection, optionsValue))
            {
                ServerRole.ExecuteReader<ServerRole>(cmd, items, parent);
            }
        }

        /// <summary>
        /// Public shortcut that fixes allRoles to false and uses the Standard script level.
        /// </summary>
        public static void GetServerRolesLogin(Server parent, ICollection<ServerRole> items, string loginName)
        {
            ServerRole.GetServerRolesLogin(parent, items, loginName, false);
        }

        public static void GetServerRolesLoginEffective(Server parent, ICollection<ServerRole> items, string loginName)
        {
            ServerRole.GetServerRolesLoginEffective(parent, items, loginName, false);
        }

        /// <summary>
        /// Checks the effective roles of the login, so membership that only the effective query
        /// returns also counts. Names are compared after a current-culture ToLower. SingleOrDefault
        /// throws InvalidOperationException if two returned roles match the name.
        /// </summary>
        public static bool IsMember(Server parent, string serverRoleName, string loginName)
        {
            var items = new Collections.Generic.SortableBindingList<ServerRole>();
            ServerRole.GetServerRolesLoginEffective(parent, items, loginName, false);
            var result = items.SingleOrDefault(item => item.Name.ToLower() == serverRoleName.ToLower()) != null;
            items.Clear();
            items = null;

            return result;
        }

        /// <summary>
        /// Creates an instance that holds only the name and fills the rest through Load.
        /// </summary>
        public static ServerRole GetServerRole(Server parent, string name)
        {
            var instance = new ServerRole(parent, name);
            instance.Load();

            return instance;
        }

        /// <summary>
        /// AllObjects false with Name = this.Name narrows the ServerRole query to this role. The
        /// instance ExecuteReader overload reads the result into this object.
        /// </summary>
        public void Load()
        {
            CommandOptions optionsValue = new CommandOptions { ScriptType = ScriptTypes.ServerRole, ScriptLevel = ScriptLevels.Standard, AllObjects = false, Name = this.Name, Name2 = "", WithoutSystemObjects = false };

            using (DbCommand cmd = HelperCommand.CreateCommand(this.Connection, optionsValue))
            {
                ExecuteReader(cmd);
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                }
            }
        }

        public int? Id
        {
            get { return _id; }
            private set
            {
                if(_id != value)
                {
                    _id = value;
                }
            }
        }

        /// <summary>
        /// The inequality check compares array references, not contents, so a new array with the
        /// same bytes still replaces the field.
        /// </summary>
        public byte?[] Sid
        {
            get { return _sid; }
            private set
            {
                if(_sid != value)
                {
                    _sid = value;
                }
            }
        }

        public DateTime? CreateDate
        {
            get { return _createDate; }
            private set
            {
                if(_createDate != value)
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
                if(_dateLastModified != value)
                {
                    _dateLastModified = value;
                }
            }
        }

        /// <summary>
        /// Unlike the other data properties, this setter is public, so callers can change the flag
        /// after Fill.
        /// </summary>
        public bool? IsLoginMember
        {
            get { return _isLoginMember; }
            set
            {
                if(_isLoginMember != value)
                {
                    _isLoginMember = value;
                }
            }
        }

        public int? IdOwner
        {
            get { return _idOwner; }
            private set
            {
                if(_idOwner != value)
                {
                    _idOwner = value;
                }
            }
        }

        public string Owner
        {
            get { return _owner; }
            private set
            {
                if (_owner != value)
                {
                    _owner = value;
                }
            }
        }

        public bool? IsFixed
        {
            get { return _isFixed; }
            private set
            {
                if (_isFixed != value)
                {
                    _isFixed = value;
                }
            }
        }
    }
}
