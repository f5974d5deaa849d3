/*
 * Exposes the settings of the connection dialog as designer-visible properties, most of them
 * reading and writing a child control directly, so the control is the only store of the value.
 * Setters write only when the value differs. List-backed values are looked up case-insensitively
 * in _serverNames, _databaseNames or _clientNetworkProtocols and select the matching item, and the
 * numeric ones are clamped to their up-down range. A few values live in fields or auto-properties
 * instead of controls. SelectedProfile loads a stored profile into the controls, and
 * ConnectionString builds or parses a whole connection string through GetSqlConnectionString and
 * SetSqlConnectionString.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GarteRen.WF.Controls
{
	#region Using Directives

	using WMI;
	using WMI.Microsoft.SQLServer.ComputerManagement;
	using Collections.Generic;

	#endregion Using Directives

	#region Attributes

	#endregion Attributes
	public sealed partial class SqlConnectionDialog : UserControlBase, ISqlConnectionDialog, ISqlConnectionDialogLanguage, ISqlConnectionDialogLanguageMessages, ISqlConnectionDialogVisible, IHeaderControl, ISqlConnectionDialogConnectionString, ISqlConnectionDialogEnabled
	{

		#region SqlConnectionDialog Members

		#region Language Labels/Messages

		/// <summary>
		/// The property is the label's own text, so the designer value and the shown text cannot
		/// drift apart.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelTitleAdditionalConnectionOptionsText_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("&Wprowadź dodatkowe parametry ciągu połączenia (zostaną wysłane w postaci zwykłego tekstu):")]
		public string LabelTitleAdditionalConnectionOptionsText
		{
			get
			{
				return lblTitleAdditionalConnectionOptions.Text;
			}
			set
			{
				// The write is skipped when the label already shows the same text.
				if (!lblTitleAdditionalConnectionOptions.Text.Equals(value))
				{
					lblTitleAdditionalConnectionOptions.Text = value;
				}
			}
		}

		/// <summary>
		/// Reads and writes the caption of the change-password tab page itself.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_TabPageChangePasswordText_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Zmiana hasła")]
		public string TabPageChangePasswordText
		{
			get
			{
				return tpChangePassword.Text;
			}
			set
			{
				if (!tpChangePassword.Text.Equals(value))
				{
					tpChangePassword.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelTitleChangePasswordDefaultText_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Wprowadź nowe hasło.")]
		public string LabelTitleChangePasswordDefaultText
		{
			get
			{
				return lblTitleChangePassword.Text;
			}
			set
			{
				if (!lblTitleChangePassword.Text.Equals(value))
				{
					lblTitleChangePassword.Text = value;
				}
			}
		}

		/// <summary>
		/// Unlike the texts around it, this one is tied to no control; DefaultValue only tells the
		/// designer which value to leave out of generated code and does not assign it.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelTitleChangePasswordExpiredText_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Twoje hasło wygasło. Przed zalogowaniem musisz wprowadzić inne hasło.")]
		public string LabelTitleChangePasswordExpiredText { get; set; }

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelNewPasswordText_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("&Nowe hasło")]
		public string LabelNewPasswordText
		{
			get
			{
				return lblNewPassword.Text;
			}
			set
			{
				if (!lblNewPassword.Text.Equals(value))
				{
					lblNewPassword.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_LabelConfirmPasswordText_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("&Potwierdź hasło")]
		public string LabelConfirmPasswordText
		{
			get
			{
				return lblConfirmPassword.Text;
			}
			set
			{
				if (!lblConfirmPassword.Text.Equals(value))
				{
					lblConfirmPassword.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguage_ButtonConfirmText_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Potwierdź")]
		public string ButtonConfirmText
		{
			get
			{
				return btnConfirm.Text;
			}
			set
			{
				if (!btnConfirm.Text.Equals(value))
				{
					btnConfirm.Text = value;
				}
			}
		}

		/// <summary>
		/// The text keeps a {0} for the profile name, so it has to be formatted with one argument
		/// before it is shown.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgDoYouWantDeleteProfile_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Czy chcesz usunąć profil '{0}'?")]
		public string MsgDoYouWantDeleteProfile { get; set; }

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgEnterProfileName_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Podaj nazwę profilu.")]
		public string MsgEnterProfileName { get; set; }

		/// <summary>
		/// Also holds a {0} for the profile name that already exists.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgProfileAlreadyExists_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Profil o nazwie '{0}' już istnieje.")]
		public string MsgProfileAlreadyExists { get; set; }

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgCredentialsChanged_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Poświadczenia zostały zmienione.")]
		public string MsgCredentialsChanged { get; set; }

		/// <summary>
		/// Plain stored message text, not tied to any control, like the other Msg properties.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgServerNameCannotEmpty_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Nazwa serwera nie może być pusta.")]
		public string MsgServerNameCannotEmpty { get; set; }

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgLoginCannotEmpty_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Login nie może być pusty.")]
		public string MsgLoginCannotEmpty { get; set; }

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgNewPasswordCannotEmpty_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Nowe hasło nie może być puste.")]
		public string MsgNewPasswordCannotEmpty { get; set; }
		
		/// <summary>
		/// The message quotes the field captions literally; it does not follow LabelNewPasswordText
		/// or LabelConfirmPasswordText, so renaming a caption means changing this text too.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgNewPasswordsNotMatch_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Hasło w polu 'Nowe hasło' nie pasuje do hasła w polu 'Potwierdź hasło'.")]
		public string MsgNewPasswordsNotMatch { get; set; }

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgCanNotModifyProfile_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Nie można modyfikować tego profilu.")]
		public string MsgCanNotModifyProfile { get; set; }

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogLanguageMessages_MsgCanNotDeleteProfile_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Language Messages")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("Nie można usunąć tego profilu.")]
		public string MsgCanNotDeleteProfile { get; set; }

		#endregion Language Labels/Messages

		#region Connection String Properties

		/// <summary>
		/// The getter returns the combo text, which can be a name the user typed that is in no
		/// list.
		/// </summary>
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_ServerName_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("")]
		public string ServerName
		{
			get
			{
				return cboServerNames.Text;
			}
			set
			{
				// A null value is ignored, but an empty one is applied.
				if (value != null && cboServerNames.Text != value)
				{
					// Names are compared lowercased, so "srv\sql" selects an item named "SRV\SQL";
					// the item becomes the selection, so the list's spelling is what the box
					// shows.
					var item = _serverNames.FirstOrDefault(x => x.Name.ToLower() == value.ToLower());
					if (item != null)
					{
						cboServerNames.SelectedItem = item;
					}
					else
					{
						// With no match the selection is cleared first and the text written after
						// it, so the free text is what the box ends up showing.
						cboServerNames.SelectedItem = null;
						cboServerNames.Text = value;
					}
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_DatabaseName_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("<domyślna>")]
		public string DatabaseName
		{
			get
			{
				return cboDatabaseNames.Text;
			}
			set
			{
				// Unlike ServerName, an empty value is ignored too, so a database already shown
				// cannot be cleared through this setter.
				if (!string.IsNullOrEmpty(value) && cboDatabaseNames.Text != value)
				{
					// The same lowercased lookup as ServerName, against the database list.
					var item = _databaseNames.FirstOrDefault(x => x.Name.ToLower() == value.ToLower());
					if (item != null)
					{
						cboDatabaseNames.SelectedItem = item;
					}
					else
					{
						cboDatabaseNames.SelectedItem = null;
						cboDatabaseNames.Text = value;
					}
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_IntegratedSecurity_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(true)]
		public bool IntegratedSecurity
		{
			get
			{
				return rdoUseWindowsAuthentication.Checked;
			}
			set
			{
				// The radio button is not set here: the new value goes to
				// SetVisibleAutoHideLoginAndPassword together with AutoHideLoginAndPassword, and
				// the getter reads the radio button back, so it reflects the new value only once
				// that method has checked it.
				if (rdoUseWindowsAuthentication.Checked != value)
				{
					SetVisibleAutoHideLoginAndPassword(AutoHideLoginAndPassword, value);
				}
			}
		}
		
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_UserName_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("")]
		public string UserName
		{
			get
			{
				return txtLogin.Text;
			}
			set
			{
				// The login text box is the only store; nothing is trimmed or checked here.
				if (txtLogin.Text != value)
				{
					txtLogin.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_Password_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("")]
		public string Password
		{
			get
			{
				return txtPassword.Text;
			}
			set
			{
				// Like UserName, the password is the plain text of its text box and is rewritten
				// only when it differs.
				if (txtPassword.Text != value)
				{
					txtPassword.Text = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_PersistSecurityInfo_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(false)]
		public bool PersistSecurityInfo
		{
			get
			{
				return _persistSecurityInfo;
			}
			set
			{
				// Kept in a field, not a control; the setter only stores the flag.
				if (_persistSecurityInfo != value)
				{
					_persistSecurityInfo = value;
				}
			}
		}
		
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_NetworkProtocolName_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue("<domyślny>")]
		public string NetworkProtocolName
		{
			get
			{
				return cboNetworkProtocols.Text;
			}
			set
			{
				// Null and empty values are ignored.
				if (!string.IsNullOrEmpty(value) && cboNetworkProtocols.Text != value)
				{
					// Protocols are matched by DisplayName, case-insensitively; unlike server and
					// database names, a name that matches no protocol is dropped and the current
					// choice stays.
					var item = _clientNetworkProtocols.FirstOrDefault(x => x.DisplayName.ToLower() == value.ToLower());
					if (item != null)
					{
						cboNetworkProtocols.SelectedItem = item;
					}
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_PacketSize_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(8000)]
		public int PacketSize
		{
			get
			{
				// The up-down holds a decimal, which is converted to int on each read.
				return Convert.ToInt32(udNetworkPackageSize.Value);
			}
			set
			{
				if (udNetworkPackageSize.Value != value)
				{
					// The value is clamped because NumericUpDown.Value throws
					// ArgumentOutOfRangeException outside Minimum..Maximum; with a range of 1 to
					// 10, 12 stores 10 and 0 stores 1.
					if (value <= udNetworkPackageSize.Maximum && value >= udNetworkPackageSize.Minimum)
					{
						udNetworkPackageSize.Value = value;
					}
					else
					{
						if (value > udNetworkPackageSize.Maximum)
						{
							udNetworkPackageSize.Value = udNetworkPackageSize.Maximum;
						}
						else if (value < udNetworkPackageSize.Minimum)
						{
							udNetworkPackageSize.Value = udNetworkPackageSize.Minimum;
						}
					}
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_ConnectTimeout_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(15)]
		public int ConnectTimeout
		{
			get
			{
				return Convert.ToInt32(udConnectionTimeout.Value);
			}
			set
			{
				// The same clamping as PacketSize, applied to the connection timeout box.
				if (udConnectionTimeout.Value != value)
				{
					if (value <= udConnectionTimeout.Maximum && value >= udConnectionTimeout.Minimum)
					{
						udConnectionTimeout.Value = value;
					}
					else
					{
						if (value > udConnectionTimeout.Maximum)
						{
							udConnectionTimeout.Value = udConnectionTimeout.Maximum;
						}
						else if (value < udConnectionTimeout.Minimum)
						{
							udConnectionTimeout.Value = udConnectionTimeout.Minimum;
						}
					}
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogConnectionString_EncryptConnection_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Connection String")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(false)]
		public bool EncryptConnection
		{
			get
			{
				return chkEncryptConnection.Checked;
			}
			set
			{
				if (chkEncryptConnection.Checked != value)
				{
					// The check box is the store; its state is written only when it differs.
					chkEncryptConnection.Checked = value;
				}
			}
		}

		#endregion Connection String Properties

		#region EnabledList (Server, Database, Network Protocol)

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogEnabled_EnabledListServers_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Enabled")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(true)]
		public bool EnabledListServers
		{
			get
			{
				return _enabledListServers;
			}
			set
			{
				// The wanted state is kept in _enabledListServers and copied to the combo only
				// when it changes, so if other code toggles cboServerNames.Enabled, setting the
				// same value again does not restore it.
				if (_enabledListServers != value)
				{
					_enabledListServers = value;
					cboServerNames.Enabled = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogEnabled_EnabledListDatabases_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Enabled")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(true)]
		public bool EnabledListDatabases
		{
			get
			{
				return _enabledListDatabases;
			}
			set
			{
				// The same field-then-control pattern as EnabledListServers, for the database
				// combo.
				if (_enabledListDatabases != value)
				{
					_enabledListDatabases = value;
					cboDatabaseNames.Enabled = value;
				}
			}
		}
		
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogEnabled_EnabledListNetworkProtocols_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Enabled")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(true)]
		public bool EnabledListNetworkProtocols
		{
			get
			{
				return _enabledListNetworkProtocols;
			}
			set
			{
				// The same pattern, for the network protocol combo.
				if (_enabledListNetworkProtocols != value)
				{
					_enabledListNetworkProtocols = value;
					cboNetworkProtocols.Enabled = value;
				}
			}
		}
		
		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogEnabled_EnabledPackageSize_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Enabled")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(true)]
		public bool EnabledPackageSize
		{
			get
			{
				return _enabledPackageSize;
			}
			set
			{
				// The same pattern, for the packet size box.
				if (_enabledPackageSize != value)
				{
					_enabledPackageSize = value;
					udNetworkPackageSize.Enabled = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogEnabled_EnabledConnectTimeout_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Enabled")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(true)]
		public bool EnabledConnectTimeout
		{
			get
			{
				return _enabledConnectTimeout;
			}
			set
			{
				if (_enabledConnectTimeout != value)
				{
					_enabledConnectTimeout = value;
					udConnectionTimeout.Enabled = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogEnabled_EnabledCommandTimeout_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Enabled")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(true)]
		public bool EnabledCommandTimeout
		{
			get
			{
				return _enabledCommandTimeout;
			}
			set
			{
				// EnabledCommandTimeout switches udExecutionTimeout, the execution timeout box.
				if (_enabledCommandTimeout != value)
				{
					_enabledCommandTimeout = value;
					udExecutionTimeout.Enabled = value;
				}
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogEnabled_EnabledEncryptConnection_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog - Enabled")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(true)]
		public bool EnabledEncryptConnection
		{
			get
			{
				return _enabledEncryptConnection;
			}
			set
			{
				if (_enabledEncryptConnection != value)
				{
					_enabledEncryptConnection = value;
					chkEncryptConnection.Enabled = value;
				}
			}
		}

		#endregion EnabledList (Server, Database, Network Protocol)

		#region Images

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_HelpImage_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		public Image HelpImage
		{
			get
			{
				return btnHelp.Image;
			}
			set
			{
				// Images are assigned every time, without the equality check that the text setters
				// use.
				btnHelp.Image = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_CancelSaveProfileImage_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		public Image CancelSaveProfileImage
		{
			get
			{
				return tsbCancelSaveProfile.Image;
			}
			set
			{
				tsbCancelSaveProfile.Image = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_AddProfileImage_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		public Image AddProfileImage
		{
			get
			{
				return tsbAddProfile.Image;
			}
			set
			{
				tsbAddProfile.Image = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_SaveProfileImage_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		public Image SaveProfileImage
		{
			get
			{
				return tsbSaveProfile.Image;
			}
			set
			{
				tsbSaveProfile.Image = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_RemoveProfileImage_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		public Image RemoveProfileImage
		{
			get
			{
				return tsbRemoveProfile.Image;
			}
			set
			{
				tsbRemoveProfile.Image = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_AnimateConnectionImage_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		public Image AnimateConnectionImage
		{
			get
			{
				return picAnimateConnection.Image;
			}
			set
			{
				picAnimateConnection.Image = value;
			}
		}

		#endregion Images

		#region SelectedTab

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_SelectedTab_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.RefreshProperties(RefreshProperties.Repaint)]
		[System.ComponentModel.DefaultValue(SelectedTabs.DataLogin)]
		public SelectedTabs SelectedTab
		{
			get
			{
				// Pages are compared as objects, so each of the four pages maps to one enum value;
				// any other selected page throws NotSupportedException.
				if (tcConnectionSettings.SelectedTab.Equals(tpLoginData))
				{
					return SelectedTabs.DataLogin;
				}
				else if (tcConnectionSettings.SelectedTab.Equals(tpConnectionOptions))
				{
					return SelectedTabs.ConnectionOptions;
				}
				else if (tcConnectionSettings.SelectedTab.Equals(tpAdditionalConnectionOptions))
				{
					return SelectedTabs.AdditionalConnectionOptions;
				}
				else if (tcConnectionSettings.SelectedTab.Equals(tpChangePassword))
				{
					return SelectedTabs.ChangePassword;
				}
				else
				{
					throw new System.NotSupportedException();
				}
			}
			set
			{
				switch (value)
				{
					case SelectedTabs.DataLogin:
						// The login page can always be selected.
						if (!tcConnectionSettings.SelectedTab.Equals(tpLoginData))
						{
							tcConnectionSettings.SelectedTab = tpLoginData;
						}
						break;
					case SelectedTabs.ConnectionOptions:
						// The other pages are selected only when their Visible property is true; a
						// request for a hidden page is ignored without error, so the getter can
						// then return a different tab than the one just set.
						if (VisibleTabPageConnectionOptions)
						{
							if (!tcConnectionSettings.SelectedTab.Equals(tpConnectionOptions))
							{
								tcConnectionSettings.SelectedTab = tpConnectionOptions;
							}
						}
						break;
					case SelectedTabs.AdditionalConnectionOptions:
						if (VisibleTabPageAdditionalConnectionOptions)
						{
							if (!tcConnectionSettings.SelectedTab.Equals(tpAdditionalConnectionOptions))
							{
								tcConnectionSettings.SelectedTab = tpAdditionalConnectionOptions;
							}
						}
						break;
					case SelectedTabs.ChangePassword:
						if (VisibleTabPageChangePassword)
						{
							if (!tcConnectionSettings.SelectedTab.Equals(tpChangePassword))
							{
								tcConnectionSettings.SelectedTab = tpChangePassword;
							}
						}
						break;
					default:
						// A value outside the four members, such as (SelectedTabs)7, throws
						// NotSupportedException.
						throw new System.NotSupportedException();
				}
			}
		}

		#endregion SelectedTab

		#region Profiles/SelectedProfile

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_Profiles_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.Browsable(false)]
		public SortableBindingList<SqlConnectionDialogProfile> Profiles
		{
			get
			{
				// The list is the DataSource of the profile combo, so both share one list; the
				// getter casts it back and gives null when no list has been set.
				return (SortableBindingList<SqlConnectionDialogProfile>)tscbProfiles.ComboBox.DataSource;
			}
			set
			{
				tscbProfiles.ComboBox.DataSource = value;
			}
		}

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_SelectedProfile_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.Browsable(false)]
		public SqlConnectionDialogProfile SelectedProfile
		{
			get
			{
				// The current combo item is cast back to a profile; with nothing selected this
				// gives null.
				return (SqlConnectionDialogProfile)tscbProfiles.SelectedItem;
			}
			set
			{
				var profiles = (SortableBindingList<SqlConnectionDialogProfile>)tscbProfiles.ComboBox.DataSource;
				// Only a profile found in the bound list by Equals is taken; null, an unknown
				// profile or an empty list leaves the selection and the controls as they were.
				if (profiles != null && profiles.Count > 0 && profiles.Any(x => x.Equals(value)))
				{
					tscbProfiles.SelectedItem = value;
					// The profile is selected first, then LoadProfileValues copies it into the
					// controls, then focus moves to the Connect button.
					LoadProfileValues(value);
					btnConnect.Focus();
				}
			}
		}

		#endregion Profiles/SelectedProfile

		#region ConnectionString

		[SRDescription("GarteRen_WF_Controls_ISqlConnectionDialog_ConnectionString_SUMMARY")]
		[System.ComponentModel.Category("SqlConnectionDialog")]
		[System.ComponentModel.Browsable(false)]
		public string ConnectionString
		{
			get
			{
				// The string is built afresh on each read from the current controls and lists; the
				// selected protocol is cast, giving null when none is selected, and
				// AdditionalConnectionParameters is passed along.
				return GetSqlConnectionString(this, _serverNames, _databaseNames, (ClientNetworkProtocol)cboNetworkProtocols.SelectedItem, AdditionalConnectionParameters);
			}
			set
			{
				string addtionalConnectionParameters;
				// The string is parsed by SqlConnectionStringBuilder first, which throws
				// ArgumentException on a malformed string and rewrites keywords to their canonical
				// form, e.g. "server=x;uid=u" becomes "Data Source=x;User ID=u", so
				// SetSqlConnectionString receives one spelling per keyword.
				var result = new SqlConnectionStringBuilder(value).ToString();
				SetSqlConnectionString(result, this, out addtionalConnectionParameters);
				// The out value from SetSqlConnectionString replaces the previous
				// AdditionalConnectionParameters; the two are not merged.
				AdditionalConnectionParameters = addtionalConnectionParameters;
			}
		}

		#endregion ConnectionString

		#endregion SqlConnectionDialog Members

	}

}
