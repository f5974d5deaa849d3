/*
 * Holds the SqlLoginEditor's designer-visible images, texts and messages, its connection entry
 * points, script building and execution, and the rules for which controls are enabled or visible.
 * Every Connect overload ends in Connect(SqlConnection, string), which stores the connection in
 * _connection, records in _isInternalConnection whether the editor opened it, and calls Init with
 * the login name. Validation and script building first call FillLogin so that _login holds what
 * the pages show. OnOK then runs the scripts on a worker thread, raises AfterExecute and reloads
 * the login through Init.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarteRen.WF.Controls.SMO;
using GarteRen.WF.Controls.SMO.Utils;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
    public sealed partial class SqlLoginEditor
    {
        #region Defaults

        private static readonly Image DEFAULT_TITLE_IMAGE = Properties.Resources.login_settings_32x32;
        private static readonly Image DEFAULT_SCRIPT_IMAGE = Properties.Resources.script_32x32;
        private static readonly Image DEFAULT_SCRIPT_RETURN_MODE_IMAGE = Properties.Resources.back_silver_16x16;
        private static readonly Image DEFAULT_HELP_32X32_IMAGE = Properties.Resources.help_32x32;
        private static readonly Image DEFAULT_SEARCH_LOGIN_IMAGE = Properties.Resources.login_16x16;

        /// <summary>
        /// Starts true to match the DefaultValue(true) that CanRenameLogin declares for the
        /// designer.
        /// </summary>
        private bool _canRenameLogin = true;

        #endregion
        #region ISqlLoginEditor

        [Category("SqlLoginEditor")]
        public Image TitleImage
        {
            get { return picTitle.Image; }
            set { picTitle.Image = value; }
        }

        [Category("SqlLoginEditor")]
        public Image ScriptImage
        {
            get { return _scriptImage; }
            set
            {
                // The value is always stored, but it is put on the button only in Settings mode,
                // because in Script mode the same button shows ScriptReturnModeImage; OnScript
                // puts the stored image back when the mode changes.
                _scriptImage = value;
                if (ViewMode == LoginEditorViewModes.Settings)
                {
                    tsbScript.Image = value;
                }
            }
        }

        [Category("SqlLoginEditor")]
        public Image ScriptReturnModeImage
        {
            get { return _scriptReturnModeImage; }
            set
            {
                // Mirrors ScriptImage: stored always, shown on the button only while the script
                // panel is in front.
                _scriptReturnModeImage = value;
                if (ViewMode == LoginEditorViewModes.Script)
                {
                    tsbScript.Image = value;
                }
            }
        }

        [Category("SqlLoginEditor")]
        public Image HelpImage
        {
            get { return tsbHelp.Image; }
            set { tsbHelp.Image = value; }
        }

        [Category("SqlLoginEditor")]
        public Image SearchLoginImage
        {
            get { return btnSearchLogin.Image; }
            set { btnSearchLogin.Image = value; }
        }

        [Category("SqlLoginEditor")]
        public int SplitterDistance
        {
            get { return sc.SplitterDistance; }
            set { sc.SplitterDistance = value; }
        }

        /// <summary>
        /// Whether the name of an existing login may be changed (ALTER LOGIN ... WITH NAME).
        /// </summary>
        [Category("SqlLoginEditor")]
        [DefaultValue(true)]
        public bool CanRenameLogin
        {
            get { return _canRenameLogin; }
            set
            {
                // A new login's name stays editable whatever this value is; the flag only locks
                // the name of a login that already exists.
                _canRenameLogin = value;
                txtLoginName.ReadOnly = !IsNewLogin && !value;
            }
        }

        [Browsable(false)]
        public string LoginName
        {
            // Before any login object exists, the text box is the only source of the name.
            get { return _login == null ? txtLoginName.Text : _login.Name; }
        }

        /// <summary>
        /// True until the login exists on the server.
        /// </summary>
        [Browsable(false)]
        public bool IsNewLogin
        {
            // A login loaded from the server carries an Id; one built in the editor has none until
            // it has been created and read again.
            get { return _login == null || !_login.Id.HasValue; }
        }

        [Browsable(false)]
        public LoginEditorViewModes ViewMode
        {
            // The mode is not stored; it is read from whether the script panel is the one in
            // front.
            get { return IsFrontedPanel(pnlScript) ? LoginEditorViewModes.Script : LoginEditorViewModes.Settings; }
        }

        #endregion
        #region ISqlLoginEditorLanguage, ISqlLoginEditorLanguageMessages

        [Category("SqlLoginEditor - Language")]
        public string UserMappingDatabaseRoleHeaderText
        {
            get { return userMappingDatabaseRole.HeaderText; }
            set { userMappingDatabaseRole.HeaderText = value; }
        }

        [Category("SqlLoginEditor - Language Messages")]
        public string MsgEnterLoginName { get; set; }

        [Category("SqlLoginEditor - Language Messages")]
        public string MsgEnterPassword { get; set; }

        [Category("SqlLoginEditor - Language Messages")]
        public string MsgPasswordsNotMatch { get; set; }

        [Category("SqlLoginEditor - Language Messages")]
        public string MsgEnterCredentialName { get; set; }

        [Category("SqlLoginEditor - Language Messages")]
        public string MsgCredentialsNamesCannotByTheSame { get; set; }

        [Category("SqlLoginEditor - Language Messages")]
        public string MsgUnlockingAccountPassword { get; set; }

        #endregion
        #region ISqlLoginEditorConnection

        public void Connect(string connection)
        {
            Connect(connection, null);
        }

        /// <summary>
        /// Opens a connection of its own with the connection string and edits the login
        /// (loginName null or empty: a new login).
        /// </summary>
        public void Connect(string connection, string loginName)
        {
            SqlConnection sqlConnection = new SqlConnection(connection);
            try
            {
                // If Open or the inner Connect throws, the catch disposes the connection, so a
                // failed call leaves no open connection behind.
                sqlConnection.Open();
                Connect(sqlConnection, loginName);
                // Set only after the inner Connect returns, because that call resets the flag to
                // false; setting it earlier would leave a connection that the editor opened marked
                // as owned by the caller.
                _isInternalConnection = true;
            }
            catch
            {
                sqlConnection.Dispose();
                throw;
            }
        }

        public void Connect(SqlConnection connection)
        {
            Connect(connection, null);
        }

        /// <summary>
        /// Edits the login on the open connection (loginName null or empty: a new login).
        /// </summary>
        public void Connect(SqlConnection connection, string loginName)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // A connection the editor opened itself is disposed when it is replaced, unless the
            // same instance is passed again. Connections passed in by the caller are never
            // disposed here.
            if (_isInternalConnection && _connection != null && _connection != connection)
            {
                _connection.Dispose();
            }

            _connection = connection;
            _isInternalConnection = false;
            Init(loginName);
        }

        public void Connect(ISqlConnectionDialogProfile profile)
        {
            Connect(profile, null);
        }

        public void Connect(ISqlConnectionDialogProfile profile, string loginName)
        {
            if (profile == null)
            {
                throw new ArgumentNullException("profile");
            }

            // The timeout from the profile is applied before the connection is opened and the
            // login is loaded by Init.
            SMO.Base.CommandBase.SetCommandTimeout(profile.CommandTimeout);
            Connect(profile.ConnectionString, loginName);
        }

        #endregion
        #region Scripts and execution

        /// <summary>
        /// The statements that create (alter false) or alter the login as the pages show it,
        /// each followed by GO.
        /// </summary>
        private string[] GetScripts(bool alter, bool includeExists)
        {
            FillLogin();
            // The organizer returns groups of statements; SelectMany flattens them into one array
            // in order. Passing alter false builds CREATE statements.
            return _login.GetScripts(alter, OldPassword, NewPassword, CreateOptions, includeExists, ScriptFormatOptions.AppendGo)
                .SelectMany(scripts => scripts).ToArray();
        }

        private string OldPassword
        {
            // Null when the old-password box is unchecked, so the old password is left out of the
            // script.
            get { return chkOldPassword.Checked ? txtOldPassword.Text : null; }
        }

        private string NewPassword
        {
            // Only SQL authentication has a password; every other kind passes null.
            get { return rdoSqlAuthentication.Checked ? txtPassword.Text : null; }
        }

        private LoginCreateOptions CreateOptions
        {
            get { return chkUserMustChangePassword.Checked ? LoginCreateOptions.MustChange : LoginCreateOptions.None; }
        }

        /// <summary>
        /// Checks the pages, runs the script of the login on the server, raises AfterExecute and
        /// reads the login again.
        /// </summary>
        private async Task OnOK()
        {
            if (!ValidateLogin())
            {
                return;
            }

            // Captured before execution because Init reloads the login afterwards, and a created
            // login then has an Id, so IsNewLogin would no longer tell whether it was created.
            bool created = IsNewLogin;
            // Unlike GetScripts, this leaves out existence checks and GO separators, since the
            // statements go straight to the server.
            ScriptsOrganizer scripts = _login.GetScripts(!created, OldPassword, NewPassword, CreateOptions, false, ScriptFormatOptions.None);
            // Runs on a pool thread to keep the UI responsive; an exception from the server
            // reaches whoever awaits OnOK, and AfterExecute is then not raised.
            await Task.Run(() => _login.ExecuteScripts(scripts));

            string loginName = _login.Name;
            if (AfterExecute != null)
            {
                AfterExecute(this, new SqlLoginEditorAfterExecuteEventArgs(loginName, created));
            }

            // Reloads under the name the script set, so a renamed login is read back under its new
            // name.
            Init(loginName);
        }

        /// <summary>
        /// Fills the login from the pages and warns (Msg*) about what is missing; false then.
        /// </summary>
        private bool ValidateLogin()
        {
            // Filled first so that _login reflects the pages even when a check fails and false is
            // returned.
            FillLogin();

            // Checks run in order and the first failure returns false, so the user sees one
            // warning at a time.
            if (string.IsNullOrWhiteSpace(txtLoginName.Text))
            {
                return Warn(MsgEnterLoginName, txtLoginName);
            }

            if (rdoSqlAuthentication.Checked)
            {
                // A password is required only for a new login; for an existing login an empty
                // password leaves the password out of the script.
                if (IsNewLogin && txtPassword.Text.Length == 0)
                {
                    return Warn(MsgEnterPassword, txtPassword);
                }

                if (txtPassword.Text != txtConfirmPassword.Text)
                {
                    return Warn(MsgPasswordsNotMatch, txtConfirmPassword);
                }

                // Covers an account that is locked on the server, whose locked-out box was cleared
                // to unlock it, while no new password was typed.
                if (!IsNewLogin && _login.Copy != null && _login.Copy.IsLocked.GetValueOrDefault(false) && !chkLoginLockedOut.Checked && txtPassword.Text.Length == 0)
                {
                    // Yes sends the user back to type a password and stops the save; No ticks the
                    // box again and keeps the login locked, then goes on with the other checks.
                    if (MessageService.ShowQuestion(this, MsgUnlockingAccountPassword, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        txtPassword.Focus();
                        return false;
                    }

                    chkLoginLockedOut.Checked = true;
                    _login.IsLocked = true;
                }
            }

            if ((chkMapToCredentialWith.Checked && cboCredentialsWith.Text.Length == 0) || (chkMapToCredentialAdd.Checked && cboCredentialsAdd.Text.Length == 0))
            {
                // When both boxes are ticked and both lists are empty, focus goes to the With list
                // first.
                return Warn(MsgEnterCredentialName, chkMapToCredentialWith.Checked && cboCredentialsWith.Text.Length == 0 ? (Control)cboCredentialsWith : cboCredentialsAdd);
            }

            // Both credential options ticked with the same name, for example "cred1" in each list,
            // are rejected.
            if (chkMapToCredentialWith.Checked && chkMapToCredentialAdd.Checked && cboCredentialsWith.Text == cboCredentialsAdd.Text)
            {
                return Warn(MsgCredentialsNamesCannotByTheSame, cboCredentialsAdd);
            }

            return true;
        }

        private bool Warn(string message, Control control)
        {
            // Before the warning, Synchronize is given the General panel. Because Warn always
            // returns false, callers can write return Warn(...).
            Synchronize(tvSettings.Nodes, pnlGeneral);
            MessageService.ShowWarning(this, message);
            control.Focus();
            return false;
        }

        /// <summary>
        /// Shows the script of the login in place of the pages, or the pages again.
        /// </summary>
        private async void OnScript()
        {
            // The method is async void, so no caller can observe its exceptions; it catches them
            // here and shows the message instead.
            try
            {
                if (ViewMode == LoginEditorViewModes.Script)
                {
                    TreeNode node = tvSettings.SelectedNode;
                    // Leaving Script mode goes back to the panel of the selected tree node, or to
                    // the General panel when no node is selected.
                    Synchronize(tvSettings.Nodes, node == null ? pnlGeneral : (Panel)node.Tag);
                    lblTitle.Text = tvSettings.SelectedNode.Text;
                    tsbScript.Text = ToolStripButtonScriptText;
                    tsbScript.Image = ScriptImage;
                    return;
                }

                ShowPanel(pnlScript);
                sc.Panel1Collapsed = true;
                lblTitle.Text = ToolStripButtonScriptText;
                tsbScript.Text = ToolStripButtonScriptReturnModeText;
                tsbScript.Image = ScriptReturnModeImage;
                // A new login gets a Create query and an existing one an Alter query.
                await sse.GetQuery(IsNewLogin ? QueryTypes.Create : QueryTypes.Alter, false);
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex.Message);
            }
        }

        /// <summary>
        /// Picks a Windows user or group of the server's computer or domain as the login's name.
        /// </summary>
        private void OnSearchLogin()
        {
            if (adsoPickerDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Only the first selected object is used.
            ADsObject picked = adsoPickerDialog.SelectedObjects[0];
            string name = picked.Name;
            if (!string.IsNullOrEmpty(picked.ADsPath) && picked.ADsPath.StartsWith("WinNT://", StringComparison.OrdinalIgnoreCase))
            {
                string[] parts = picked.ADsPath.Substring("WinNT://".Length).Split('/');
                name = parts.Length > 1 ? parts[parts.Length - 2] + "\\" + parts[parts.Length - 1] : parts[0];
            }

            txtLoginName.Text = name;
            _login.Name = name;
            // Called after the name is set on _login so that the mapped users are filled for the
            // picked account.
            FillUsersMapped();
        }

        #endregion
        #region Enabled and visible parts

        /// <summary>
        /// Enables the parts of the General page that the kind of login and its state allow.
        /// </summary>
        private void EnabledGeneral()
        {
            bool isNew = IsNewLogin;
            bool windows = rdoWindowsAuthentication.Checked;
            bool sql = rdoSqlAuthentication.Checked;

            // A login's kind cannot change once it exists, so for an existing login only the
            // option already checked stays enabled; for a new login all four options are enabled.
            rdoWindowsAuthentication.Enabled = isNew || windows;
            rdoSqlAuthentication.Enabled = isNew || sql;
            rdoMappedToCertificate.Enabled = isNew || rdoMappedToCertificate.Checked;
            rdoMappedToAsymmetricKey.Enabled = isNew || rdoMappedToAsymmetricKey.Checked;
            txtLoginName.ReadOnly = !isNew && !CanRenameLogin;
            // Searching for a Windows account is offered only while a new Windows login is being
            // made.
            btnSearchLogin.Enabled = isNew && windows;

            txtPassword.Enabled = txtConfirmPassword.Enabled = sql;
            chkOldPassword.Enabled = sql && !isNew;
            txtOldPassword.Enabled = sql && !isNew && chkOldPassword.Checked;
            chkEnforcePasswordPolicy.Enabled = sql;
            // The password checks form a chain: expiration needs the policy, and must-change needs
            // expiration. Clearing the policy therefore disables both of the others.
            chkEnforcePasswordExpiration.Enabled = sql && chkEnforcePasswordPolicy.Checked;
            chkUserMustChangePassword.Enabled = sql && chkEnforcePasswordExpiration.Checked;
            // The locked-out box can only be used when the server copy is locked, so it can unlock
            // an account but cannot lock one.
            chkLoginLockedOut.Enabled = sql && !isNew && _login != null && _login.Copy != null && _login.Copy.IsLocked.GetValueOrDefault(false);

            // The certificate and key lists are fixed once the login exists.
            cboCertificates.Enabled = rdoMappedToCertificate.Checked && isNew;
            cboAsymmetricKeys.Enabled = rdoMappedToAsymmetricKey.Checked && isNew;
            cboCredentialsWith.Enabled = chkMapToCredentialWith.Checked;
            cboCredentialsAdd.Enabled = chkMapToCredentialAdd.Checked;
            // Default database and language apply only to Windows and SQL logins, not to logins
            // mapped to a certificate or key.
            cboDatabases.Enabled = cboLanguages.Enabled = windows || sql;
        }

        /// <summary>
        /// The users of a login can be mapped once it has a name.
        /// </summary>
        private void EnabledUserMapping()
        {
            // A blank or whitespace-only name disables the grid.
            dgvUsersMapped.Enabled = !string.IsNullOrWhiteSpace(txtLoginName.Text);
            ShowHideDatabaseRoles(dgvUsersMapped.CurrentRow);
        }

        /// <summary>
        /// Shows the database roles of the row's user while the user is mapped.
        /// </summary>
        private void ShowHideDatabaseRoles(DataGridViewRow row)
        {
            User user = row == null ? null : row.DataBoundItem as User;
            // A row that is not bound to a User, or a user whose IsUserMapped is null or false,
            // hides the roles grid.
            dgvDatabaseRoles.Visible = user != null && user.IsUserMapped.GetValueOrDefault(false);
        }

        /// <summary>
        /// The visibility a control was given (a control reads as hidden while its parents are).
        /// </summary>
        private static bool IsShown(Control control)
        {
            // Visible reads false while a parent is hidden, so a control whose parent is hidden
            // counts as shown. This lets the separator lines below be decided before their page is
            // displayed.
            return control.Visible || (control.Parent != null && !control.Parent.Visible);
        }

        private void VisibleToolStripHeader(bool visible)
        {
            // The header stays shown when either toolbar button is available, even if visible is
            // false; the plain line replaces it only when the header is hidden.
            tsHeader.Visible = visible || tsbScript.Available || tsbHelp.Available;
            lineHeader.Visible = !tsHeader.Visible;
        }

        private void VisibleSeparatorStatus()
        {
            // Each separator line is shown while at least one control of its group is shown.
            lineStatus.Visible = IsShown(chkPermissionToConnetToDatabase) || IsShown(chkLoginEnabled) || IsShown(chkLoginLockedOut);
        }

        private void VisibleEnforcePassword()
        {
            lineEnforcePassword.Visible = IsShown(chkEnforcePasswordPolicy) || IsShown(chkEnforcePasswordExpiration) || IsShown(chkUserMustChangePassword);
        }

        /// <summary>
        /// The certificate list follows its option; show true shows both (a login mapped to a
        /// certificate).
        /// </summary>
        private void VisibleMappedToCertificate(bool show)
        {
            // A false value never hides the option; it only leaves the option as it is before the
            // list and line follow it.
            if (show)
            {
                rdoMappedToCertificate.Visible = true;
            }

            cboCertificates.Visible = IsShown(rdoMappedToCertificate);
            lineMapped.Visible = IsShown(rdoMappedToCertificate) || IsShown(rdoMappedToAsymmetricKey);
        }

        /// <summary>
        /// The asymmetric key list follows its option; show true shows both (a login mapped to an
        /// asymmetric key).
        /// </summary>
        private void VisibleMappedToAsymmetricKey(bool show)
        {
            // Same rule as the certificate method: true forces the option visible, and false
            // leaves it as it is.
            if (show)
            {
                rdoMappedToAsymmetricKey.Visible = true;
            }

            cboAsymmetricKeys.Visible = IsShown(rdoMappedToAsymmetricKey);
            lineMapped.Visible = IsShown(rdoMappedToCertificate) || IsShown(rdoMappedToAsymmetricKey);
        }

        private void VisibleMapToCredentialWith()
        {
            // The list of credentials follows its check box, and the shared line stays while
            // either check box is shown.
            cboCredentialsWith.Visible = IsShown(chkMapToCredentialWith);
            lineCredentials.Visible = IsShown(chkMapToCredentialWith) || IsShown(chkMapToCredentialAdd);
        }

        private void VisibleMapToCredentialAdd()
        {
            cboCredentialsAdd.Visible = IsShown(chkMapToCredentialAdd);
            lineCredentials.Visible = IsShown(chkMapToCredentialWith) || IsShown(chkMapToCredentialAdd);
        }

        private void VisibleDefaultDatabase()
        {
            // The label follows its list, and the line under the defaults stays while either list
            // is shown.
            lblDefaultDatabase.Visible = IsShown(cboDatabases);
            lineDefaults.Visible = IsShown(cboDatabases) || IsShown(cboLanguages);
        }

        private void VisibleDefaultLanguage()
        {
            // Mirrors VisibleDefaultDatabase for the language list and its label.
            lblDefaultLanguage.Visible = IsShown(cboLanguages);
            lineDefaults.Visible = IsShown(cboDatabases) || IsShown(cboLanguages);
        }

        #endregion
    }
}
