/*
 * A WinForms user control that edits one SQL Server login through SMO wrapper objects. A settings
 * tree on the left has each node tagged with a panel, and choosing a node docks that panel to fill
 * pnlChanger. Init needs _connection to be set first. It reads the server version, unlocks the
 * panels, builds the SMO server, the master database and the login, and then runs RefreshData.
 * RefreshData fills every lookup combo, loads the login's details, copies them into the controls
 * and adjusts which controls are enabled. FillLogin does the reverse, writing the control state
 * back into _login. All of these steps share the _server, _database and _login fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SortOrder = System.Data.SqlClient.SortOrder;

namespace GarteRen.WF.Controls
{    
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(SqlLoginEditor), "Resources.sql_login_editor_16x16.png")]
    public sealed partial class SqlLoginEditor : UserControlBase, ISqlLoginEditor, ISqlLoginEditorLanguage, ISqlLoginEditorLanguageMessages, ISqlScriptEditorLanguage, ISqlLoginEditorVisible, ISqlLoginEditorConnection
    {
        #region Fields

        /// <summary>
        /// Image and texts for the script toolbar button; the return-mode pair is kept alongside,
        /// and the constructor shows the script text on the button.
        /// </summary>
        private System.Drawing.Image _scriptImage = DEFAULT_SCRIPT_IMAGE;
        private System.Drawing.Image _scriptReturnModeImage = DEFAULT_SCRIPT_RETURN_MODE_IMAGE;
        private string _btnScriptText = Properties.ResourcesLang.ISqlLoginEditorLanguage_ToolStripButtonScriptText;
        private string _btnScriptSettingsText = Properties.ResourcesLang.ISqlLoginEditorLanguage_ToolStripButtonScriptReturnModeText;
        /// <summary>
        /// Connection the editor works against. Init reads the server version from it, InitSmo
        /// builds the SMO server on it, and the object picker takes its computer name from it.
        /// </summary>
        private SqlConnection _connection;
        private bool _isInternalConnection = false;
        /// <summary>
        /// SMO objects built by InitSmo. _database always refers to master, which is where
        /// certificates and asymmetric keys are read from; _login is the login being edited.
        /// </summary>
        private SMO.Server _server;
        private SMO.Database _database;
        private SMO.Login _login;
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Parsed from SqlConnection.ServerVersion in Init, for example "15.00.2000" gives Major
        /// 15, Minor 0 and Build 2000.
        /// </summary>
        private Version _serverVersion;

        #endregion Fields 

        #region Designer Fields

        private IContainer components;
        private TableLayoutPanel tlpGeneral;
        private TextBox txtOldPassword;
        private ComboBox cboLanguages;
        private ComboBox cboDatabases;
        private TextBox txtConfirmPassword;
        private CheckBox chkOldPassword;
        private TextBox txtPassword;
        private Label lblConfirmPassword;
        private Label lblPassword;
        private TextBox txtLoginName;
        private RadioButton rdoWindowsAuthentication;
        private RadioButton rdoSqlAuthentication;
        private Label lblDefaultLanguage;
        private Label lblDefaultDatabase;
        private LineDouble lineDefaults;
        private LineDouble lineAuthentication;
        private Label lblLoginName;
        private SplitContainer sc;
        private TreeView tvSettings;
        private TableLayoutPanel tlpPanel2;
        private TableLayoutPanel tlpHeader;
        private PictureBox picTitle;
        private Label lblTitle;
        private TableLayoutPanel tlpButtons;
        private Button btnOK;
        private Button btnCancel;
        private Panel pnlChanger;
        private Panel pnlGeneral;
        private CheckBox chkEnforcePasswordPolicy;
        private CheckBox chkEnforcePasswordExpiration;
        private RadioButton rdoMappedToCertificate;
        private RadioButton rdoMappedToAsymmetricKey;
        private LineDouble lineCredentials;
        private LineDouble lineMapped;
        private CheckBox chkMapToCredentialWith;
        private ComboBox cboCredentialsWith;
        private ComboBox cboCertificates;
        private ComboBox cboAsymmetricKeys;
        private ToolStrip tsHeader;
        private ToolStripButton tsbScript;
        private ToolStripButton tsbHelp;
        private LineDouble lineButtonsSeparator;
        private CheckBox chkMapToCredentialAdd;
        private ComboBox cboCredentialsAdd;
        private CheckBox chkLoginLockedOut;
        private CheckBox chkLoginEnabled;
        private CheckBox chkPermissionToConnetToDatabase;
        private LineDouble lineStatus;
        private CheckBox chkUserMustChangePassword;
        private LineDouble lineEnforcePassword;
        private TableLayoutPanel tlpSqlLoginEditor;
        private Panel pnlServerRoles;
        private Panel pnlScript;
        private SqlScriptEditor sse;
        private DataGridView dgvServerRoles;
        private BindingSource serverRoleBindingSource;
        private DataGridViewCheckBoxColumn isLoginMemberDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private Panel pnlUserMapping;
        private SplitContainer scUserMapping;
        private DataGridView dgvUsersMapped;
        private DataGridView dgvDatabaseRoles;
        private BindingSource userBindingSource;
        private BindingSource userRolesBindingSource;
        private DataGridViewCheckBoxColumn userMappingIsUserMember;
        private DataGridViewTextBoxColumn userMappingDatabaseRole;
        private ADsObjectPickerDialog adsoPickerDialog;
        private TableLayoutPanel tlpLoginName;
        private Button btnSearchLogin;
        private LineDouble lineHeader;
        private DataGridViewCheckBoxColumn userMappingIsUserMapped;
        private DataGridViewTextBoxColumn userMappingDatabase;
        private DataGridViewTextBoxColumn userMappingUser;
        private DataGridViewTextBoxColumn userMappingDefaultSchema;

        #endregion Designer Fields

        #region Constructors (1) 

        /// <summary>
        /// Passes the language interface type to the base class. It then sets the default images,
        /// ties tree nodes to panels and selects the General panel. At run time it locks the
        /// editing panels until Init is called, and it loads the localized validation messages.
        /// </summary>
        public SqlLoginEditor() : base(typeof(ISqlLoginEditorLanguage))
        {
            InitializeComponent();
            
            this.TitleImage = DEFAULT_TITLE_IMAGE;
            this.ScriptImage = DEFAULT_SCRIPT_IMAGE;
            this.ScriptReturnModeImage = DEFAULT_SCRIPT_RETURN_MODE_IMAGE;
            this.HelpImage = DEFAULT_HELP_32X32_IMAGE;
            this.SearchLoginImage = DEFAULT_SEARCH_LOGIN_IMAGE;

            // Must run before Synchronize, because Synchronize finds the General node only through
            // the panel stored in its Tag.
            NodesSettings();

            Synchronize(this.tvSettings.Nodes, this.pnlGeneral);

            // SelectedNode is set by the Synchronize call just above, so the title shows the
            // General node's text.
            this.lblTitle.Text = tvSettings.SelectedNode.Text;
            this.txtLoginName.ReadOnly = false;
            this.tsbScript.Text = _btnScriptText;

            this.scUserMapping.SplitterDistance = 70;
            this.dgvServerRoles.ColumnHeadersHeight = DEFAULT_DGV_COLUMN_HEADERS_HEIGHT;
            this.dgvServerRoles.RowTemplate.Height = DEFAULT_DGV_ROW_TEMPLATE_HEIGHT;
            this.dgvUsersMapped.ColumnHeadersHeight = DEFAULT_DGV_COLUMN_HEADERS_HEIGHT;
            this.dgvUsersMapped.RowTemplate.Height = DEFAULT_DGV_ROW_TEMPLATE_HEIGHT;
            this.dgvDatabaseRoles.ColumnHeadersHeight = DEFAULT_DGV_COLUMN_HEADERS_HEIGHT;
            this.dgvDatabaseRoles.RowTemplate.Height = 25;

            // In the designer everything stays enabled. At run time the panels, the script button
            // and OK stay disabled until Init calls Lock(false).
            Lock(!this.DesignMode);


            MsgEnterLoginName = Properties.ResourcesLang.ISqlLoginEditorLanguageMessages_MsgEnterLoginName;
            MsgEnterPassword = Properties.ResourcesLang.ISqlLoginEditorLanguageMessages_MsgEnterPassword;
            MsgPasswordsNotMatch = Properties.ResourcesLang.ISqlLoginEditorLanguageMessages_MsgPasswordsNotMatch;
            MsgEnterCredentialName = Properties.ResourcesLang.ISqlLoginEditorLanguageMessages_MsgEnterCredentialName;
            MsgCredentialsNamesCannotByTheSame = Properties.ResourcesLang.ISqlLoginEditorLanguageMessages_MsgCredentialsNamesCannotByTheSame;
            MsgUnlockingAccountPassword = Properties.ResourcesLang.ISqlLoginEditorLanguageMessages_MsgUnlockingAccountPassword;

            // Subscribed last, after the script editor child control exists through
            // InitializeComponent.
            this.sse.GetQueryClick += sse_GetQueryClick;
        }

        #endregion Constructors 

        #region Events (2) 

        /// <summary>
        /// Raised through OnButtonClick; a subscriber sets Handled on the event args to report that
        /// it dealt with the button.
        /// </summary>
        [Category("SqlLoginEditor")]
        [SRDescription("GarteRen_WF_Controls_SqlLoginEditor_ButtonClick_SUMMARY")]
        public event EventHandler<ClickEventArgs> ButtonClick;

        [Category("SqlLoginEditor")]
        [SRDescription("GarteRen_WF_Controls_SqlLoginEditor_AfterExecute_SUMMARY")]
        public event EventHandler<SqlLoginEditorAfterExecuteEventArgs> AfterExecute;

        #endregion Events

        #region Methods

        #region :: EXTERNAL EVENT METHODS ::

        /// <summary>
        /// Returns the Handled flag a subscriber set. It returns false when there are no
        /// subscribers, and also when a handler throws, because the exception is swallowed here.
        /// </summary>
        private bool OnButtonClick(Buttons button)
        {
            try
            {
                if (ButtonClick != null)
                {
                    var cea = new ClickEventArgs(button);
                    ButtonClick(this, cea);
                    return cea.Handled;
                }
            }
            catch
            {
            }
            return false;
        }

        #endregion :: EXTERNAL EVENT METHODS ::

        #region ::GENERAL CONTROLS::
        /// <summary>
        /// Stores each settings panel in the Tag of its tree node, looked up by node key.
        /// Synchronize and node selection rely on these tags to match nodes to panels. BeginUpdate
        /// and EndUpdate hold back redrawing while the tags are assigned.
        /// </summary>
        private void NodesSettings()
        {
            this.tvSettings.BeginUpdate();
            this.tvSettings.Nodes["nodeGeneral"].Tag = this.pnlGeneral;
            this.tvSettings.Nodes["nodeServerRoles"].Tag = this.pnlServerRoles;
            this.tvSettings.Nodes["nodeUserMapping"].Tag = this.pnlUserMapping;
            this.tvSettings.EndUpdate();
        }

        /// <summary>
        /// Depth-first search for the node whose Tag is the given panel. When found, it expands and
        /// selects that node and docks the panel, unless the panel is already filling. Only tagged
        /// nodes are descended into, so children of an untagged node are never searched.
        /// </summary>
        private void Synchronize(TreeNodeCollection nodes, Panel panel)
        {
            // Uncollapses the tree pane before the null checks, so the tree shows even when
            // nothing is synchronized.
            sc.Panel1Collapsed = false;
            if (nodes == null || panel == null) return;
            foreach (TreeNode n in nodes)
            {
                if (n.Tag != null)
                {
                    if (n.Tag.Equals(panel))
                    {
                        n.Expand();
                        n.EnsureVisible();
                        this.tvSettings.SelectedNode = n;
                        if (panel.Dock != DockStyle.Fill)
                        {
                            ShowPanel(panel);
                        }
                        return;
                    }
                    else
                    {
                        if (n.Nodes.Count > 0)
                        {
                            Synchronize(n.Nodes, panel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the given panel the one filling pnlChanger. It first undocks the panel that
        /// currently fills, then docks the new one and brings it to the front. IsFrontedPanel
        /// relies on at most one panel being Fill-docked at a time.
        /// </summary>
        private void ShowPanel(Panel panel)
        {
            if (panel == null || panel.Dock == DockStyle.Fill) return;

            // Position and size are matched to pnlChanger before docking, so the panel already has
            // the right bounds while another panel is still on top.
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Size = pnlChanger.Size;
            foreach (Panel child in pnlChanger.Controls.OfType<Panel>())
            {
                if (child.Dock == DockStyle.Fill)
                {
                    child.Dock = DockStyle.None;
                    break;
                }
            }

            panel.Dock = DockStyle.Fill;
            panel.BringToFront();
        }

        /// <summary>
        /// True only when the panel is a child of pnlChanger, is Fill-docked and is visible, which
        /// is the state ShowPanel leaves the current page in.
        /// </summary>
        private bool IsFrontedPanel(Panel panel)
        {
            foreach (Panel p in pnlChanger.Controls.OfType<Panel>())
            {
                if (p.Equals(panel) && p.Dock == DockStyle.Fill && p.Visible) return true;
            }
            return false;
        }

        /// <summary>
        /// Normalized server name from the connection. Init gives it to the object picker dialog so
        /// the picker is pointed at that computer.
        /// </summary>
        private string GetComputerNameFromConnection()
        {
            var si = new GarteRen.WF.Data.SqlClient.ServerInstanceInfo(_connection);
            return si.ServerNameNormalized;
        }

        /// <summary>
        /// true disables every child panel of pnlChanger plus the script and OK buttons. The tree
        /// and Cancel are not touched, so the user can still browse pages and leave.
        /// </summary>
        private void Lock(bool disable)
        {
            foreach (Panel p in pnlChanger.Controls.OfType<Panel>())
            {
                p.Enabled = !disable;
            }

            this.tsbScript.Enabled = !disable;
            this.btnOK.Enabled = !disable;
        }

        /// <summary>
        /// Sets up the editor for loginName on the current _connection. The order matters: the
        /// version is read, the controls are unlocked, the SMO objects are built, and then the data
        /// is loaded and shown. An empty or null name is treated as a new login by LoadData. The
        /// wait cursor is reset in the finally block even if a step throws.
        /// </summary>
        private void Init(string loginName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                _serverVersion = new Version(_connection.ServerVersion);

                Lock(false);

                InitSmo(_connection, loginName);

                RefreshData();

                // If another page (for example the script page) was in front, returns to General
                // and puts the script button back to its normal text and image.
                if (!IsFrontedPanel(pnlGeneral))
                {
                    Synchronize(this.tvSettings.Nodes, this.pnlGeneral);
                    this.tsbScript.Text = this.ToolStripButtonScriptText;
                    this.tsbScript.Image = this.ScriptImage;
                }

                this.adsoPickerDialog.ComputerName = GetComputerNameFromConnection();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The login and everything loaded afterwards hangs off these two objects. Certificates and
        /// asymmetric keys come from master through _database.
        /// </summary>
        private void InitSmo(SqlConnection connection, string loginName)
        {
            _server = new SMO.Server(connection);
            _database = new SMO.Database(_server, "master");

            InitLogin(loginName);
        }

        /// <summary>
        /// Releases the login object from an earlier Init before creating the new one, so calling
        /// Init again replaces the edited login.
        /// </summary>
        private void InitLogin(string loginName)
        {
            if (_login != null) _login.Dispose();
            _login = new SMO.Login(_server, loginName);
        }

        /// <summary>
        /// LoadData must come first, because FillControls selects combo items that only exist once
        /// the lists are bound.
        /// </summary>
        private void RefreshData()
        {
            LoadData();
            FillControls();
            EnabledControls();
        }

        /// <summary>
        /// Binds all lookup combos, then loads the login. A login with a name is loaded from the
        /// server; if that gives it an Id it exists, and its credentials and roles are read too.
        /// Mapped users are gathered across every database. An existing login then gets a copy of
        /// its loaded state. A new login instead gets the full server role list, with only public
        /// marked.
        /// </summary>
        private void LoadData()
        {
            LoadCertificates();
            LoadAsymmetricKeys();
            LoadCredentials();
            LoadDatabases();
            LoadLanguages();

            if (!string.IsNullOrEmpty(_login.Name))
            {
                _login.Load();
                if (_login.Id.HasValue)
                {
                    _login.LoadCredentials();
                    _login.LoadRoles(false, true);
                }
            }


            // A separate database list at UseDbAccess level, used only for user mapping. It is not
            // the Minimum-level list behind the default-database combo.
            var databases = new Collections.Generic.SortableBindingList<SMO.Database>();
            SMO.Database.GetDatabases(_server, databases, false, SMO.ScriptLevels.UseDbAccess);

            _login.LoadUsersMapped(databases, false);
            
            if (_login.Id.HasValue)
            {
                _login.CreateCopy();
            }
            else
            {
                _login.Roles.Clear();
                SMO.ServerRole.GetServerRoles(_server, _login.Roles, SMO.ScriptLevels.Standard);
                // Single throws unless exactly one role is named "public". The comparison ignores
                // case through ToLower, so "Public" also matches.
                var role = _login.Roles.Single(item => item.Name.ToLower() == "public");
                role.IsLoginMember = true;
            }
        }

        /// <summary>
        /// Certificates from master, sorted by name. A blank entry is inserted at index 0 after
        /// sorting, so the list starts with "no certificate" and that entry is selected.
        /// FillControlsGeneral finds the actual certificate by name later.
        /// </summary>
        private void LoadCertificates()
        {
            var certificates = new Collections.Generic.SortableBindingList<SMO.Certificate>();
            SMO.Certificate.GetCertificates(_database, certificates, true, SMO.ScriptLevels.Minimum);
            certificates.Items.Sort(new GarteRen.WF.Collections.Sorter<SMO.Certificate>("Name", SortOrder.Ascending));
            certificates.Insert(0, new SMO.Certificate(_database, ""));

            cboCertificates.DisplayMember = "Name";
            cboCertificates.ValueMember = "Name";
            cboCertificates.DataSource = certificates;
            cboCertificates.SelectedIndex = 0;
        }

        /// <summary>
        /// Same pattern as LoadCertificates: a name-sorted list of asymmetric keys from master,
        /// with a blank first entry that starts selected.
        /// </summary>
        private void LoadAsymmetricKeys()
        {
            var asymmetricKeys = new Collections.Generic.SortableBindingList<SMO.AsymmetricKey>();
            SMO.AsymmetricKey.GetAsymmetricKeys(_database, asymmetricKeys, SMO.ScriptLevels.Minimum);
            asymmetricKeys.Items.Sort(new GarteRen.WF.Collections.Sorter<SMO.AsymmetricKey>("Name", SortOrder.Ascending));
            asymmetricKeys.Insert(0, new SMO.AsymmetricKey(_database, ""));

            cboAsymmetricKeys.DisplayMember = "Name";
            cboAsymmetricKeys.ValueMember = "Name";
            cboAsymmetricKeys.DataSource = asymmetricKeys;
            cboAsymmetricKeys.SelectedIndex = 0;
        }

        /// <summary>
        /// One credential list feeds both combos. The "with" combo shows all credentials plus a
        /// blank entry at the top. The "add" combo gets a new List holding only credentials whose
        /// MapType is None. FillControlsGeneral depends on that List type when it adds an entry.
        /// </summary>
        private void LoadCredentials()
        {
            var credentialsWith = new Collections.Generic.SortableBindingList<SMO.Credential>();
            SMO.Credential.GetCredentials(_server, credentialsWith, SMO.ScriptLevels.Standard);
            credentialsWith.Items.Sort(new GarteRen.WF.Collections.Sorter<SMO.Credential>("Name", SortOrder.Ascending));
            credentialsWith.Insert(0, new SMO.Credential(_server, ""));

            cboCredentialsWith.DisplayMember = "Name";
            cboCredentialsWith.ValueMember = "Name";
            cboCredentialsWith.DataSource = credentialsWith;
            cboCredentialsWith.SelectedIndex = 0;

            cboCredentialsAdd.DisplayMember = "Name";
            cboCredentialsAdd.ValueMember = "Name";
            cboCredentialsAdd.DataSource = credentialsWith.Where(item => item.MapType == SMO.CredentialMapType.None).ToList();
            cboCredentialsAdd.SelectedIndex = 0;
        }

        /// <summary>
        /// Server databases sorted by name, with master preselected. Master is also the fallback
        /// FillControlsGeneral uses when the login has no default database.
        /// </summary>
        private void LoadDatabases()
        {
            var databases = new Collections.Generic.SortableBindingList<SMO.Database>();
            SMO.Database.GetDatabases(_server, databases, false, SMO.ScriptLevels.Minimum);
            databases.Items.Sort(new GarteRen.WF.Collections.Sorter<SMO.Database>("Name", SortOrder.Ascending));

            cboDatabases.DisplayMember = "Name";
            cboDatabases.ValueMember = "Name";
            cboDatabases.DataSource = databases;
            cboDatabases.SelectedIndex = Windows.Forms.ComboBoxEx.FindIndex(cboDatabases, "master");
        }

        /// <summary>
        /// Languages sorted and shown by Alias, with english preselected as the fallback default.
        /// </summary>
        private void LoadLanguages()
        {
            var languages = new Collections.Generic.SortableBindingList<SMO.Language>();
            SMO.Language.GetLanguages(_server, languages, SMO.ScriptLevels.Minimum);
            languages.Items.Sort(new GarteRen.WF.Collections.Sorter<SMO.Language>("Alias", SortOrder.Ascending));

            cboLanguages.DisplayMember = "Alias";
            cboLanguages.ValueMember = "Alias";
            cboLanguages.DataSource = languages;
            cboLanguages.SelectedIndex = Windows.Forms.ComboBoxEx.FindIndex(cboLanguages, "english");
        }

        private void FillControls()
        {
            FillControlsGeneral();
            FillControlsServerRolesLogin();
            FillControlsUsersMapped();
        }

        /// <summary>
        /// Copies _login into the General page. The password fields are always cleared, because an
        /// existing password is never shown. Nullable flags count as false, so a null
        /// DenyWindowsLogin leaves the permission box checked, and a null IsDisabled leaves the
        /// enabled box checked.
        /// </summary>
        private void FillControlsGeneral()
        {
            this.txtPassword.Text = "";
            this.txtConfirmPassword.Text = "";
            this.txtOldPassword.Text = "";
            this.chkOldPassword.Checked = false;

            this.txtLoginName.Text = _login.Name;
            this.chkPermissionToConnetToDatabase.Checked = !_login.DenyWindowsLogin.GetValueOrDefault(false);
            this.chkLoginEnabled.Checked = !_login.IsDisabled.GetValueOrDefault(false);
            this.chkLoginLockedOut.Checked = _login.IsLocked.GetValueOrDefault(false);
            
            // Windows users and Windows groups both map to the Windows radio. Only SQL logins copy
            // the password policy flags, and certificate and key logins also show their mapping
            // combo.
            switch (_login.LoginType)
            {
                case SMO.LoginTypes.WindowsUser:
                case SMO.LoginTypes.WindowsGroup:
                    this.rdoWindowsAuthentication.Checked = true;                    
                    break;
                case SMO.LoginTypes.SqlLogin:
                    this.rdoSqlAuthentication.Checked = true;
                    this.chkEnforcePasswordPolicy.Checked = _login.EnforcePasswordPolicy.GetValueOrDefault(false);
                    this.chkEnforcePasswordExpiration.Checked = _login.EnforcePasswordExpiration.GetValueOrDefault(false);
                    this.chkUserMustChangePassword.Checked = _login.MustChangePassword.GetValueOrDefault(false);
                    break;
                case SMO.LoginTypes.Certificate:
                    this.rdoMappedToCertificate.Checked = true;
                    this.cboCertificates.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboCertificates, _login.Certificate);
                    this.VisibleMappedToCertificate(true);
                    break;
                case SMO.LoginTypes.AsymmetricKey:
                    this.rdoMappedToAsymmetricKey.Checked = true;
                    this.cboAsymmetricKeys.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboAsymmetricKeys, _login.AsymmetricKey);
                    this.VisibleMappedToAsymmetricKey(true);
                    break;
            }

            if (!string.IsNullOrEmpty(_login.Credential))
            {
                this.chkMapToCredentialWith.Checked = true;
                this.cboCredentialsWith.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboCredentialsWith, _login.Credential);
            }
            else
            {
                this.chkMapToCredentialWith.Checked = false;
                this.cboCredentialsWith.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboCredentialsWith, "");
            }

            // SingleOrDefault throws if the login has more than one Add-type credential; none
            // leaves the box unchecked and selects the blank entry.
            var credential = _login.Credentials.SingleOrDefault(item => item.MapType == SMO.CredentialMapType.Add);
            if (credential != null)
            {
                this.chkMapToCredentialAdd.Checked = true;                
                int index = Windows.Forms.ComboBoxEx.FindIndex(this.cboCredentialsAdd, credential.Name);                
                // The "add" combo lists only credentials of MapType None. A credential already
                // mapped to this login is therefore usually missing, and the else branch has to
                // add it.
                if (index > -1)
                {
                    this.cboCredentialsAdd.SelectedIndex = index;
                }
                else
                {
                    // The cast holds because LoadCredentials bound a List. The data source is set
                    // to null and then reassigned so the combo rebuilds its items from the changed
                    // list. The members are set again before the data source is reassigned.
                    var dataSource = (List<SMO.Credential>)this.cboCredentialsAdd.DataSource;
                    dataSource.Add(credential);
                    dataSource.Sort(new GarteRen.WF.Collections.Sorter<SMO.Credential>("Name", SortOrder.Ascending));
                    this.cboCredentialsAdd.DataSource = null;
                    this.cboCredentialsAdd.DisplayMember = "Name";
                    this.cboCredentialsAdd.ValueMember = "Name";
                    this.cboCredentialsAdd.DataSource = dataSource;
                    this.cboCredentialsAdd.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboCredentialsAdd, credential.Name);
                }
            }
            else
            {
                this.chkMapToCredentialAdd.Checked = false;
                this.cboCredentialsAdd.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboCredentialsAdd, "");
            }

            // An empty default database falls back to master, and below an empty language alias
            // falls back to english, matching the preselections in LoadDatabases and
            // LoadLanguages.
            if (string.IsNullOrEmpty(_login.DefaultDatabase))
            {
                this.cboDatabases.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboDatabases, "master");
            }
            else
            {
                this.cboDatabases.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboDatabases, _login.DefaultDatabase);
            }

            if (string.IsNullOrEmpty(_login.LanguageAlias))
            {
                this.cboLanguages.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboLanguages, "english");
            }
            else
            {
                this.cboLanguages.SelectedItem = Windows.Forms.ComboBoxEx.FindItem(cboLanguages, _login.LanguageAlias);
            }
        }

        /// <summary>
        /// Binds the role grid straight to _login.Roles, so ticking a role changes the login object
        /// with no separate copy-back step.
        /// </summary>
        private void FillControlsServerRolesLogin()
        {
            this.serverRoleBindingSource.ResetBindings(false);
            this.serverRoleBindingSource.DataSource = _login.Roles;
        }

        /// <summary>
        /// Binds the mapping grid straight to _login.UsersMapped; FillUsersMapped later completes
        /// the rows the user ticked.
        /// </summary>
        private void FillControlsUsersMapped()
        {
            this.userBindingSource.ResetBindings(false);
            this.userBindingSource.DataSource = _login.UsersMapped;
        }

        /// <summary>
        /// FillLoginGeneral must run first, because FillUsersMapped copies the login's Name and
        /// LoginType into each mapped user.
        /// </summary>
        private void FillLogin()
        {
            FillLoginGeneral();
            FillUsersMapped();
        }

        /// <summary>
        /// Writes the General page into _login. Every optional property is first reset to null, so
        /// only the values that belong to the chosen authentication kind are set. LoginType changes
        /// only for a new login; an existing login keeps its type whatever radio is checked. Sid is
        /// always left null.
        /// </summary>
        private void FillLoginGeneral()
        {
            _login.Name = this.txtLoginName.Text;
            _login.DenyWindowsLogin = !this.chkPermissionToConnetToDatabase.Checked;
            _login.IsDisabled = !this.chkLoginEnabled.Checked;
            _login.IsLocked = null;
            _login.EnforcePasswordPolicy = null;
            _login.EnforcePasswordExpiration = null;
            _login.Certificate = null;
            _login.AsymmetricKey = null;
            _login.Credential = null;
            _login.CredentialAdd = null;
            _login.DefaultDatabase = null;
            _login.Language = null;
            _login.Sid = null;
            _login.LanguageAlias = null;

            // Only the Windows and SQL branches set the default database and language. Certificate
            // and asymmetric-key logins leave them null. IsLocked and the password policy flags
            // are set only for SQL logins.
            if (this.rdoWindowsAuthentication.Checked)
            {
                if (IsNewLogin) _login.LoginType = SMO.LoginTypes.WindowsUser;
                _login.DefaultDatabase = this.cboDatabases.Text;
                _login.Language = ((SMO.Language)this.cboLanguages.SelectedItem).Name;
                _login.LanguageAlias = ((SMO.Language)this.cboLanguages.SelectedItem).Alias;
            }
            else if (this.rdoSqlAuthentication.Checked)
            {
                if (IsNewLogin) _login.LoginType = SMO.LoginTypes.SqlLogin;
                _login.IsLocked = this.chkLoginLockedOut.Checked;
                _login.EnforcePasswordPolicy = this.chkEnforcePasswordPolicy.Checked;
                _login.EnforcePasswordExpiration = this.chkEnforcePasswordExpiration.Checked;
                _login.DefaultDatabase = this.cboDatabases.Text;
                _login.Language = ((SMO.Language)this.cboLanguages.SelectedItem).Name;
                _login.LanguageAlias = ((SMO.Language)this.cboLanguages.SelectedItem).Alias;
            }
            else if (this.rdoMappedToCertificate.Checked)
            {
                if (IsNewLogin) _login.LoginType = SMO.LoginTypes.Certificate;
                _login.Certificate = this.cboCertificates.Text;
            }
            else if (this.rdoMappedToAsymmetricKey.Checked)
            {
                if (IsNewLogin) _login.LoginType = SMO.LoginTypes.AsymmetricKey;
                _login.AsymmetricKey = this.cboAsymmetricKeys.Text;
            }

            if (this.chkMapToCredentialWith.Checked)
            {
                _login.Credential = this.cboCredentialsWith.Text;
            }
            else
            {
                _login.Credential = null;
            }

            if (this.chkMapToCredentialAdd.Checked)
            {
                _login.CredentialAdd = this.cboCredentialsAdd.Text;
            }
            else
            {
                _login.CredentialAdd = null;
            }
        }

        /// <summary>
        /// Only rows whose IsUserMapped is true are stamped with this login's name and type and the
        /// fixed user type; unticked rows keep their values.
        /// </summary>
        private void FillUsersMapped()
        {
            foreach (var u in _login.UsersMapped)
            {
                if (u.IsUserMapped.GetValueOrDefault(false))
                {
                    u.LoginName = _login.Name;
                    u.LoginType = _login.LoginType;
                    u.UserType = SMO.UserTypes.WinUserWinGroupSqlLogin;
                }
            }
        }
      
        /// <summary>
        /// Runs after FillControls in RefreshData, once the controls hold the login's values, and
        /// updates the General and User Mapping pages in that order.
        /// </summary>
        private void EnabledControls()
        {
            EnabledGeneral();
            EnabledUserMapping();
        }
        #endregion :: GENERAL CONTROLS::

        #endregion Methods 
    }
}
