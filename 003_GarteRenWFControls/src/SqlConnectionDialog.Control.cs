/*
 * Part of a WinForms user control for entering, testing and saving SQL Server connection settings.
 * The constructor sets images, message texts and combo-box binding members. Two static helpers
 * turn a list of connection profiles into a Base64 string and back, with optional password-based
 * encryption. Slow work, such as the password change, runs on a worker task while the UI-state
 * helpers disable the controls and later re-enable them. Each disable call stores the Enabled
 * state of the login-table controls in _saverStateSqlConnect, and the matching enable call
 * restores that snapshot, so the calls must come in disable-then-enable pairs. ButtonClick and
 * Connected are raised on the UI thread, and their Handled flag is returned to the caller.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarteRen.WF.Controls.Collections.Generic;
using GarteRen.WF.Controls.Data;
using GarteRen.WF.Data;
using GarteRen.WF.Controls.Data.Common;
using GarteRen.WF.Controls.Event.Data.SqlErrorHandling.Designer;
using GarteRen.WF.Controls.Runtime.Serialization;
using GarteRen.WF.Controls.Security.Cryptography;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.Controls.WMI.Microsoft.SQLServer.ComputerManagement;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
    #region Control
    public sealed partial class SqlConnectionDialog : UserControlBase, 
                                                      ISqlConnectionDialog, 
                                                      ISqlConnectionDialogLanguage, 
                                                      ISqlConnectionDialogLanguageMessages,
                                                      ISqlConnectionDialogVisible,
                                                      IHeaderControl,
                                                      ISqlConnectionDialogConnectionString,
                                                      ISqlConnectionDialogEnabled
    {
        #region Private members
        /// <summary>
        /// RestoreDefault selects the protocol whose Order is -1 as the default entry; with
        /// SingleOrDefault, no such entry selects null and more than one throws.
        /// </summary>
        private ObservableCollection<ClientNetworkProtocol> _clientNetworkProtocols = new ObservableCollection<ClientNetworkProtocol>();
        private SafeSortableBindingList<ServerName> _serverNames = new SafeSortableBindingList<ServerName>();
        private SafeSortableBindingList<DatabaseName> _databaseNames = new SafeSortableBindingList<DatabaseName>();

        /// <summary>
        /// Option flags, all true by default; the constructor pushes the three Visible search flags
        /// through their property setters so the initial values take effect on the controls.
        /// </summary>
        private bool _visibleCheckBoxSavePassword = true;
        private bool _autoShowAnimatedImageProgress = true;
        private bool _enabledListServers = true;
        private bool _enabledListDatabases = true;
        private bool _enabledListNetworkProtocols = true;
        private bool _enabledPackageSize = true;
        private bool _enabledConnectTimeout = true;
        private bool _enabledCommandTimeout = true;
        private bool _enabledEncryptConnection = true;
        private bool _visibleSearchServer = true;
        private bool _visibleDefaultDatabase = true;
        private bool _visibleSearchDatabase = true;
        /// <summary>
        /// Texts for the special combo entries (search server, default database, search database,
        /// default protocol); the defaults are Polish, in line with the Lang default of PL.
        /// </summary>
        private string _comboBoxItemSearchServerText = "<wyszukaj serwer...>";
        private string _comboBoxItemDefaultDatabaseText = "<domyślna>";
        private string _comboBoxItemSearchDatabaseText = "<wyszukaj bazę danych...>";
        private string _comboBoxItemDefaultProtocolText = "<domyślny>";
        #endregion
        #region Ctor

        public SqlConnectionDialog()
            : base(typeof(ISqlConnectionDialogLanguage))
        {
            // Must come first, because every later line in the constructor touches controls that
            // the designer code creates.
            InitializeComponent();

            // Written to base because this class's MinimumSize setter discards every assigned
            // value.
            base.MinimumSize = DEFAULT_MINIMUM_SIZE;

            // Header
            HeaderImage = DEFAULT_HEADER_IMAGE;
            // Footer
            AddProfileImage = DEFAULT_ADD_PROFILE_IMAGE;
            // Each image goes through its public property, and the matching ShouldSerialize method
            // compares against the same DEFAULT_ value, so a fresh control serializes none of
            // them.
            SaveProfileImage = DEFAULT_SAVE_PROFILE_IMAGE;
            RemoveProfileImage = DEFAULT_REMOVE_PROFILE_IMAGE;
            AnimateConnectionImage = DEFAULT_ANIMATE_CONNECTION_IMAGE;
            HelpImage = DEFAULT_HELP_IMAGE;
            CancelSaveProfileImage = DEFAULT_CANCEL_SAVE_PROFILE_IMAGE;

            // Reassigning the fields runs the property setters, which apply the default true
            // values to the combo entries they control.
            VisibleSearchServer = _visibleSearchServer;
            VisibleDefaultDatabase = _visibleDefaultDatabase;
            VisibleSearchDatabase = _visibleSearchDatabase;

            // With Windows authentication checked, the login, password, remember-password and
            // change-password inputs start disabled; with SQL authentication, they start enabled.
            EnableHideLoginAndPassword(rdoUseSqlAuthentication.Checked);
            EnableChangePassword(rdoUseSqlAuthentication.Checked);

#region IMessages
            // ChangePassword shows MsgCredentialsChanged only when it is non-empty, so setting
            // that text to empty suppresses the success box.
            MsgCanNotDeleteProfile = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgCanNotDeleteProfile;
            MsgCanNotModifyProfile = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgCanNotModifyProfile;
            MsgCredentialsChanged = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgCredentialsChanged;
            MsgDoYouWantDeleteProfile = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgDoYouWantDeleteProfile;
            MsgLoginCannotEmpty = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgLoginCannotEmpty;
            MsgNewPasswordCannotEmpty = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgNewPasswordCannotEmpty;
            MsgEnterProfileName = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgEnterProfileName;
            MsgServerNameCannotEmpty = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgServerNameCannotEmpty;
            MsgNewPasswordsNotMatch = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgNewPasswordsNotMatch;
            MsgProfileAlreadyExists = Properties.ResourcesLang.ISqlConnectionDialogLanguageMessages_MsgProfileAlreadyExists;
#endregion

            LabelTitleChangePasswordExpiredText = Properties.ResourcesLang.ISqlConnectionDialogLanguage_LabelTitleChangePasswordExpiredText;

            // DisplayMember and ValueMember name a property that bound items must expose;
            // profiles, servers and databases show their Name, protocols show their DisplayName.
            tscbProfiles.ComboBox.DisplayMember = "Name";
            tscbProfiles.ComboBox.ValueMember = "Name";

            cboServerNames.DisplayMember = "Name";
            cboServerNames.ValueMember = "Name";

            cboDatabaseNames.DisplayMember = "Name";
            cboDatabaseNames.ValueMember = "Name";

            cboNetworkProtocols.DisplayMember = "DisplayName";
            cboNetworkProtocols.ValueMember = "DisplayName";

            new ComboBoxChild(tscbProfiles.ComboBox, ComboBoxElements.List);
            new ComboBoxChild(cboServerNames, ComboBoxElements.List);
            new ComboBoxChild(cboDatabaseNames, ComboBoxElements.List);
        }

        #endregion

        #region Methods
        #region Public static methods

        /// <summary>
        /// A null or empty list returns "", and otherwise the DataContractSerializer bytes are
        /// Base64-encoded, encrypted first when a password is given; DeserializeProfiles must get
        /// the same password (or none) to reverse it.
        /// </summary>
        public static string SerializeProfiles(SortableBindingList<SqlConnectionDialogProfile> profiles, string password)
        {
            string profilesBase64 = "";
            // A null list and an empty list both give "", and DeserializeProfiles turns "" into a
            // new empty list, never null.
            if (profiles != null && profiles.Count > 0)
            {
                byte[] bProfiles = Serializer.Serialize<DataContractSerializer>(profiles);
                if(string .IsNullOrEmpty(password))
                    profilesBase64 = Convert.ToBase64String(bProfiles);
                else
                {
                    byte[] bEncryptedProfiles;
                    // Encryption uses the given password and the shared InitializationVector,
                    // which Decrypt in DeserializeProfiles must also use.
                    RijndaelManagedEx.Encrypt(bProfiles, password, InitializationVector, out bEncryptedProfiles);
                    profilesBase64 = Convert.ToBase64String(bEncryptedProfiles);
                }    
            }

            return profilesBase64;
        }

        /// <summary>
        /// Reverses SerializeProfiles: Base64 decode, optional decryption, then DataContract
        /// deserialization; null or "" input returns an empty list without decoding.
        /// </summary>
        public static SortableBindingList<SqlConnectionDialogProfile> DeserializeProfiles(string profilesBase64, string password)
        {
            SortableBindingList<SqlConnectionDialogProfile> profiles = new SortableBindingList<SqlConnectionDialogProfile>();
            if (string.IsNullOrEmpty(profilesBase64))
                return profiles;

            // Convert.FromBase64String throws FormatException for text that is not valid Base64;
            // the exception is not caught here.
            byte[] bProfiles = Convert.FromBase64String(profilesBase64);
            if (string.IsNullOrEmpty(password))
                profiles = Serializer.Deserialize<SortableBindingList<SqlConnectionDialogProfile>, DataContractSerializer>(bProfiles);
            else
            {
                byte[] bDecryptedProfiles;
                RijndaelManagedEx.Decrypt(bProfiles, password, InitializationVector, out bDecryptedProfiles);
                profiles = Serializer.Deserialize<SortableBindingList<SqlConnectionDialogProfile>, DataContractSerializer>(bDecryptedProfiles);
            }
            return profiles;
        }

#endregion
        #region Control methods

        /// <summary>
        /// Disables the UI, runs the password change on a worker task, then shows a message and
        /// sets focus according to the outcome. The uiChanged flag ensures the controls are
        /// re-enabled exactly once: each validation catch re-enables them itself and sets the flag,
        /// while success, SQL errors and other errors leave it false so that finally does it.
        /// </summary>
        private async Task ChangePassword()
        {
            bool uiChanged = false;
            try
            {
                UIChangePassword(false);

                // The connection string and text-box values are read here on the UI thread,
                // because the worker task must not read controls itself.
                string connectionString = ConnectionString;
                ChangePasswordData changePasswordData = GetChangePasswordData();
                // Exceptions thrown inside the task come back through await as their own types, so
                // the specific catch blocks below receive them rather than an AggregateException.
                await Task.Run(() => ChangePassword(connectionString, this, changePasswordData));

                if (!string.IsNullOrEmpty(MsgCredentialsChanged))
                    MessageService.ShowInformation(this, MsgCredentialsChanged);

                lblTitleChangePassword.Visible = true;
                // With SQL authentication, the new password is copied into the login tab so the
                // next connection uses it; with integrated security the password box is left as it
                // was.
                if (!IntegratedSecurity)
                    txtPassword.Text = txtNewPassword.Text;

                // The change-password fields are cleared only on success; after a failed attempt
                // they keep their text so the user can correct it.
                ClearChangePasswordData();
                SelectedTab = SelectedTabs.DataLogin;
            }
            catch (ServerNameEmptyException sneEx)
            {
                MessageService.ShowWarning(this, sneEx.Message);
                UIChangePassword(true);
                uiChanged = true;
                // A missing server name is entered on the login tab, so the catch switches there
                // before focusing the server combo.
                SelectedTab = SelectedTabs.DataLogin;
                cboServerNames.Focus();
            }
            catch (LoginEmptyException leEx)
            {
                MessageService.ShowWarning(this, leEx.Message);
                UIChangePassword(true);
                uiChanged = true;
                txtLogin2.Focus();
            }
            catch (NewPasswordEmptyException npeEx)
            {
                MessageService.ShowWarning(this, npeEx.Message);
                UIChangePassword(true);
                uiChanged = true;
                txtNewPassword.Focus();
            }
            catch (NewPasswordsNotMatchException npnmEx)
            {
                MessageService.ShowWarning(this, npnmEx.Message);
                UIChangePassword(true);
                uiChanged = true;
                txtNewPasswordConfirmed.Focus();
            }
            catch (SqlException sqlEx)
            {
                MessageService.ShowError(this, sqlEx.Message);
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex.Message);
            }
            finally
            {
                if (!uiChanged) 
                    UIChangePassword(true);
            }
        }

        /// <summary>
        /// Opens the change-password tab, prefilled with the login and password from the login tab,
        /// and focuses the first field still to fill. For example, an empty login focuses
        /// txtLogin2, a login with an empty password focuses txtPassword2, and a login with a
        /// password focuses txtNewPassword.
        /// </summary>
        private void ShowTabPageChangePassword(bool passwordExpired)
        {
            VisibleTabPageChangePassword = true;
            SelectedTab = SelectedTabs.ChangePassword;
            // Hidden here and shown again after a successful change in ChangePassword.
            lblTitleChangePassword.Visible = false;

            txtPassword2.Text = txtPassword.Text;
            txtLogin2.Text = txtLogin.Text;

            if (txtLogin2.Text.Length == 0)
            {
                txtLogin2.Focus();
                return;
            }

            if (txtPassword2.Text.Length == 0)
            {
                txtPassword2.Focus();
                return;
            }

            txtNewPassword.Focus();
        }

        /// <summary>
        /// Invoke runs the handler on the UI thread and blocks until it returns, so Handled is read
        /// only after the handler has run. With no subscriber, or if anything throws (handlers
        /// included), the result is false.
        /// </summary>
        private bool OnButtonClick(Buttons button, string connectionString)
        {
            try
            {
                if (ButtonClick != null)
                {
                    var sqlEventArgs = new SqlConnectionDialogEventArgs(button, connectionString, null, SelectedProfile, Profiles);
                    Invoke(new Action(() => ButtonClick(this, sqlEventArgs)));
                    return sqlEventArgs.Handled;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Same pattern as OnButtonClick, but Buttons.None is passed with the open connection so
        /// handlers can use it; returns false with no subscriber or on any exception.
        /// </summary>
        private bool OnConnected(string connectionString, DbConnection connection)
        {
            try
            {
                if (Connected != null)
                {
                    var sqlEventArgs = new SqlConnectionDialogEventArgs(Buttons.None, connectionString, connection, SelectedProfile, Profiles);
                    Invoke(new Action(() => Connected(this, sqlEventArgs)));
                    return sqlEventArgs.Handled;
                }
            }
            catch { }
            return false;
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Login and password rows are hidden only when auto-hide is on and integrated security is
        /// used; in every other case they are shown, and the remember-password box follows
        /// VisibleCheckBoxSavePassword. The radio buttons are always set to match
        /// integratedSecurity.
        /// </summary>
        private void SetVisibleAutoHideLoginAndPassword(bool autoHideLoginAndPassword, bool integratedSecurity)
        {
            if (autoHideLoginAndPassword)
            {
                if (integratedSecurity)
                {
                    lblLogin.Visible = false;
                    txtLogin.Visible = false;
                    lblPassword.Visible = false;
                    txtPassword.Visible = false;
                    chkRememberPassword.Visible = false;
                }
                else
                {
                    lblLogin.Visible = true;
                    txtLogin.Visible = true;
                    lblPassword.Visible = true;
                    txtPassword.Visible = true;
                    chkRememberPassword.Visible = VisibleCheckBoxSavePassword;
                }
            }
            else
            {
                lblLogin.Visible = true;
                txtLogin.Visible = true;
                lblPassword.Visible = true;
                txtPassword.Visible = true;
                chkRememberPassword.Visible = VisibleCheckBoxSavePassword;
            }

            rdoUseWindowsAuthentication.Checked = integratedSecurity;
            rdoUseSqlAuthentication.Checked = !integratedSecurity;
        }

        /// <summary>
        /// Disabling takes a new snapshot of the Enabled state of the login-table controls before
        /// turning them off, and enabling restores that snapshot, so controls that were already
        /// disabled stay disabled. An enable call with no earlier disable call restores whatever
        /// snapshot already exists.
        /// </summary>
        private void UISearchServer(bool enabled)
        {
            tsProfiles.Enabled = enabled;
            btnConnectionTest.Enabled = enabled;
            btnConnect.Enabled = enabled;

            if (enabled)
                _saverStateSqlConnect.Restore(PropertiesNames.Enabled);
            else
            {
                _saverStateSqlConnect = new SaverStateProperties();
                _saverStateSqlConnect.SaveState(tlpDataLogin.Controls, PropertiesNames.Enabled);
                _saverStateSqlConnect.SetValue(tlpDataLogin.Controls, new Control[] { picAnimateConnection }, PropertiesNames.Enabled, enabled);
            }

            // When enabled, the progress animation is visible exactly while the UI is disabled.
            if (AutoShowAnimatedImageProgress)
                picAnimateConnection.Visible = !enabled;
        }

        /// <summary>
        /// Same disable-snapshot and enable-restore sequence as UISearchServer, used while
        /// databases are listed.
        /// </summary>
        private void UISearchDatabase(bool enabled)
        {
            tsProfiles.Enabled = enabled;
            btnConnectionTest.Enabled = enabled;
            btnConnect.Enabled = enabled;

            if (enabled)
                _saverStateSqlConnect.Restore(PropertiesNames.Enabled);
            else
            {
                _saverStateSqlConnect = new SaverStateProperties();
                _saverStateSqlConnect.SaveState(tlpDataLogin.Controls, PropertiesNames.Enabled);
                _saverStateSqlConnect.SetValue(tlpDataLogin.Controls, new Control[] { picAnimateConnection }, PropertiesNames.Enabled, enabled);
            }

            if (AutoShowAnimatedImageProgress)
                picAnimateConnection.Visible = !enabled;
        }

        /// <summary>
        /// Like UISearchServer, but it also toggles the connection-option, additional-option and
        /// change-password tables, and sets the Test and Connect buttons only after the snapshot
        /// has been restored or taken.
        /// </summary>
        private void UISqlConnect(bool enabled)
        {
            tsProfiles.Enabled = enabled;
            tlpConnectionOptions.Enabled = enabled;
            tlpAdditionalConnectionOptions.Enabled = enabled;
            tlpChangePassword.Enabled = enabled;

            if (enabled)
                _saverStateSqlConnect.Restore(PropertiesNames.Enabled);
            else
            {
                _saverStateSqlConnect = new SaverStateProperties();
                _saverStateSqlConnect.SaveState(tlpDataLogin.Controls, PropertiesNames.Enabled);
                _saverStateSqlConnect.SetValue(tlpDataLogin.Controls, new Control[] { picAnimateConnection }, PropertiesNames.Enabled, enabled);
            }

            btnConnectionTest.Enabled = enabled;
            btnConnect.Enabled = enabled;

            if (AutoShowAnimatedImageProgress)
                picAnimateConnection.Visible = !enabled;

        }

        /// <summary>
        /// Toggles the whole tab control and the bottom buttons, Cancel included; unlike the
        /// helpers above, it takes no snapshot, so every control inside the tabs comes back through
        /// the tab control alone.
        /// </summary>
        private void UIChangePassword(bool enabled)
        {
            tsProfiles.Enabled = enabled;
            tcConnectionSettings.Enabled = enabled;
            btnConnectionTest.Enabled = enabled;
            btnConnect.Enabled = enabled;
            btnCancel.Enabled = enabled;
        }

        /// <summary>
        /// Swaps the profile combo for the profile-name box so a new profile can be named. Tag
        /// records a button's visibility from before the swap: Save's Tag gets false only when Save
        /// was hidden and is forced visible, and Remove's Tag gets true only when Remove was
        /// visible and is hidden.
        /// </summary>
        private void UIAddProfile()
        {
            tcConnectionSettings.Enabled = false;
            btnConnectionTest.Enabled = false;
            btnConnect.Enabled = false;
            tscbProfiles.Visible = false;
            VisibleButtonAddProfile = false;

            tstProfileName.Visible = true;
            tsbCancelSaveProfile.Visible = true;

            if (!tsbSaveProfile.Visible)
            {
                tsbSaveProfile.Tag = tsbSaveProfile.Visible;
                tsbSaveProfile.Visible = true;
            }

            if (tsbRemoveProfile.Visible)
            {
                tsbRemoveProfile.Tag = tsbRemoveProfile.Visible;
                tsbRemoveProfile.Visible = false;
            }
        }

        /// <summary>
        /// Reverses UIAddProfile; a button whose Tag is null keeps its current visibility.
        /// </summary>
        private void UICancelSaveProfile()
        {
            tcConnectionSettings.Enabled = true;
            btnConnectionTest.Enabled = true;
            btnConnect.Enabled = true;

            tstProfileName.Visible = false;
            tsbCancelSaveProfile.Visible = false;
            // The combo is shown before VisibleButtonAddProfile is set, so the SpringItemProfiles
            // call in that setter finds the combo available and stretches it.
            tscbProfiles.Visible = true;
            VisibleButtonAddProfile = true;

            if (tsbRemoveProfile.Tag != null)
                tsbRemoveProfile.Visible = (bool)tsbRemoveProfile.Tag;

            if (tsbSaveProfile.Tag != null)
                tsbSaveProfile.Visible = (bool)tsbSaveProfile.Tag;
        }

        /// <summary>
        /// Collects the change-password inputs for the worker task; the values are read here, on
        /// the UI thread.
        /// </summary>
        private ChangePasswordData GetChangePasswordData()
        {
            return new ChangePasswordData
            {
                UserName = txtLogin2.Text,
                Password = txtPassword2.Text,
                NewPassword = txtNewPassword.Text,
                NewPasswordConfirmed = txtNewPasswordConfirmed.Text
            };
        }

        private void ClearChangePasswordData()
        {
            txtLogin2.Clear();
            txtPassword2.Clear();
            txtNewPassword.Clear();
            txtNewPasswordConfirmed.Clear();
        }

        /// <summary>
        /// 8000-byte packets, a 15-second connect timeout and a 30-second command timeout match the
        /// SqlClient defaults; encryption is switched off.
        /// </summary>
        private void RestoreDefault()
        {
            cboNetworkProtocols.SelectedItem = _clientNetworkProtocols.SingleOrDefault(x => x.Order == -1);
            udNetworkPackageSize.Value = 8000;
            udConnectionTimeout.Value = 15;
            udExecutionTimeout.Value = 30;
            chkEncryptConnection.Checked = false;
        }

        /// <summary>
        /// The Enabled counterpart of SetVisibleAutoHideLoginAndPassword: the login fields stay
        /// visible but become inactive.
        /// </summary>
        private void EnableHideLoginAndPassword(bool value)
        {
            lblLogin.Enabled = value;
            txtLogin.Enabled =value;
            lblPassword.Enabled = value;
            txtPassword.Enabled = value;
            chkRememberPassword.Enabled = value;
        }

        private void EnableChangePassword(bool value)
        {
            txtLogin2.Enabled = value;
            txtPassword2.Enabled = value;
            txtNewPassword.Enabled = value;
            txtNewPasswordConfirmed.Enabled = value;
            btnConfirm.Enabled = value;
        }

        /// <summary>
        /// Available is used instead of Visible because a ToolStripItem reports Visible as false
        /// while its strip is hidden. The profile combo is preferred; when neither item is
        /// available, nothing is stretched.
        /// </summary>
        private void SpringItemProfiles()
        {
            if (tscbProfiles.Available)
                ToolStripEx.SpringItem(tsProfiles, tscbProfiles);
            else if (tstProfileName.Available)
                ToolStripEx.SpringItem(tsProfiles, tstProfileName);
        }
        #endregion

        /// <summary>
        /// The designer stores HeaderImage only when it is not the DEFAULT_HEADER_IMAGE instance;
        /// Image does not overload !=, so this compares references.
        /// </summary>
        private bool ShouldSerializeHeaderImage()
        {
            return HeaderImage != DEFAULT_HEADER_IMAGE;
        }

        private void ResetHeaderImage()
        {
            HeaderImage = DEFAULT_HEADER_IMAGE;
        }

        private bool ShouldSerializeAddProfileImage()
        {
            return AddProfileImage != DEFAULT_ADD_PROFILE_IMAGE;
        }

        private void ResetAddProfileImage()
        {
            AddProfileImage = DEFAULT_ADD_PROFILE_IMAGE;
        }

        private bool ShouldSerializeSaveProfileImage()
        {
            return SaveProfileImage != DEFAULT_SAVE_PROFILE_IMAGE;
        }

        private void ResetSaveProfileImage()
        {
            SaveProfileImage = DEFAULT_SAVE_PROFILE_IMAGE;
        }

        private bool ShouldSerializeRemoveProfileImage()
        {
            return RemoveProfileImage != DEFAULT_REMOVE_PROFILE_IMAGE;
        }

        private void ResetRemoveProfileImage()
        {
            RemoveProfileImage = DEFAULT_REMOVE_PROFILE_IMAGE;
        }

        private bool ShouldSerializeHelpImage()
        {
            return HelpImage != DEFAULT_HELP_IMAGE;
        }

        private void ResetHelpImage()
        {
            HelpImage = DEFAULT_HELP_IMAGE;
        }

        private bool ShouldSerializeCancelSaveProfileImage()
        {
            return CancelSaveProfileImage != DEFAULT_CANCEL_SAVE_PROFILE_IMAGE;
        }

        private void ResetCancelSaveProfileImage()
        {
            CancelSaveProfileImage = DEFAULT_CANCEL_SAVE_PROFILE_IMAGE;
        }

        private bool ShouldSerializeAnimateConnectionImage()
        {
            return AnimateConnectionImage != DEFAULT_ANIMATE_CONNECTION_IMAGE;
        }

        private void ResetAnimateConnectionImage()
        {
            AnimateConnectionImage = DEFAULT_ANIMATE_CONNECTION_IMAGE;
        }

        /// <summary>
        /// Size compares by value, so any size other than DEFAULT_MINIMUM_SIZE counts as changed.
        /// </summary>
        private bool ShouldSerializeMinimumSize()
        {
            return MinimumSize != DEFAULT_MINIMUM_SIZE;
        }

        private void ResetMinimumSize()
        {
            MinimumSize = DEFAULT_MINIMUM_SIZE;
        }
        #endregion
        #region Protected methods
        /// <summary>
        /// The separator takes the scheme only when one is set, so Schemes.None leaves its own
        /// scheme unchanged; every panel and tab page gets the same color computed from Scheme and
        /// BackColor.
        /// </summary>
        protected override void RefreshAppearanceOther()
        {
            if (Scheme != Schemes.None)
                linePasswordSeparator.Scheme = Scheme;
            tlpParent.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
            tlpButtons.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
            tpLoginData.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
            tpConnectionOptions.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
            tpAdditionalConnectionOptions.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
            tpChangePassword.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
            tlpDataLogin.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
            tlpConnectionOptions.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
            tlpAdditionalConnectionOptions.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
            tlpChangePassword.BackColor = VisualStyle.GetBackColor(Scheme, BackColor);
        }

        /// <summary>
        /// LoadData runs after the base has created the control, and the UI thread stays free while
        /// it is awaited.
        /// </summary>
        protected async override void OnCreateControl()
        {
            base.OnCreateControl();
            await LoadData();
        }

        /// <summary>
        /// When Enter is pressed on the login tab and none of the four bottom buttons has focus,
        /// focus moves to Connect, or to Test when Connect is hidden or disabled. The key is then
        /// passed on to the base in every case.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                if (SelectedTab == SelectedTabs.DataLogin && !(btnHelp.Focused || btnConnectionTest.Focused || btnConnect.Focused || btnCancel.Focused))
                {
                    if (btnConnect.Visible && btnConnect.Enabled) btnConnect.Focus();
                    else if (btnConnectionTest.Visible && btnConnectionTest.Enabled) btnConnectionTest.Focus();
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
#endregion
#region Public methods
        /// <summary>
        /// A null argument throws. The interface map's InterfaceType is
        /// ISqlConnectionDialogLanguage itself, so the properties passed on are the interface's
        /// own, not the implementing class's extra ones; _lang is set to Languages.Interface first.
        /// </summary>
        public void SetLanguage(ISqlConnectionDialogLanguage ilanguage)
        {
            if (ilanguage == null) throw new ArgumentNullException("ilanguage");
            _lang = Languages.Interface;
            var properties = ilanguage.GetType().GetInterfaceMap(typeof(ISqlConnectionDialogLanguage)).InterfaceType.GetProperties();
            ReloadLanguage(_lang, ilanguage, properties);
        }
        #endregion
        #region Public properties
        #region Brokeen inherited properties
        [SRDescription("GarteRen_WF_Controls_SqlConnectionDialog_MinimumSize_SUMMARY")]
        [Category("Layout")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public override System.Drawing.Size MinimumSize
        {
            // The setter ignores every value, so MinimumSize can only be changed through base, as
            // the constructor does.
            get => base.MinimumSize;
            set
            {
            }
        }

        [SRDescription("GarteRen_WF_Controls_IControlID_Type_SUMMARY")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ControlTypes Type
        {
            // Fixed for this control and hidden from the designer and IntelliSense.
            get { return ControlTypes.SqlConnectionDialog; }
        }

        [SRDescription("GarteRen_WF_Controls_IScheme_Scheme_SUMMARY")]
        [Category("SqlConnectionDialog")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(Schemes.Silver)]
        public override Schemes Scheme
        {
            // Overridden only to give the property its own category and a designer default of
            // Silver; the value is still stored by the base.
            get { return base.Scheme; }
            set { base.Scheme = value; }
        }

        [SRDescription("GarteRen_WF_Controls_ILanguage_Lang_SUMMARY")]
        [Category("SqlConnectionDialog - Language")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(Languages.PL)]
        public override Languages Lang
        {
            get { return base.Lang; }
            set { base.Lang = value; }
        }
        #endregion
        #region HeaderImage
        [SRDescription("GarteRen_WF_Controls_IHeaderControl_HeaderImage_SUMMARY")]
        [Category("SqlConnectionDialog - Header")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image HeaderImage
        {
            get { return picHeader.Image; }
            set { picHeader.Image = value; }
        }

        [SRDescription("GarteRen_WF_Controls_IHeaderControl_HeaderImageSize_SUMMARY")]
        [Category("SqlConnectionDialog - Header")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(typeof(Size), "400,70")]
        public Size HeaderImageSize
        {
            // The size is assigned only when it differs, so an equal value causes no resize.
            get { return picHeader.Size; }
            set { if (picHeader.Size != value) picHeader.Size = value; }
        }

        [SRDescription("GarteRen_WF_Controls_IHeaderControl_HeaderImageSizeMode_SUMMARY")]
        [Category("SqlConnectionDialog - Header")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(PictureBoxSizeMode.AutoSize)]
        public PictureBoxSizeMode HeaderImageSizeMode
        {
            get { return picHeader.SizeMode; }
            set { if (picHeader.SizeMode != value) picHeader.SizeMode = value; }
        }

        [SRDescription("GarteRen_WF_Controls_IHeaderControl_HeaderImageAnchor_SUMMARY")]
        [Category("SqlConnectionDialog - Header")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(AnchorStyles.Top | AnchorStyles.Left)]
        public AnchorStyles HeaderImageAnchor
        {
            get { return picHeader.Anchor; }
            set { if (picHeader.Anchor != value) picHeader.Anchor = value; }
        }
        #endregion
#region Visible... props.
        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleHeader_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleHeader
        {
            get => picHeader.Visible;
            set => picHeader.Visible = value;
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleProfilePanel_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleProfilePanel
        {
            get => tsProfiles.Visible;
            set => tsProfiles.Visible = value;
        }

        [SRDescription("GarteRen_WF_Controls_ISqlConnectionDialogVisible_VisibleButtonAddProfile_SUMMARY")]
        [Category("SqlConnectionDialog - Visible")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool VisibleButtonAddProfile
        {
            // Showing the Add button also shows the Save button, but hiding it leaves Save as it
            // is; in both cases the profile strip re-stretches its main item.
            get => tsbAddProfile.Visible;
            set
            {
                tsbAddProfile.Visible = value;
                if (value) VisibleButtonSaveProfile = value;
                SpringItemProfiles();
            }
        }
        #endregion
        #endregion
        #region Events
        [SRDescription("GarteRen_WF_Controls_SqlConnectionDialog_ButtonClick_SUMMARY")]
        [Category("SqlConnectionDialog")]
        public event EventHandler<SqlConnectionDialogEventArgs> ButtonClick;

        [SRDescription("GarteRen_WF_Controls_SqlConnectionDialog_Connected_SUMMARY")]
        [Category("SqlConnectionDialog")]
        public event EventHandler<SqlConnectionDialogEventArgs> Connected;
#endregion

        #region ISqlConnectionDialog

        #region Properties

        /// <summary>
        /// Passes through the additional-parameters text box; it is private, so it is not part of
        /// the designer surface.
        /// </summary>
        private string AdditionalConnectionParameters
        {
            get { return txtAdditionalConnectionParameters.Text; }
            set { txtAdditionalConnectionParameters.Text = value; }
        }
        #endregion
        #endregion
    }
    #endregion


}
