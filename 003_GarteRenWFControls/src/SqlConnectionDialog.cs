/*
 * Builds and parses SQL Server connection strings for a WinForms dialog control, opens connections
 * and changes passwords with them, and keeps connection profiles together with the server and
 * database lists shown in its combo boxes. The dialog's values are split between builder keywords
 * (server, catalog, credentials, protocol, packet size, timeout, encryption) and a free-text
 * remainder of additional parameters. GetSqlConnectionString and SetSqlConnectionString convert
 * between the two in opposite directions. Connect<T> and ChangePassword validate first and rethrow
 * task failures as specific exceptions. The profile methods copy values between the control and a
 * profile by reflection over the visibility and enabled interfaces. The server and database lists
 * hold placeholder entries that the profile and refresh code keeps filtered out or moved to the
 * top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarteRen.WF.Controls.Collections.Generic;
using GarteRen.WF.Controls.Data;
using GarteRen.WF.Data;
using GarteRen.WF.Controls.Data.Common;
using GarteRen.WF.Controls.Data.SqlClient;
using GarteRen.WF.Controls.SMO;
using GarteRen.WF.Controls.SMO.Utils;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	[ToolboxBitmap(typeof(SqlConnectionDialog), "Resources.sql_connection_dialog_16x16.png")]
	public sealed partial class SqlConnectionDialog : UserControlBase, ISqlConnectionDialog, ISqlConnectionDialogLanguage, ISqlConnectionDialogLanguageMessages, ISqlConnectionDialogVisible, IHeaderControl, ISqlConnectionDialogConnectionString, ISqlConnectionDialogEnabled
	{
		/// <summary>
		/// Its token is the one RefreshServerNames waits on while server discovery runs.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;
		/// <summary>
		/// Non-null only while a new profile is being named: AddProfile sets it, CancelSaveProfile
		/// clears it, and SaveProfile uses it to choose between creating and updating.
		/// </summary>
		private SqlConnectionDialogProfile _newProfile;
		private bool _autoHideLoginAndPassword;
		private bool _persistSecurityInfo;
		private bool _includeSystemDatabases;
		private GarteRen.WF.Windows.Forms.SaverStateProperties _saverStateSqlConnect;

		#region Controls
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tlpDataLogin;
		private System.Windows.Forms.Label lblServerName;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.CheckBox chkRememberPassword;
		private System.Windows.Forms.Label lblLogin;
		private System.Windows.Forms.PictureBox picAnimateConnection;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.ComboBox cboServerNames;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.Label lblDatabaseName;
		private System.Windows.Forms.ComboBox cboDatabaseNames;
		private System.Windows.Forms.RadioButton rdoUseWindowsAuthentication;
		private System.Windows.Forms.RadioButton rdoUseSqlAuthentication;
		private System.Windows.Forms.TabControl tcConnectionSettings;
		private System.Windows.Forms.TableLayoutPanel tlpParent;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnConnect;
		private System.Windows.Forms.Button btnConnectionTest;
		private System.Windows.Forms.ToolStrip tsProfiles;
		private System.Windows.Forms.ToolStripComboBox tscbProfiles;
		private System.Windows.Forms.ToolStripButton tsbAddProfile;
		private System.Windows.Forms.ToolStripButton tsbRemoveProfile;
		private System.Windows.Forms.TabPage tpLoginData;
		private System.Windows.Forms.TabPage tpConnectionOptions;
		private System.Windows.Forms.TableLayoutPanel tlpConnectionOptions;
		private System.Windows.Forms.Label lblNetworkProtocol;
		private System.Windows.Forms.Label lblNetworkPacketSize;
		private System.Windows.Forms.ComboBox cboNetworkProtocols;
		private System.Windows.Forms.Label lblSeconds2;
		private System.Windows.Forms.NumericUpDown udNetworkPackageSize;
		private System.Windows.Forms.NumericUpDown udExecutionTimeout;
		private System.Windows.Forms.Label lblBytes;
		private System.Windows.Forms.Label lblExecutionTimeout;
		private System.Windows.Forms.Label lblSeconds;
		private System.Windows.Forms.Label lblConnectionTimeout;
		private System.Windows.Forms.NumericUpDown udConnectionTimeout;
		private System.Windows.Forms.CheckBox chkEncryptConnection;
		private System.Windows.Forms.ToolStripLabel tslProfile;
		private System.Windows.Forms.TableLayoutPanel tlpButtons;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.PictureBox picHeader;
		private System.Windows.Forms.Button btnRestoreDefault;
		private System.Windows.Forms.ToolStripButton tsbSaveProfile;
		private System.Windows.Forms.TabPage tpAdditionalConnectionOptions;
		private System.Windows.Forms.TableLayoutPanel tlpAdditionalConnectionOptions;
		private System.Windows.Forms.TextBox txtAdditionalConnectionParameters;
		private System.Windows.Forms.Label lblTitleAdditionalConnectionOptions;
		private System.Windows.Forms.TabPage tpChangePassword;
		private System.Windows.Forms.TableLayoutPanel tlpChangePassword;
		private System.Windows.Forms.TextBox txtPassword2;
		private System.Windows.Forms.Label lblPassword2;
		private System.Windows.Forms.TextBox txtNewPasswordConfirmed;
		private System.Windows.Forms.TextBox txtNewPassword;
		private System.Windows.Forms.Label lblConfirmPassword;
		private System.Windows.Forms.Label lblNewPassword;
		private LineDouble linePasswordSeparator;
		private System.Windows.Forms.Label lblTitleChangePassword;
		private System.Windows.Forms.Button btnConfirm;
		private System.Windows.Forms.Label lblLogin2;
		private System.Windows.Forms.TextBox txtLogin2;
		private System.Windows.Forms.ToolStripTextBox tstProfileName;
		private System.Windows.Forms.ToolStripButton tsbCancelSaveProfile;
		private System.Windows.Forms.Label lblTitleChangePasswordExpired;
		#endregion //Controls

		#region Methods

		#region ISqlConnectionDialogBuilder
		#region GetSqlConnectionString
		/// <summary>
		/// Gets the SQL connection string.
		/// </summary>
		/// <param name="parameters">SQL connection string parameters.</param>
		/// <param name="serverNames">Set of servers.</param>
		/// <param name="databaseNames">Set of databases.</param>
		/// <param name="clientNetworkProtocol">Client network protocol.</param>
		/// <param name="additionalConnectionParameters">Additional connection parameters.</param>
		/// <returns>The SQL connection string.</returns>
		private static string GetSqlConnectionString(ISqlConnectionDialogConnectionString parameters, 
					SafeSortableBindingList<ServerName> serverNames,
					SafeSortableBindingList<DatabaseName> databaseNames,
		                                             GarteRen.WF.Controls.WMI.Microsoft.SQLServer.ComputerManagement.ClientNetworkProtocol clientNetworkProtocol, 
		                                             string additionalConnectionParameters)
		{
			// Combines the dialog's fields with the additional-parameter text into one connection
			// string; placeholder combo entries are treated as empty values.
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			
			string serverName = parameters.ServerName;
			// The match ignores case, so typed text that equals the search placeholder's caption
			// is taken to be the placeholder and not a real server.
			ServerName serverItem = serverNames.FirstOrDefault(x => x.Name.ToLower() == serverName.ToLower());
			if (serverItem != null && serverItem.IsSearchServerText) {
				serverName = "";
			}
			
			string databaseName = parameters.DatabaseName;
			// The default-database and search-database placeholders both clear the catalog, so no
			// Initial Catalog key is written and the server's default database applies.
			DatabaseName dbName = databaseNames.FirstOrDefault(x => x.Name.ToLower() == databaseName.ToLower());
			if (dbName != null) {
				if (dbName.IsDefaultDatabaseText || dbName.IsSearchDatabaseText) {
					databaseName = "";
				}
			}
			
			// Empty values leave the keyword unset, so it does not appear in the output at all.
			if (!string.IsNullOrEmpty(serverName)) {
				builder.DataSource = serverName;	
			}
			
			if (!string.IsNullOrEmpty(databaseName)) {
				builder.InitialCatalog = databaseName;
			}
			
			builder.IntegratedSecurity = parameters.IntegratedSecurity;
			
			// Credentials and Persist Security Info are written only for SQL authentication, so an
			// integrated-security string never carries a user name or password.
			if (!builder.IntegratedSecurity) {
				builder.UserID = parameters.UserName;
				builder.Password = parameters.Password;
				builder.PersistSecurityInfo = parameters.PersistSecurityInfo;
			}
			
			if (clientNetworkProtocol != null) {
				// A protocol without an SQL name, or with a negative Order, adds no Network
				// Library key and leaves the choice to the client.
				if (!string.IsNullOrEmpty(clientNetworkProtocol.SqlName) && clientNetworkProtocol.Order > -1) {
					builder.NetworkLibrary = clientNetworkProtocol.SqlName;
				}
			}
			
			// 8000 bytes and 15 seconds are the builder's defaults, so only values that differ
			// from them are written, which keeps the string short.
			if (parameters.PacketSize != 8000) {
				builder.PacketSize = parameters.PacketSize;
			}
			
			if (parameters.ConnectTimeout != 15) {
				builder.ConnectTimeout = parameters.ConnectTimeout;
			}
			
			// Encrypt is added only when it is true; false is the builder's default.
			if (parameters.EncryptConnection) {			
				builder.Encrypt = parameters.EncryptConnection;
			}
			
			// For example, server "srv1" with Windows authentication, timeout 30 and additional
			// text "Max Pool Size=50;" yields the builder's Data Source, Integrated Security and
			// Connect Timeout entries, then ";Max Pool Size=50" is appended. If the builder part
			// is empty, the cleaned additional text is returned on its own.
			string result = builder.ToString().Trim().Trim(new char[] { ';' });
			additionalConnectionParameters = ParseSqlAdditionalConnectionParameters(additionalConnectionParameters);
			if (result.Length > 0) {
				if (additionalConnectionParameters.Length > 0) {
					result = result + ";" + additionalConnectionParameters;
				}
			} else {
				result = additionalConnectionParameters;
			}
			
			return result;
		}
		#endregion //GetSqlConnectionString

		#region SetSqlConnectionString
		/// <summary>
		/// Sets the SQL connection string.
		/// </summary>
		/// <param name="connectionString">The SQL connection string.</param>
		/// <param name="parameters">SQL connection string parameters.</param>
		/// <param name="additionalConnectionParameters">Additional connection parameters.</param>
		private static void SetSqlConnectionString(string connectionString, 
											ISqlConnectionDialogConnectionString parameters, 
											out string additionalConnectionParameters)
		{
			// The reverse of GetSqlConnectionString: it spreads a connection string over the
			// dialog's fields and returns whatever the fields do not cover as the
			// additional-parameter text.
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
			
			parameters.ServerName = builder.DataSource;
			if (builder.InitialCatalog.Length > 0) {
				parameters.DatabaseName = builder.InitialCatalog;
			} else {
				// The cast requires the parameters object to implement ISqlConnectionDialog as
				// well. With no catalog, the default-database placeholder is selected if the list
				// holds one; otherwise the field is cleared.
				DatabaseName currentDb = ((ISqlConnectionDialog)parameters).DatabaseNames.FirstOrDefault(x => x.IsDefaultDatabaseText);
				if (currentDb != null) {
					parameters.DatabaseName = currentDb.Name;
				} else {
					parameters.DatabaseName = "";
				}
			}
			
			parameters.IntegratedSecurity = builder.IntegratedSecurity;
			parameters.UserName = builder.UserID;
			parameters.Password = builder.Password;
			parameters.PersistSecurityInfo = builder.PersistSecurityInfo;
			// The builder keeps the SQL library name, while the dialog shows a display name, so
			// the value is converted here.
			parameters.NetworkProtocolName = GarteRen.WF.Controls.WMI.Microsoft.SQLServer.ComputerManagement.ClientNetworkProtocol.ConvertToDisplayName(builder.NetworkLibrary);
			parameters.PacketSize = builder.PacketSize;
			parameters.ConnectTimeout = builder.ConnectTimeout;
			parameters.EncryptConnection = builder.Encrypt;
			
			// builder.ToString() is the normalized form of the input, so the leftover keys come
			// out in the builder's canonical spelling.
			additionalConnectionParameters = GetSqlAdditionalConnectionParameters(builder.ToString());
		}
		#endregion //SetSqlConnectionString

		#region ParseSqlAdditionalConnectionParameters
		/// <summary>
		/// Parse SQL additional connection parameters.
		/// </summary>
		/// <param name="additionalConnectionParameters">Additional connection parameters.</param>
		/// <returns>Parsed SQL additional connection parameters.</returns>
		private static string ParseSqlAdditionalConnectionParameters(string additionalConnectionParameters)
		{
			// Cleans free-text parameters: empty segments are dropped by the split, and segments
			// without '=' are skipped in the loop below.
			string[] properties = additionalConnectionParameters.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			if (properties.Length == 0) {
				return "";
			}
			
			Dictionary<string, string> uniqueParameters = new Dictionary<string, string>();
			int idx = -1;
			string key = "";
			string value = "";
			foreach (string s in properties) {
				// The split is at the first '=' only, so "Application Name=a=b" keeps "a=b" as its
				// value.
				idx = s.IndexOf("=");
				if (idx > -1) {
					key = s.Substring(0, idx);
					value = s.Substring(idx + 1);
					// The first occurrence of a key wins. The comparison is case-sensitive, so
					// "max pool size" and "Max Pool Size" both pass here, and the builder then
					// ends up with the later value.
					if (!uniqueParameters.ContainsKey(key)) {
						uniqueParameters.Add(key, value);
					}
				}
			}
			
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			foreach (KeyValuePair<string, string> item in uniqueParameters) {
				// Running the pairs through the builder puts keys into canonical form. A key the
				// builder does not recognise makes Add throw an ArgumentException out of this
				// method.
				builder.Add(item.Key, item.Value);
			}
			
			string result = builder.ToString();
			builder.Clear();
			builder = null;
			
			return result.Trim().Trim(new char[] { ';' });
		}
		#endregion //ParseSqlAdditionalConnectionParameters

		#region GetSqlAdditionalConnectionParameters
		/// <summary>
		/// Gets the SQL additional connection parameters.
		/// </summary>
		/// <param name="connectionString">Connection string.</param>
		/// <returns>SQL additional connection parameters.</returns>
		private static string GetSqlAdditionalConnectionParameters(string connectionString)
		{
			// Removes every keyword the dialog edits through its own fields, under its common
			// synonyms as well, so only the remaining keys come back. For example, "Data
			// Source=srv;Encrypt=True;Max Pool Size=50" returns "Max Pool Size=50".
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
			builder.Remove("Data Source");
			builder.Remove("addr");
			builder.Remove("address");
			builder.Remove("server");
			builder.Remove("network address");
			builder.Remove("Initial Catalog");
			builder.Remove("database");
			builder.Remove("Integrated Security");
			builder.Remove("trusted_connection");
			builder.Remove("user id");
			builder.Remove("uid");
			builder.Remove("user");
			builder.Remove("password");
			builder.Remove("pwd");
			builder.Remove("Persist Security Info");
			builder.Remove("persistsecurityinfo");
			builder.Remove("Network Library");
			builder.Remove("net");
			builder.Remove("network");
			builder.Remove("Packet Size");
			builder.Remove("Connect Timeout");
			builder.Remove("connection timeout");
			builder.Remove("timeout");
			builder.Remove("Encrypt");
			string result = builder.ToString();
			builder.Clear();
			return result.Trim().Trim(";".ToCharArray());
		}
		#endregion //GetSqlAdditionalConnectionParameters

		#region ValidateConnectionString
		/// <summary>
		/// Validates the connection string.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="languageMessages">The language messages.</param>
		/// <exception cref="GarteRen.WF.Controls.Data.Common.ServerNameEmptyException">server name cannot be empty.</exception>
		/// <exception cref="GarteRen.WF.Controls.Data.Common.LoginEmptyException">login cannot be empty.</exception>
		private static void ValidateConnectionString(string connectionString, ISqlConnectionDialogLanguageMessages languageMessages)
		{
			// Rules are checked in order: the server must be set, then a login is required unless
			// integrated security is on. The first failing rule raises its exception.
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
			
			System.Windows.Threading.Dispatcher dispatcher = null;
			// CurrentDispatcher is the dispatcher of the calling thread, so Invoke runs the
			// message lookup on that same thread.
			dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
			
			if (builder.DataSource.Length == 0) {
				builder.Clear();
				builder = null;
				
				string msg = dispatcher.Invoke<string>(() => { return languageMessages.MsgServerNameCannotEmpty; });
				// An empty localized message falls back to the exception's parameterless
				// constructor and its built-in text.
				if (string.IsNullOrEmpty(msg)) {
					throw new ServerNameEmptyException();
				}
				throw new ServerNameEmptyException(msg);
			}
			
			if (builder.IntegratedSecurity == false) {
				// The login is checked only for SQL authentication; Windows authentication needs
				// no user name.
				if (builder.UserID == null || builder.UserID.Length == 0) {
					builder.Clear();
					builder = null;
					
					string msg = dispatcher.Invoke<string>(() => { return languageMessages.MsgLoginCannotEmpty; });
					if (string.IsNullOrEmpty(msg)) {
						throw new LoginEmptyException();
					}
					throw new LoginEmptyException(msg);
				}
			}
			
			builder.Clear();
			builder = null;
		}
		#endregion //ValidateConnectionString

		#region ValidateChangePassword
		/// <summary>
		/// Validates the change password.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="languageMessages">The language messages.</param>
		/// <param name="changePasswordData">Data for change the password.</param>
		/// <exception cref="GarteRen.WF.Controls.Data.Common.ServerNameEmptyException">server name cannot be empty.</exception>
		/// <exception cref="GarteRen.WF.Controls.Data.Common.LoginEmptyException">login cannot be empty.</exception>
		/// <exception cref="GarteRen.WF.Controls.Data.Common.NewPasswordEmptyException">new password cannot be empty.</exception>
		/// <exception cref="GarteRen.WF.Controls.Data.Common.NewPasswordsNotMatchException">new passwords are not the same.</exception>
		private static void ValidateChangePassword(string connectionString, 
		                                           ISqlConnectionDialogLanguageMessages languageMessages, 
		                                           ChangePasswordData changePasswordData)
		{
			// Checks the server from the connection string, then the login, the new password and
			// its confirmation from changePasswordData, in that order. The old password is not
			// checked here.
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
			
			System.Windows.Threading.Dispatcher dispatcher = null;
			dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
			
			if (builder.DataSource.Length == 0) {
				builder.Clear();
				builder = null;
				
				string msg = dispatcher.Invoke<string>(() => { return languageMessages.MsgServerNameCannotEmpty; });
				if (string.IsNullOrEmpty(msg)) {
					throw new ServerNameEmptyException();
				}
				throw new ServerNameEmptyException(msg);
			}
			
			builder.Clear();
			builder = null;
			
			if (changePasswordData.UserName.Length == 0) {
				string msg = dispatcher.Invoke<string>(() => { return languageMessages.MsgLoginCannotEmpty; });
				if (string.IsNullOrEmpty(msg)) {
					throw new LoginEmptyException();
				}
				throw new LoginEmptyException(msg);
			}
			
			if (changePasswordData.NewPassword.Length == 0) {
				string msg = dispatcher.Invoke<string>(() => { return languageMessages.MsgNewPasswordCannotEmpty; });
				if (string.IsNullOrEmpty(msg)) {
					throw new NewPasswordEmptyException();
				}
				throw new NewPasswordEmptyException(msg);
			}
			
			// An ordinary ordinal string comparison, so passwords that differ only in letter case
			// count as not matching.
			if (changePasswordData.NewPassword != changePasswordData.NewPasswordConfirmed) {
				string msg = dispatcher.Invoke<string>(() => { return languageMessages.MsgNewPasswordsNotMatch; });
				if (string.IsNullOrEmpty(msg)) {
					throw new NewPasswordsNotMatchException();
				}
				throw new NewPasswordsNotMatchException(msg);
			}
		}
		#endregion //ValidateChangePassword

		#region ThrowException
		/// <summary>
		/// Throws exception.
		/// </summary>
		/// <param name="ex">AggregateException</param>
		/// <exception cref="TaskCanceledException">operation is canceled.</exception>
		/// <exception cref="PasswordAccountExpiredException">password if expired.</exception>
		/// <exception cref="PasswordAccountMustChangedException">password is mandatory change.</exception>
		/// <exception cref="SqlException">SQL exception.</exception>
		private static void ThrowException(AggregateException ex)
		{
			// Cancellation is looked for first, so a cancelled open surfaces as
			// TaskCanceledException even when other errors are present.
			TaskCanceledException tce = ex.InnerExceptions.FirstOrDefault(item => item is TaskCanceledException) as TaskCanceledException;
			if (tce != null) {
				throw tce;
			}
			
			SqlException sqle = ex.InnerExceptions.FirstOrDefault(item => item is SqlException) as SqlException;
			if (sqle != null) {
				// Two SQL error numbers are mapped to dialog-specific exceptions that carry the
				// original SqlException. Any other SQL error is rethrown as it is.
				if (sqle.Number == (int)SqlErrorNumbersEnum.PasswordAccountExpired) {
					throw new PasswordAccountExpiredException(sqle);
				} else if (sqle.Number == (int)SqlErrorNumbersEnum.PasswordAccountMustChanged) {
					throw new PasswordAccountMustChangedException(sqle);
				} else {
					throw sqle;
				}
			} else if (ex.InnerExceptions.Count > 0) {
				// With no cancellation and no SQL error, the first inner exception is thrown; the
				// aggregate itself is thrown only when it has no inner exceptions.
				throw ex.InnerExceptions[0];
			}
			throw ex;
		}
		#endregion //ThrowException
		#endregion //ISqlConnectionDialogBuilder

		#region Methods Connect<T>
		/// <summary>
		/// Validates the string, then opens a new T and blocks until OpenAsync finishes. On success
		/// the open connection is returned, and the caller owns and disposes it.
		/// </summary>
		private static T Connect<T>(string connectionString, ISqlConnectionDialogLanguageMessages languageMessages, CancellationToken cancellationToken) where T : DbConnection, new()
		{
			T result = new T();
			try {
				// Validation exceptions are not AggregateException, so they pass through this
				// catch straight to the caller.
				ValidateConnectionString(connectionString, languageMessages);
				result.ConnectionString = connectionString;
				
				using(Task task = result.OpenAsync(cancellationToken)) {
					// Wait wraps any failure of the open, cancellation included, in an
					// AggregateException, which ThrowException then unwraps.
					task.Wait();
				}
				
			} catch(AggregateException ex) {
				if (result != null) {
					result.Dispose();
					result = null;
				}
				// ThrowException always throws, so after a failure the return below is never
				// reached.
				ThrowException(ex);
			}
			return result;
		}
		#endregion //Methods Connect<T>
		
		#region Methods ChangePassword
		/// <summary>
		/// Validation runs before any connection attempt. The credential objects are disposed when
		/// Confirm returns or throws.
		/// </summary>
		private static void ChangePassword(string connectionString, ISqlConnectionDialogLanguageMessages languageMessages, ChangePasswordData changePasswordData)
		{
			ValidateChangePassword(connectionString, languageMessages, changePasswordData);
			using (SqlCredentials credentials = new SqlCredentials(changePasswordData)) {
				using (SqlCredentialChanger changer = new SqlCredentialChanger(credentials)) {
					changer.Confirm(connectionString);
				}
			}
		}
		#endregion //Methods ChangePassword
		
		#region Methods UILoadProfileValues
		/// <summary>
		/// Load profile values.
		/// </summary>
		/// <param name="profile">Profile values.</param>
		private void LoadProfileValues(SqlConnectionDialogProfile profile)
		{
			// Copies a profile into the control: flags by reflection, then the connection values,
			// then a merge of the profile's server and database names into the current lists.
			if (profile == null) {
				return;
			}
			
			// GetProperties on an interface type returns only the members declared on it. Reading
			// them from the profile therefore requires the profile to implement both interfaces.
			PropertyInfo[] pFlags = typeof(ISqlConnectionDialogVisible).GetProperties();
			PropertyInfo[] pEnbls = typeof(ISqlConnectionDialogEnabled).GetProperties();
			
			foreach (PropertyInfo pInfo in pFlags) {
				pInfo.SetValue(this, pInfo.GetValue(profile));
			}
			foreach (PropertyInfo pInfo in pEnbls) {
				pInfo.SetValue(this, pInfo.GetValue(profile));
			}
			
			// ConnectionString is assigned before the lists are merged, so its server and catalog
			// may name entries that are added only below.
			ConnectionString = profile.ConnectionString;
			CommandTimeout = profile.CommandTimeout;
			RememberPassword = profile.RememberPassword;
			IncludeSystemDatabases = profile.IncludeSystemDatabases;
			
			// The merge only adds names that are missing, ignoring case, and never removes any;
			// placeholder entries in the profile are skipped.
			foreach(ServerName sn in profile.ServerNames.Where(x => !x.IsSearchServerText)) {
				if (!ServerNames.Exists(x => x.Name.ToLower() == sn.Name.ToLower())) {
					ServerNames.Add(sn);
				}
			}
			// The current selections are captured before sorting so they can be restored once the
			// lists have been reordered and their placeholders moved back to the top.
			object item = cboServerNames.SelectedItem;
			object db = cboDatabaseNames.SelectedItem;
			
			ServerNames.Sort();
			
			MoveSearchServerText();
			
			foreach(DatabaseName db1 in profile.DatabaseNames.Where(x => !x.IsDefaultDatabaseText && !x.IsSearchDatabaseText)) {
				if (!DatabaseNames.Exists(x => x.Name.ToLower() == db1.Name.ToLower())) {
					DatabaseNames.Add(db1);
				}
			}
			DatabaseNames.Sort();
			
			MoveDefaultDatabaseText();
			MoveSearchDatabaseText();
			
			// With nothing selected, the choice falls to the SafeSelect helpers using the
			// currently selected profile.
			if (item == null) {
				SafeSelectServerName(SelectedProfile);
			} else {
				cboServerNames.SelectedItem = item;
			}
			
			if (db == null) {
				SafeSelectDatabaseName(SelectedProfile);
			} else {
				cboDatabaseNames.SelectedItem = db;
			}
		}
		#endregion //Methods UILoadProfileValues
		
		#region Methods UIProfiles
		/// <summary>
		/// Cancel the save profile.
		/// </summary>
		private void CancelSaveProfile()
		{
			// Leaves naming mode: _newProfile is cleared so the next SaveProfile updates the
			// selected profile instead of creating one.
			UICancelSaveProfile();
			_newProfile = null;
			tstProfileName.Text = "";
			ToolStripEx.SpringItem(tsProfiles, tscbProfiles);
		}

		/// <summary>
		/// Add profile.
		/// </summary>
		private void AddProfile()
		{
			UIAddProfile();
			// A blank profile that SaveProfile fills from the control's current values once a name
			// has been entered.
			_newProfile = new SqlConnectionDialogProfile();
			tstProfileName.Focus();
		}

		/// <summary>
		/// Save profile.
		/// </summary>
		private void SaveProfile()
		{
			// Creates the profile from naming mode when _newProfile is set; otherwise it
			// overwrites the selected profile if UserCanModify allows.
			if (_newProfile == null && SelectedProfile == null) {
				return;
			}
			
			string profileName = tstProfileName.Text;
			SqlConnectionDialogProfile profile;
			PropertyInfo[] pFlags;
			PropertyInfo[] pEnbls;
			List<ServerName> serverNames;
			IEnumerable<DatabaseName> databaseNames;
			
			if (_newProfile != null) {
				if (string.IsNullOrEmpty(profileName)) {
					MessageService.ShowWarning(this, MsgEnterProfileName);
					return;
				}
				
				// Name uniqueness uses exact, case-sensitive equality, so "Prod" and "prod" can
				// both exist.
				if (Profiles != null && Profiles.Any(x => x.Name == profileName)) {
					string msg = string.Format(MsgProfileAlreadyExists, profileName);
					MessageService.ShowWarning(this, msg);
					return;
				}
				
				profile = _newProfile;
			} else {
				profile = SelectedProfile;
				
				if (!profile.UserCanModify) {
					MessageService.ShowWarning(this, MsgCanNotModifyProfile);
					return;
				}
			}
			
			#region Save
			// The reverse of LoadProfileValues: every visibility and enabled flag of the control
			// is copied onto the profile.
			pFlags = typeof(ISqlConnectionDialogVisible).GetProperties();
			pEnbls = typeof(ISqlConnectionDialogEnabled).GetProperties();
			
			foreach (PropertyInfo pInfo in pFlags) {
				pInfo.SetValue(profile, pInfo.GetValue(this));
			}
			foreach (PropertyInfo pInfo in pEnbls) {
				pInfo.SetValue(profile, pInfo.GetValue(this));
			}
			
			profile.ConnectionString = ConnectionString;
			profile.CommandTimeout = CommandTimeout;
			profile.RememberPassword = RememberPassword;
			profile.IncludeSystemDatabases = IncludeSystemDatabases;
			
			// Placeholder entries are excluded so a saved profile holds only real names;
			// LoadProfileValues adds the placeholders back through the Move methods.
			serverNames = ServerNames.Where(x => !x.IsSearchServerText).ToList();
			profile.ServerNames.Clear();
			profile.ServerNames.AddRange(serverNames);
			profile.ServerNames.Sort();
			
			databaseNames = DatabaseNames.Where(x => !x.IsDefaultDatabaseText && !x.IsSearchDatabaseText);
			profile.DatabaseNames.Clear();
			profile.DatabaseNames.AddRange(databaseNames);
			profile.DatabaseNames.Sort();
			
			if (_newProfile != null) {
				// profileName was read before CancelSaveProfile clears the text box, so the typed
				// name survives.
				profile.Name = profileName;
				
				// Profiles created by the user always show the add and remove buttons.
				profile.VisibleButtonAddProfile = true;
				profile.VisibleButtonRemoveProfile = true;
				
				if (Profiles == null) {
					Profiles = new SortableBindingList<SqlConnectionDialogProfile>();
				}
				Profiles.Add(profile);
				Profiles.Sort();
				
				// Naming mode is left before SelectedProfile is set, so the selection change runs
				// with _newProfile already null.
				CancelSaveProfile();
				
				SelectedProfile = profile;
			}
			#endregion //Save
		}
		
		/// <summary>
		/// Remove profile.
		/// </summary>
		private void RemoveProfile()
		{
			if (SelectedProfile == null) {
				return;
			}
			
			if (!SelectedProfile.UserCanDelete) {
				MessageService.ShowWarning(this, MsgCanNotDeleteProfile);
				return;
			}
			
			string msg = string.Format(MsgDoYouWantDeleteProfile, SelectedProfile.Name);
			// Only an explicit No cancels; any other result goes on with the removal.
			DialogResult result = MessageService.ShowQuestion(this, msg, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
			if (result == DialogResult.No) {
				return;
			}
			
			int previousIndex = Profiles.IndexOf(SelectedProfile);
			
			// After removal, the item now at the same index is selected, stepping back toward 0 if
			// that index is past the end. For example, removing index 2 of three profiles finds
			// nothing at 2 and selects index 1. Removing index 0 selects the profile that was at
			// 1. An empty list leaves the selection as it is.
			Profiles.RemoveAt(previousIndex);
			if (Profiles.Count > 0) {
				SqlConnectionDialogProfile profile;
				do {
					profile = Profiles.ElementAtOrDefault(previousIndex);
					if (profile != null) {
						SelectedProfile = profile;
					}
					previousIndex--;
				} while(previousIndex >= 0 && profile == null);
			}
		}
		#endregion //Methods UIProfiles

		#region Methods RefreshServerNames
		/// <summary>
		/// Build a set of the server names.
		/// </summary>
		/// <param name="localOnly">Local only (<b>true</b>) or all (<b>false</b>).</param>
		private void RefreshServerNames(bool localOnly, CancellationToken cancellationToken)
		{
			// Discovery runs on the thread pool; Wait blocks this thread and throws
			// OperationCanceledException if the token is cancelled first.
			Task<IEnumerable<ServerName>> task = Task.Run<IEnumerable<ServerName>>(() => {
			                                                                       	return GarteRen.WF.Data.SqlClient.ServerInstanceInfo.GetServers(localOnly).Select(x => new ServerName(x));
			});
			task.Wait(_cancellationTokenSource.Token);
			IEnumerable<ServerName> set = task.Result;
			// Both differences use the name comparer. Entries marked UserElement are kept even
			// when discovery no longer reports them.
			List<ServerName> toRemove = _serverNames.Except(set, new ServerNameEqualityComparer()).ToList();
			List<ServerName> toAdd = set.Except(_serverNames, new ServerNameEqualityComparer()).ToList();
			_serverNames.RemoveAll(x => toRemove.Any(y => y.Name == x.Name && y.UserElement == false));
			_serverNames.AddRange(toAdd);
			_serverNames.Sort();
			// The placeholder is inserted or removed through Invoke, so that step runs on the
			// control's UI thread.
			Invoke(new Action(() => {
			                  	if (VisibleSearchServer) {
			                  		InsertSearchServerText();
			                  	} else {
			                  		RemoveInternalSearchServerText();
			                  	}
			}));
		}

		private void InsertSearchServerText()
		{
			// Existing placeholders are renamed first, so a changed caption takes effect without a
			// second placeholder being inserted.
			ChangeSearchServerText(ComboBoxItemSearchServerText);
			if (VisibleSearchServer) {
				if (!_serverNames.Any(x => x.IsSearchServerText)) {
					_serverNames.Insert(0, new ServerName(ComboBoxItemSearchServerText, true, false));
				}
			}
			MoveSearchServerText();
		}
		
		private void MoveSearchServerText()
		{
			// ToList takes a snapshot because Move changes the list during the loop. With several
			// placeholders, the last one moved ends up at index 0.
			foreach(ServerName nameItem in _serverNames.Where(x => x.IsSearchServerText).ToList()) {
				int index = _serverNames.IndexOf(nameItem);
				if (index > 0) {
					_serverNames.Move(index, 0);
				}
			}
		}

		private void ChangeSearchServerText(string searchServerText)
		{
			foreach(ServerName nameItem in _serverNames.Where(x => x.IsSearchServerText)) {
				nameItem.Name = searchServerText;
			}
		}

		private void RemoveInternalSearchServerText()
		{
			// Snapshot for the same reason as in MoveSearchServerText: entries are removed while
			// iterating.
			foreach(ServerName si in _serverNames.Where(x => x.IsSearchServerText).ToList()) {
				_serverNames.RemoveInternal(si);
			}
		}
		#endregion //Methods RefreshServerNames
		
		#region Methods GetDatabases
		/// <summary>
		/// Gets a set of databases.
		/// </summary>
		/// <param name="connection">A valid connection.</param>
		/// <param name="includeSystemDatabases">Include or no the system databases.</param>
		/// <returns>A set of databases.</returns>
		private static SafeSortableBindingList<DatabaseName> GetDatabases(DbConnection connection, bool includeSystemDatabases)
		{
			// Expects an already open connection, which stays open; only the command and reader
			// are disposed here. Each row's Name column becomes one entry.
			SafeSortableBindingList<DatabaseName> result = new SafeSortableBindingList<DatabaseName>();
			string dbName = "";
			bool database_is_sealed = false;
			CommandOptions cmdOpts = new CommandOptions {
				ScriptType = ScriptTypes.Database,
				ScriptLevel = ScriptLevels.Simple,
				AllObjects = true,
				Name = "", Name2 = "",
				WithoutSystemObjects = !includeSystemDatabases
			};
			using (DbCommand cmd = HelperCommand.CreateCommand(connection, cmdOpts)) {
				using (DbDataReader dr = cmd.ExecuteReader()) {
					while (dr.Read()) {
						dbName = dr["Name"].ToString();
						// The lookup uses the lowercased name, so SYSTEM_DATABASE_NAMES must hold
						// lowercase names for a system database to be marked sealed.
						database_is_sealed = SYSTEM_DATABASE_NAMES.Contains(dbName.ToLower());
						DatabaseName dbn = new DatabaseName(dbName, false, false, database_is_sealed, false);
						result.Add(dbn);
					}
				}
			}
			return result;
		}
		#endregion //Methods GetDatabases
		#endregion //Methods
	}
}
