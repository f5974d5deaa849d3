/*
 * Models a SQL Server database role and loads its attributes from result sets produced by commands
 * built by HelperCommand.CreateCommand with a CommandOptions set. Each public or internal
 * retrieval method fills a CommandOptions (script type, level, name filter, all-or-one flag) and
 * funnels into one private GetDatabaseRoles, which runs the command inside a
 * DatabaseContextChanger scope for the parent database. Fill then copies each column of a row into
 * the matching property. A single role is loaded through Load, which looks it up by Name, and
 * IsMember builds on the effective-role query for one user.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using GarteRen.WF.Controls.SMO.Base;
using GarteRen.WF.Controls.SMO.Utils;

namespace GarteRen.WF.Controls.SMO
{
	[Serializable]
	sealed class DatabaseRole : CommandBase
	{
		#region DataMembers
		#region Parent
		/// <summary>
		/// Parent database; its Connection is handed to the base class and its Name picks the
		/// database context for every query.
		/// </summary>
		Database _database;
		#endregion

		#region Properties
		string _name;
		int? _id;
		byte?[] _sid;
		DateTime? _createDate;
		DateTime? _dateLastModified;
		bool? _isUserMember;
		int? _idOwner;
		string _owner;
		bool? _isFixed;
		#endregion
		#endregion

		#region Construct
		#region Defaults
		/// <summary>
		/// Leaves Name null, so Load would search with a null name until Name is set.
		/// </summary>
		internal DatabaseRole(Database database)
			: this(database, null)
		{ }
		/// <summary>
		/// database.Connection is read before the body runs, so a null database throws here.
		/// </summary>
		public DatabaseRole(Database database, string name)
			: base(database.Connection)
		{
			Database = database;
			Name = name;
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Runs the base cleanup first and only then drops the parent reference.
		/// </summary>
		protected override void Cleaner()
		{
			base.Cleaner();
			Database = null;
		}
		#endregion
		#endregion

		#region Parent
		public Database Database
		{
			get { return _database; }
			private set { _database = value; }
		}
		#endregion

		#region Fill
		/// <summary>
		/// Matches columns by lowercased name in any order, so "CreateDate" and "createdate" both
		/// land in CreateDate; a DB null becomes a null property value.
		/// </summary>
		internal override void Fill(DbDataReader dr)
		{
			for (var i = 0; i < dr.FieldCount; i++)
				switch (dr.GetName(i).ToLowerInvariant())
				{
					case "name": Name = dr.IsDBNull(i) ? (string)null : dr.GetString(i); break;
					case "id": Id = (dr.IsDBNull(i)) ? (int?)null : dr.GetInt32(i); break;
					// The raw byte[] is widened element by element to byte?[], so a 3-byte SID
					// becomes a 3-element array with no null entries.
					case "sid": Sid = dr.IsDBNull(i) ? null : Array.ConvertAll((byte[])dr.GetValue(i), delegate(byte value) { return (byte?)value; }); break;
					case "createdate": CreateDate = (dr.IsDBNull(i)) ? (DateTime?)null : dr.GetDateTime(i); break;
					case "datelastmodified": DateLastModified = (dr.IsDBNull(i)) ? (DateTime?)null : dr.GetDateTime(i); break;
					case "isusermember": IsUserMember = (dr.IsDBNull(i))? (bool?)null : dr.GetBoolean(i); break;
					case "idowner": IdOwner = (dr.IsDBNull(i)) ? (int?)null : dr.GetInt32(i); break;
					case "owner": Owner = dr.IsDBNull(i) ? (string)null : dr.GetString(i); break;
					case "isfixed": IsFixed = (dr.IsDBNull(i)) ? (bool?)null : dr.GetBoolean(i); break;
					// Any column not listed above throws, so adding a column to the query without
					// a case here breaks every load.
					default: throw new System.MissingFieldException(GetType().FullName, dr.GetName(i));
				}
		}
		#endregion

		/// <summary>
		/// Builds an IF [NOT] EXISTS guard over sys.database_principals; type 'R' limits the match
		/// to roles, and the name is passed through SqlSmoObject.MakeSqlString.
		/// </summary>
		protected override string IncludeExists(bool addNot)
		{
			return string.Format(InvariantCulture, "IF {0} EXISTS (SELECT * FROM sys.database_principals WHERE name = {1} AND type = 'R')", addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(Name));
		}

		#region Retrieve
		#region Internal
		/// <summary>
		/// The inner DatabaseContextChanger is disposed right after ExecuteReader returns, before
		/// the command is disposed.
		/// </summary>
		static void GetDatabaseRoles(Database parent, ICollection<DatabaseRole> items, CommandOptions commandOptions)
		{
			using (var cntrCommand = HelperCommand.CreateCommand(parent.Connection, commandOptions))
			using (new DatabaseContextChanger(parent, parent.Name))
				ExecuteReader(cntrCommand, items, parent);
		}
		/// <summary>
		/// Asks for roles tied to userName; allRoles goes into AllObjects, and system objects are
		/// not excluded.
		/// </summary>
		internal static void GetDatabaseRolesUser(Database parent, ICollection<DatabaseRole> items, string userName, bool allRoles, ScriptLevels scriptLevel = ScriptLevels.Standard)
		{
			var commandOptions = new CommandOptions
			{
				ScriptType = ScriptTypes.UserDatabaseRole,
				ScriptLevel = scriptLevel,
				AllObjects = allRoles,
				Name = userName,
				Name2 = "",
				WithoutSystemObjects = false
			};
			GetDatabaseRoles(parent, items, commandOptions);
		}
		/// <summary>
		/// Same options as GetDatabaseRolesUser except the script type, which selects the
		/// effective-role query.
		/// </summary>
		internal static void GetDatabaseRolesUserEffective(Database parent, ICollection<DatabaseRole> items, string userName, bool allRoles, ScriptLevels scriptLevel = ScriptLevels.Standard)
		{
			var commandOptions = new CommandOptions
			{
				ScriptType = ScriptTypes.UserDatabaseRoleEffective,
				ScriptLevel = scriptLevel,
				AllObjects = allRoles,
				Name = userName,
				Name2 = "",
				WithoutSystemObjects = false
			};
			GetDatabaseRoles(parent, items, commandOptions);
		}
		#endregion
		#region Public
		/// <summary>
		/// Empty Name with AllObjects true requests every role in the parent database.
		/// </summary>
		public static void GetDatabaseRoles(Database parent, ICollection<DatabaseRole> items, ScriptLevels scriptLevel = ScriptLevels.Standard)
		{
			var commandOptions = new CommandOptions
			{
				ScriptType = ScriptTypes.DatabaseRole,
				ScriptLevel = scriptLevel,
				AllObjects = true,
				Name = "",
				Name2 = "",
				WithoutSystemObjects = false
			};
			GetDatabaseRoles(parent, items, commandOptions);
		}
		/// <summary>
		/// Any exception is swallowed, so the caller cannot tell a failure from an empty result;
		/// items may hold whatever was added before the failure.
		/// </summary>
		public static void TryGetDatabaseRoles(Database parent, ICollection<DatabaseRole> items, ScriptLevels scriptLevel = ScriptLevels.Standard)
		{
			try { GetDatabaseRoles(parent, items, scriptLevel); }
			catch { }
		}
		public static void GetDatabaseRolesUser(Database parent, ICollection<DatabaseRole> items, string userName)
		{
			GetDatabaseRolesUser(parent, items, userName, false, ScriptLevels.Standard);
		}
		public static void GetDatabaseRolesUserEffective(Database parent, ICollection<DatabaseRole> items, string userName)
		{
			GetDatabaseRolesUserEffective(parent, items, userName, false, ScriptLevels.Standard);
		}
		/// <summary>
		/// Loads the user's effective roles into a temporary list and reports whether
		/// databaseRoleName is among them.
		/// </summary>
		public static bool IsMember(Database parent, string databaseRoleName, string userName)
		{
			var items = new Collections.Generic.SortableBindingList<DatabaseRole>();
			GetDatabaseRolesUserEffective(parent, items, userName, false);
			// The name comparison ignores case; SingleOrDefault throws if two rows match, e.g.
			// "db_owner" and "DB_OWNER".
			var result = (items.SingleOrDefault(delegate(DatabaseRole item) { return string.Equals(item.Name, databaseRoleName, StringComparison.OrdinalIgnoreCase); }) != null);
			items.Clear();
			items = null;
			return result;
		}
		/// <summary>
		/// Returns the role even when no row matched; its other properties then stay null.
		/// </summary>
		public static DatabaseRole GetDatabaseRole(Database parent, string name)
		{
			var item = new DatabaseRole(parent, name);
			item.Load();
			return item;
		}
		/// <summary>
		/// Looks the role up by the current Name with AllObjects false and fills this instance
		/// rather than a collection.
		/// </summary>
		public void Load()
		{
			var commandOptions = new CommandOptions
			{
				ScriptType = ScriptTypes.DatabaseRole,
				ScriptLevel = ScriptLevels.Standard,
				AllObjects = false,
				Name = this.Name,
				Name2 = "",
				WithoutSystemObjects = false
			};
			using (var cntrCommand = HelperCommand.CreateCommand(this.Connection, commandOptions))
			using (new DatabaseContextChanger(this, this.Database.Name))
				ExecuteReader(cntrCommand);
		}
		#endregion
		#endregion

		#region Properties
		public string Name
		{
			get { return _name; }
			set { if (_name != value) { _name = value; } }
		}
		public int? Id
		{
			get { return _id; }
			private set { if (_id != value) { _id = value; } }
		}
		public byte?[] Sid
		{
			get { return _sid; }
			// Compares array references, not contents, so an equal but new array still replaces
			// the old one.
			private set { if (_sid != value) { _sid = value; } }
		}
		public DateTime? CreateDate
		{
			get { return _createDate; }
			private set { if (_createDate != value) { _createDate = value; } }
		}
		public DateTime? DateLastModified
		{
			get { return _dateLastModified; }
			private set { if (_dateLastModified != value) { _dateLastModified = value; } }
		}
		public bool? IsUserMember
		{
			get { return _isUserMember; }
			set { if (_isUserMember != value) { _isUserMember = value; } }
		}
		public int? IdOwner
		{
			get { return _idOwner; }
			private set { if (_idOwner != value) { _idOwner = value; } }
		}
		public string Owner
		{
			get { return _owner; }
			private set { if (_owner != value) { _owner = value; } }
		}
		public bool? IsFixed
		{
			get { return _isFixed; }
			private set { if (_isFixed != value) { _isFixed = value; } }
		}
		#endregion
	}
}
