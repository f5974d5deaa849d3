/*
 * Models a SQL Server language entry at server level and loads its settings from result sets
 * produced by commands built with HelperCommand.CreateCommand. GetLanguages requests every
 * language into a caller's collection, while GetLanguage and Load read one language chosen by
 * Alias into a single instance. Fill maps each result column to a property by lowercased name.
 * Unlike the database-level objects, no database context switch wraps these queries.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GarteRen.WF.Controls.SMO.Base;
using GarteRen.WF.Controls.SMO.Utils;

namespace GarteRen.WF.Controls.SMO
{
	[Serializable]
	sealed class Language : CommandBase
	{
		#region DataMembers
		#region Parent
		/// <summary>
		/// Parent server; its Connection is given to the base class and shared by every query.
		/// </summary>
		Server _server;
		#endregion

		#region Properties
		short? _langId;
		string _dateFormat;
		byte? _dateFirst;
		int? _upgrade;
		string _name;
		string _alias;
		string _months;
		string _shortMonths;
		string _days;
		int? _lcid;
		short? _msgLangId;
		#endregion
		#endregion

		#region Construct
		#region Defaults
		/// <summary>
		/// Leaves Alias null, so Load would search with a null alias until Alias is set.
		/// </summary>
		internal Language(Server server)
			: this(server, null)
		{ }
		/// <summary>
		/// server.Connection is read before the body runs, so a null server throws here.
		/// </summary>
		public Language(Server server, string alias)
			: base(server.Connection)
		{
			Server = server;
			Alias = alias;
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Runs the base cleanup first and only then drops the parent reference.
		/// </summary>
		protected override void Cleaner()
		{
			base.Cleaner();
			Server = null;
		}
		#endregion
		#endregion

		#region Parent
		public Server Server
		{
			get { return _server; }
			private set { _server = value; }
		}
		#endregion

		#region Fill
		/// <summary>
		/// Columns are matched case-insensitively in any order; the typed getters (GetInt16 for
		/// langid, GetByte for datefirst) expect those column types, and a DB null becomes null.
		/// </summary>
		internal override void Fill(DbDataReader dr)
		{
			for (var i = 0; i < dr.FieldCount; i++)
				switch (dr.GetName(i).ToLowerInvariant())
				{
					case "name": Name = dr.IsDBNull(i) ? (string)null : dr.GetString(i); break;
					case "alias": Alias = dr.IsDBNull(i) ? (string)null : dr.GetString(i); break;
					case "months": Months = dr.IsDBNull(i) ? (string)null : dr.GetString(i); break;
					case "shortmonths": ShortMonths = dr.IsDBNull(i) ? (string)null : dr.GetString(i); break;
					case "days": Days = dr.IsDBNull(i) ? (string)null : dr.GetString(i); break;
					case "langid": LangId = (dr.IsDBNull(i)) ? (short?)null : dr.GetInt16(i); break;
					case "dateformat": DateFormat = dr.IsDBNull(i) ? (string)null : dr.GetString(i); break;
					case "datefirst": DateFirst = (dr.IsDBNull(i)) ? (byte?)null : dr.GetByte(i); break;
					case "upgrade": Upgrade = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i); break;
					case "lcid": LCID = dr.IsDBNull(i) ? (int?)null : dr.GetInt32(i); break;
					case "msglangid": MsgLangId = (dr.IsDBNull(i)) ? (short?)null : dr.GetInt16(i); break;
					// An unlisted column throws, so the query's columns and these cases must
					// change together.
					default: throw new System.MissingFieldException(GetType().FullName, dr.GetName(i));
				}
		}
		#endregion

		protected override string IncludeExists(bool addNot)
		{
			// The guard tests sys.syslanguages by alias, not by name, matching the key Load uses.
			return string.Format(InvariantCulture, "IF {0} EXISTS (SELECT * FROM sys.syslanguages WHERE alias = {1})", addNot ? "NOT" : "", SqlSmoObject.MakeSqlString(Alias));
		}

		#region Retrieve
		#region Internal
		/// <summary>
		/// Empty Name with AllObjects true requests all languages; system objects are not excluded.
		/// </summary>
		internal static void GetLanguages(Server parent, ICollection<Language> items, ScriptLevels scriptLevel = ScriptLevels.Standard)
		{
			var commandOptions = new CommandOptions
			{
				ScriptType = ScriptTypes.Language,
				ScriptLevel = scriptLevel,
				AllObjects = true,
				Name = "",
				Name2 = "",
				WithoutSystemObjects = false
			};
			using (var cntrCommand = HelperCommand.CreateCommand(parent.Connection, commandOptions))
				ExecuteReader(cntrCommand, items, parent);
		}
		#endregion
		#region Public
		public static void GetLanguages(Server parent, ICollection<Language> items)
		{
			GetLanguages(parent, items, ScriptLevels.Standard);
		}
		/// <summary>
		/// Returns the instance even if no row matched; its other properties then stay null.
		/// </summary>
		public static Language GetLanguage(Server parent, string alias)
		{
			var item = new Language(parent, alias);
			item.Load();
			return item;
		}
		/// <summary>
		/// Searches by Alias, the only settable key, with AllObjects false, and fills this
		/// instance.
		/// </summary>
		public void Load()
		{
			var commandOptions = new CommandOptions
			{
				ScriptType = ScriptTypes.Language,
				ScriptLevel = ScriptLevels.Standard,
				AllObjects = false,
				Name = this.Alias,
				Name2 = "",
				WithoutSystemObjects = false
			};
			using (var cntrCommand = HelperCommand.CreateCommand(this.Connection, commandOptions))
				ExecuteReader(cntrCommand);
		}
		#endregion
		#endregion

		#region Properties
		public string Name
		{
			get { return _name; }
			private set { if (_name != value) { _name = value; } }
		}
		/// <summary>
		/// Alias is the lookup key for Load and IncludeExists, so changing it points later loads at
		/// another language.
		/// </summary>
		public string Alias
		{
			get { return _alias; }
			set { if (_alias != value) { _alias = value; } }
		}
		public string Months
		{
			get { return _months; }
			private set { if (_months != value) { _months = value; } }
		}
		public string ShortMonths
		{
			get { return _shortMonths; }
			private set { if (_shortMonths != value) { _shortMonths = value; } }
		}
		public string Days
		{
			get { return _days; }
			private set { if (_days != value) { _days = value; } }
		}
		public short? LangId
		{
			get { return _langId; }
			private set { if (_langId != value) { _langId = value; } }
		}
		public string DateFormat
		{
			get { return _dateFormat; }
			private set { if (_dateFormat != value) { _dateFormat = value; } }
		}
		public byte? DateFirst
		{
			get { return _dateFirst; }
			private set { if (_dateFirst != value) { _dateFirst = value; } }
		}
		public int? Upgrade
		{
			get { return _upgrade; }
			private set { if (_upgrade != value) { _upgrade = value; } }
		}
		public int? LCID
		{
			get { return _lcid; }
			private set { if (_lcid != value) { _lcid = value; } }
		}
		public short? MsgLangId
		{
			get { return _msgLangId; }
			private set { if (_msgLangId != value) { _msgLangId = value; } }
		}
		#endregion
	}
}
