namespace GarteRen.WF.Controls
{
    public sealed partial class SqlLoginEditor : UserControlBase, ISqlLoginEditor, ISqlLoginEditorLanguage, ISqlLoginEditorLanguageMessages, ISqlScriptEditorLanguage, ISqlLoginEditorVisible, ISqlLoginEditorConnection
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Ogólne");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Role serwera");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Mapowanie użytkownika");
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.rdoWindowsAuthentication = new System.Windows.Forms.RadioButton();
            this.lblDefaultLanguage = new System.Windows.Forms.Label();
            this.lblDefaultDatabase = new System.Windows.Forms.Label();
            this.txtOldPassword = new System.Windows.Forms.TextBox();
            this.cboLanguages = new System.Windows.Forms.ComboBox();
            this.cboDatabases = new System.Windows.Forms.ComboBox();
            this.txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.chkOldPassword = new System.Windows.Forms.CheckBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lineAuthentication = new GarteRen.WF.Controls.LineDouble();
            this.lblLoginName = new System.Windows.Forms.Label();
            this.rdoSqlAuthentication = new System.Windows.Forms.RadioButton();
            this.lineDefaults = new GarteRen.WF.Controls.LineDouble();
            this.lineMapped = new GarteRen.WF.Controls.LineDouble();
            this.rdoMappedToCertificate = new System.Windows.Forms.RadioButton();
            this.cboCertificates = new System.Windows.Forms.ComboBox();
            this.chkMapToCredentialWith = new System.Windows.Forms.CheckBox();
            this.cboCredentialsWith = new System.Windows.Forms.ComboBox();
            this.cboAsymmetricKeys = new System.Windows.Forms.ComboBox();
            this.rdoMappedToAsymmetricKey = new System.Windows.Forms.RadioButton();
            this.lineCredentials = new GarteRen.WF.Controls.LineDouble();
            this.chkLoginLockedOut = new System.Windows.Forms.CheckBox();
            this.chkLoginEnabled = new System.Windows.Forms.CheckBox();
            this.chkPermissionToConnetToDatabase = new System.Windows.Forms.CheckBox();
            this.lineStatus = new GarteRen.WF.Controls.LineDouble();
            this.chkUserMustChangePassword = new System.Windows.Forms.CheckBox();
            this.lineEnforcePassword = new GarteRen.WF.Controls.LineDouble();
            this.chkEnforcePasswordExpiration = new System.Windows.Forms.CheckBox();
            this.chkEnforcePasswordPolicy = new System.Windows.Forms.CheckBox();
            this.cboCredentialsAdd = new System.Windows.Forms.ComboBox();
            this.chkMapToCredentialAdd = new System.Windows.Forms.CheckBox();
            this.tlpLoginName = new System.Windows.Forms.TableLayoutPanel();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.btnSearchLogin = new System.Windows.Forms.Button();
            this.sc = new System.Windows.Forms.SplitContainer();
            this.tvSettings = new System.Windows.Forms.TreeView();
            this.tlpPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tlpHeader = new System.Windows.Forms.TableLayoutPanel();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tsHeader = new System.Windows.Forms.ToolStrip();
            this.tsbScript = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.lineHeader = new GarteRen.WF.Controls.LineDouble();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lineButtonsSeparator = new GarteRen.WF.Controls.LineDouble();
            this.pnlChanger = new System.Windows.Forms.Panel();
            this.pnlGeneral = new System.Windows.Forms.Panel();
            this.pnlUserMapping = new System.Windows.Forms.Panel();
            this.scUserMapping = new System.Windows.Forms.SplitContainer();
            this.dgvUsersMapped = new System.Windows.Forms.DataGridView();
            this.userMappingIsUserMapped = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.userMappingDatabase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userMappingUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userMappingDefaultSchema = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvDatabaseRoles = new System.Windows.Forms.DataGridView();
            this.userMappingIsUserMember = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.userMappingDatabaseRole = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userRolesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlServerRoles = new System.Windows.Forms.Panel();
            this.dgvServerRoles = new System.Windows.Forms.DataGridView();
            this.isLoginMemberDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serverRoleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.pnlScript = new System.Windows.Forms.Panel();
            this.sse = new GarteRen.WF.Controls.SqlScriptEditor();
            this.tlpSqlLoginEditor = new System.Windows.Forms.TableLayoutPanel();
            this.adsoPickerDialog = new GarteRen.WF.Controls.ADsObjectPickerDialog();
            this.tlpGeneral.SuspendLayout();
            this.tlpLoginName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc)).BeginInit();
            this.sc.Panel1.SuspendLayout();
            this.sc.Panel2.SuspendLayout();
            this.sc.SuspendLayout();
            this.tlpPanel2.SuspendLayout();
            this.tlpHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.tsHeader.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.pnlChanger.SuspendLayout();
            this.pnlGeneral.SuspendLayout();
            this.pnlUserMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scUserMapping)).BeginInit();
            this.scUserMapping.Panel1.SuspendLayout();
            this.scUserMapping.Panel2.SuspendLayout();
            this.scUserMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsersMapped)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatabaseRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userRolesBindingSource)).BeginInit();
            this.pnlServerRoles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvServerRoles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverRoleBindingSource)).BeginInit();
            this.pnlScript.SuspendLayout();
            this.tlpSqlLoginEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpGeneral
            // 
            this.tlpGeneral.AutoScroll = true;
            this.tlpGeneral.AutoSize = true;
            this.tlpGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpGeneral.ColumnCount = 2;
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneral.Controls.Add(this.rdoWindowsAuthentication, 0, 5);
            this.tlpGeneral.Controls.Add(this.lblDefaultLanguage, 0, 21);
            this.tlpGeneral.Controls.Add(this.lblDefaultDatabase, 0, 20);
            this.tlpGeneral.Controls.Add(this.txtOldPassword, 1, 9);
            this.tlpGeneral.Controls.Add(this.cboLanguages, 1, 21);
            this.tlpGeneral.Controls.Add(this.cboDatabases, 1, 20);
            this.tlpGeneral.Controls.Add(this.txtConfirmPassword, 1, 8);
            this.tlpGeneral.Controls.Add(this.chkOldPassword, 0, 9);
            this.tlpGeneral.Controls.Add(this.txtPassword, 1, 7);
            this.tlpGeneral.Controls.Add(this.lblConfirmPassword, 0, 8);
            this.tlpGeneral.Controls.Add(this.lblPassword, 0, 7);
            this.tlpGeneral.Controls.Add(this.lineAuthentication, 0, 4);
            this.tlpGeneral.Controls.Add(this.lblLoginName, 0, 0);
            this.tlpGeneral.Controls.Add(this.rdoSqlAuthentication, 0, 6);
            this.tlpGeneral.Controls.Add(this.lineDefaults, 0, 19);
            this.tlpGeneral.Controls.Add(this.lineMapped, 0, 13);
            this.tlpGeneral.Controls.Add(this.rdoMappedToCertificate, 0, 14);
            this.tlpGeneral.Controls.Add(this.cboCertificates, 1, 14);
            this.tlpGeneral.Controls.Add(this.chkMapToCredentialWith, 0, 17);
            this.tlpGeneral.Controls.Add(this.cboCredentialsWith, 1, 17);
            this.tlpGeneral.Controls.Add(this.cboAsymmetricKeys, 1, 15);
            this.tlpGeneral.Controls.Add(this.rdoMappedToAsymmetricKey, 0, 15);
            this.tlpGeneral.Controls.Add(this.lineCredentials, 0, 16);
            this.tlpGeneral.Controls.Add(this.chkLoginLockedOut, 1, 3);
            this.tlpGeneral.Controls.Add(this.chkLoginEnabled, 0, 3);
            this.tlpGeneral.Controls.Add(this.chkPermissionToConnetToDatabase, 0, 2);
            this.tlpGeneral.Controls.Add(this.lineStatus, 0, 1);
            this.tlpGeneral.Controls.Add(this.chkUserMustChangePassword, 0, 12);
            this.tlpGeneral.Controls.Add(this.lineEnforcePassword, 0, 10);
            this.tlpGeneral.Controls.Add(this.chkEnforcePasswordExpiration, 1, 11);
            this.tlpGeneral.Controls.Add(this.chkEnforcePasswordPolicy, 0, 11);
            this.tlpGeneral.Controls.Add(this.cboCredentialsAdd, 1, 18);
            this.tlpGeneral.Controls.Add(this.chkMapToCredentialAdd, 0, 18);
            this.tlpGeneral.Controls.Add(this.tlpLoginName, 1, 0);
            this.tlpGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGeneral.Location = new System.Drawing.Point(0, 0);
            this.tlpGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.tlpGeneral.Name = "tlpGeneral";
            this.tlpGeneral.RowCount = 22;
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGeneral.Size = new System.Drawing.Size(588, 515);
            this.tlpGeneral.TabIndex = 0;
            // 
            // rdoWindowsAuthentication
            // 
            this.rdoWindowsAuthentication.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoWindowsAuthentication.AutoSize = true;
            this.rdoWindowsAuthentication.Checked = true;
            this.rdoWindowsAuthentication.Location = new System.Drawing.Point(3, 116);
            this.rdoWindowsAuthentication.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rdoWindowsAuthentication.Name = "rdoWindowsAuthentication";
            this.rdoWindowsAuthentication.Size = new System.Drawing.Size(140, 19);
            this.rdoWindowsAuthentication.TabIndex = 7;
            this.rdoWindowsAuthentication.TabStop = true;
            this.rdoWindowsAuthentication.Text = "Autoryzacja &Windows";
            this.rdoWindowsAuthentication.UseVisualStyleBackColor = true;
            this.rdoWindowsAuthentication.CheckedChanged += new System.EventHandler(this.General_CheckedChanged);
            // 
            // lblDefaultLanguage
            // 
            this.lblDefaultLanguage.AutoSize = true;
            this.lblDefaultLanguage.Location = new System.Drawing.Point(3, 493);
            this.lblDefaultLanguage.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblDefaultLanguage.Name = "lblDefaultLanguage";
            this.lblDefaultLanguage.Size = new System.Drawing.Size(90, 15);
            this.lblDefaultLanguage.TabIndex = 32;
            this.lblDefaultLanguage.Text = "Domyślny &język";
            // 
            // lblDefaultDatabase
            // 
            this.lblDefaultDatabase.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDefaultDatabase.AutoSize = true;
            this.lblDefaultDatabase.Location = new System.Drawing.Point(3, 464);
            this.lblDefaultDatabase.Name = "lblDefaultDatabase";
            this.lblDefaultDatabase.Size = new System.Drawing.Size(134, 15);
            this.lblDefaultDatabase.TabIndex = 30;
            this.lblDefaultDatabase.Text = "Domyślna &baza danych";
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOldPassword.Location = new System.Drawing.Point(217, 217);
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new System.Drawing.Size(368, 21);
            this.txtOldPassword.TabIndex = 14;
            // 
            // cboLanguages
            // 
            this.cboLanguages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboLanguages.DisplayMember = "Alias";
            this.cboLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguages.FormattingEnabled = true;
            this.cboLanguages.Location = new System.Drawing.Point(217, 489);
            this.cboLanguages.Name = "cboLanguages";
            this.cboLanguages.Size = new System.Drawing.Size(368, 23);
            this.cboLanguages.TabIndex = 33;
            this.cboLanguages.ValueMember = "Alias";
            // 
            // cboDatabases
            // 
            this.cboDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDatabases.FormattingEnabled = true;
            this.cboDatabases.Location = new System.Drawing.Point(217, 460);
            this.cboDatabases.Name = "cboDatabases";
            this.cboDatabases.Size = new System.Drawing.Size(368, 23);
            this.cboDatabases.TabIndex = 31;
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConfirmPassword.Location = new System.Drawing.Point(217, 190);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.Size = new System.Drawing.Size(368, 21);
            this.txtConfirmPassword.TabIndex = 12;
            // 
            // chkOldPassword
            // 
            this.chkOldPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkOldPassword.AutoSize = true;
            this.chkOldPassword.Location = new System.Drawing.Point(20, 218);
            this.chkOldPassword.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.chkOldPassword.Name = "chkOldPassword";
            this.chkOldPassword.Size = new System.Drawing.Size(88, 19);
            this.chkOldPassword.TabIndex = 13;
            this.chkOldPassword.Text = "Sta&re hasło";
            this.chkOldPassword.UseVisualStyleBackColor = true;
            this.chkOldPassword.CheckedChanged += new System.EventHandler(this.General_CheckedChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(217, 163);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(368, 21);
            this.txtPassword.TabIndex = 10;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new System.Drawing.Point(20, 193);
            this.lblConfirmPassword.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(94, 15);
            this.lblConfirmPassword.TabIndex = 11;
            this.lblConfirmPassword.Text = "&Potwierdź hasło";
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(20, 166);
            this.lblPassword.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(39, 15);
            this.lblPassword.TabIndex = 9;
            this.lblPassword.Text = "&Hasło";
            // 
            // lineAuthentication
            // 
            this.lineAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpGeneral.SetColumnSpan(this.lineAuthentication, 2);
            this.lineAuthentication.Location = new System.Drawing.Point(3, 106);
            this.lineAuthentication.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.lineAuthentication.MaximumSize = new System.Drawing.Size(1874, 2);
            this.lineAuthentication.MinimumSize = new System.Drawing.Size(23, 2);
            this.lineAuthentication.Name = "lineAuthentication";
            this.lineAuthentication.Size = new System.Drawing.Size(582, 2);
            this.lineAuthentication.TabIndex = 6;
            // 
            // lblLoginName
            // 
            this.lblLoginName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLoginName.AutoSize = true;
            this.lblLoginName.Location = new System.Drawing.Point(3, 13);
            this.lblLoginName.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.lblLoginName.Name = "lblLoginName";
            this.lblLoginName.Size = new System.Drawing.Size(82, 15);
            this.lblLoginName.TabIndex = 0;
            this.lblLoginName.Text = "&Nazwa loginu";
            // 
            // rdoSqlAuthentication
            // 
            this.rdoSqlAuthentication.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoSqlAuthentication.AutoSize = true;
            this.rdoSqlAuthentication.Location = new System.Drawing.Point(3, 139);
            this.rdoSqlAuthentication.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rdoSqlAuthentication.Name = "rdoSqlAuthentication";
            this.rdoSqlAuthentication.Size = new System.Drawing.Size(152, 19);
            this.rdoSqlAuthentication.TabIndex = 8;
            this.rdoSqlAuthentication.Text = "Autoryzacja &SQL Server";
            this.rdoSqlAuthentication.UseVisualStyleBackColor = true;
            this.rdoSqlAuthentication.CheckedChanged += new System.EventHandler(this.General_CheckedChanged);
            // 
            // lineDefaults
            // 
            this.lineDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpGeneral.SetColumnSpan(this.lineDefaults, 2);
            this.lineDefaults.Location = new System.Drawing.Point(3, 449);
            this.lineDefaults.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.lineDefaults.MaximumSize = new System.Drawing.Size(1874, 2);
            this.lineDefaults.MinimumSize = new System.Drawing.Size(23, 2);
            this.lineDefaults.Name = "lineDefaults";
            this.lineDefaults.Size = new System.Drawing.Size(582, 2);
            this.lineDefaults.TabIndex = 29;
            // 
            // lineMapped
            // 
            this.lineMapped.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpGeneral.SetColumnSpan(this.lineMapped, 2);
            this.lineMapped.Location = new System.Drawing.Point(3, 305);
            this.lineMapped.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.lineMapped.MaximumSize = new System.Drawing.Size(1874, 2);
            this.lineMapped.MinimumSize = new System.Drawing.Size(23, 2);
            this.lineMapped.Name = "lineMapped";
            this.lineMapped.Size = new System.Drawing.Size(582, 2);
            this.lineMapped.TabIndex = 19;
            // 
            // rdoMappedToCertificate
            // 
            this.rdoMappedToCertificate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoMappedToCertificate.AutoSize = true;
            this.rdoMappedToCertificate.Location = new System.Drawing.Point(3, 318);
            this.rdoMappedToCertificate.Name = "rdoMappedToCertificate";
            this.rdoMappedToCertificate.Size = new System.Drawing.Size(152, 19);
            this.rdoMappedToCertificate.TabIndex = 20;
            this.rdoMappedToCertificate.Text = "Mapowany na &certyfikat";
            this.rdoMappedToCertificate.UseVisualStyleBackColor = true;
            this.rdoMappedToCertificate.CheckedChanged += new System.EventHandler(this.General_CheckedChanged);
            // 
            // cboCertificates
            // 
            this.cboCertificates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboCertificates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCertificates.FormattingEnabled = true;
            this.cboCertificates.Location = new System.Drawing.Point(217, 316);
            this.cboCertificates.Name = "cboCertificates";
            this.cboCertificates.Size = new System.Drawing.Size(368, 23);
            this.cboCertificates.TabIndex = 21;
            // 
            // chkMapToCredentialWith
            // 
            this.chkMapToCredentialWith.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkMapToCredentialWith.AutoSize = true;
            this.chkMapToCredentialWith.Location = new System.Drawing.Point(3, 390);
            this.chkMapToCredentialWith.Name = "chkMapToCredentialWith";
            this.chkMapToCredentialWith.Size = new System.Drawing.Size(204, 19);
            this.chkMapToCredentialWith.TabIndex = 25;
            this.chkMapToCredentialWith.Text = "&Mapuj na poświadczenie (WITH)";
            this.chkMapToCredentialWith.UseVisualStyleBackColor = true;
            this.chkMapToCredentialWith.CheckedChanged += new System.EventHandler(this.General_CheckedChanged);
            // 
            // cboCredentialsWith
            // 
            this.cboCredentialsWith.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboCredentialsWith.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCredentialsWith.FormattingEnabled = true;
            this.cboCredentialsWith.Location = new System.Drawing.Point(217, 388);
            this.cboCredentialsWith.Name = "cboCredentialsWith";
            this.cboCredentialsWith.Size = new System.Drawing.Size(368, 23);
            this.cboCredentialsWith.TabIndex = 26;
            this.cboCredentialsWith.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.Credentials_Format);
            // 
            // cboAsymmetricKeys
            // 
            this.cboAsymmetricKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboAsymmetricKeys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAsymmetricKeys.FormattingEnabled = true;
            this.cboAsymmetricKeys.Location = new System.Drawing.Point(217, 345);
            this.cboAsymmetricKeys.Name = "cboAsymmetricKeys";
            this.cboAsymmetricKeys.Size = new System.Drawing.Size(368, 23);
            this.cboAsymmetricKeys.TabIndex = 23;
            // 
            // rdoMappedToAsymmetricKey
            // 
            this.rdoMappedToAsymmetricKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoMappedToAsymmetricKey.AutoSize = true;
            this.rdoMappedToAsymmetricKey.Location = new System.Drawing.Point(3, 347);
            this.rdoMappedToAsymmetricKey.Name = "rdoMappedToAsymmetricKey";
            this.rdoMappedToAsymmetricKey.Size = new System.Drawing.Size(208, 19);
            this.rdoMappedToAsymmetricKey.TabIndex = 22;
            this.rdoMappedToAsymmetricKey.Text = "Mapowany na klucz &asymetryczny";
            this.rdoMappedToAsymmetricKey.UseVisualStyleBackColor = true;
            this.rdoMappedToAsymmetricKey.CheckedChanged += new System.EventHandler(this.General_CheckedChanged);
            // 
            // lineCredentials
            // 
            this.lineCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpGeneral.SetColumnSpan(this.lineCredentials, 2);
            this.lineCredentials.Location = new System.Drawing.Point(3, 377);
            this.lineCredentials.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.lineCredentials.MaximumSize = new System.Drawing.Size(1874, 2);
            this.lineCredentials.MinimumSize = new System.Drawing.Size(23, 2);
            this.lineCredentials.Name = "lineCredentials";
            this.lineCredentials.Size = new System.Drawing.Size(582, 2);
            this.lineCredentials.TabIndex = 24;
            // 
            // chkLoginLockedOut
            // 
            this.chkLoginLockedOut.AutoSize = true;
            this.chkLoginLockedOut.Location = new System.Drawing.Point(217, 78);
            this.chkLoginLockedOut.Name = "chkLoginLockedOut";
            this.chkLoginLockedOut.Size = new System.Drawing.Size(153, 19);
            this.chkLoginLockedOut.TabIndex = 5;
            this.chkLoginLockedOut.Text = "&Login jest zablokowany";
            this.chkLoginLockedOut.UseVisualStyleBackColor = true;
            this.chkLoginLockedOut.CheckedChanged += new System.EventHandler(this.General_CheckedChanged);
            // 
            // chkLoginEnabled
            // 
            this.chkLoginEnabled.AutoSize = true;
            this.chkLoginEnabled.Checked = true;
            this.chkLoginEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLoginEnabled.Location = new System.Drawing.Point(3, 78);
            this.chkLoginEnabled.Name = "chkLoginEnabled";
            this.chkLoginEnabled.Size = new System.Drawing.Size(132, 19);
            this.chkLoginEnabled.TabIndex = 4;
            this.chkLoginEnabled.Text = "Lo&gin jest włączony";
            this.chkLoginEnabled.UseVisualStyleBackColor = true;
            // 
            // chkPermissionToConnetToDatabase
            // 
            this.chkPermissionToConnetToDatabase.AutoSize = true;
            this.chkPermissionToConnetToDatabase.Checked = true;
            this.chkPermissionToConnetToDatabase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tlpGeneral.SetColumnSpan(this.chkPermissionToConnetToDatabase, 2);
            this.chkPermissionToConnetToDatabase.Location = new System.Drawing.Point(3, 53);
            this.chkPermissionToConnetToDatabase.Name = "chkPermissionToConnetToDatabase";
            this.chkPermissionToConnetToDatabase.Size = new System.Drawing.Size(301, 19);
            this.chkPermissionToConnetToDatabase.TabIndex = 3;
            this.chkPermissionToConnetToDatabase.Text = "Pozwolenie na połączenie z silnikiem bazy danych";
            this.chkPermissionToConnetToDatabase.UseVisualStyleBackColor = true;
            // 
            // lineStatus
            // 
            this.lineStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpGeneral.SetColumnSpan(this.lineStatus, 2);
            this.lineStatus.Location = new System.Drawing.Point(3, 42);
            this.lineStatus.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.lineStatus.MaximumSize = new System.Drawing.Size(1618, 2);
            this.lineStatus.Name = "lineStatus";
            this.lineStatus.Size = new System.Drawing.Size(582, 2);
            this.lineStatus.TabIndex = 2;
            // 
            // chkUserMustChangePassword
            // 
            this.chkUserMustChangePassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkUserMustChangePassword.AutoSize = true;
            this.tlpGeneral.SetColumnSpan(this.chkUserMustChangePassword, 2);
            this.chkUserMustChangePassword.Location = new System.Drawing.Point(20, 277);
            this.chkUserMustChangePassword.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.chkUserMustChangePassword.Name = "chkUserMustChangePassword";
            this.chkUserMustChangePassword.Size = new System.Drawing.Size(344, 19);
            this.chkUserMustChangePassword.TabIndex = 18;
            this.chkUserMustChangePassword.Text = "&Użytkownik musi zmienić hasło przy następnym logowaniu";
            this.chkUserMustChangePassword.UseVisualStyleBackColor = true;
            this.chkUserMustChangePassword.CheckedChanged += new System.EventHandler(this.chkUserMustChangePassword_CheckedChanged);
            // 
            // lineEnforcePassword
            // 
            this.lineEnforcePassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpGeneral.SetColumnSpan(this.lineEnforcePassword, 2);
            this.lineEnforcePassword.Location = new System.Drawing.Point(20, 244);
            this.lineEnforcePassword.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.lineEnforcePassword.MaximumSize = new System.Drawing.Size(1618, 2);
            this.lineEnforcePassword.Name = "lineEnforcePassword";
            this.lineEnforcePassword.Size = new System.Drawing.Size(565, 2);
            this.lineEnforcePassword.StyleFirstLine = System.Drawing.Drawing2D.DashStyle.Dash;
            this.lineEnforcePassword.StyleSecondLine = System.Drawing.Drawing2D.DashStyle.Dash;
            this.lineEnforcePassword.TabIndex = 15;
            // 
            // chkEnforcePasswordExpiration
            // 
            this.chkEnforcePasswordExpiration.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkEnforcePasswordExpiration.AutoSize = true;
            this.chkEnforcePasswordExpiration.Location = new System.Drawing.Point(217, 252);
            this.chkEnforcePasswordExpiration.Name = "chkEnforcePasswordExpiration";
            this.chkEnforcePasswordExpiration.Size = new System.Drawing.Size(163, 19);
            this.chkEnforcePasswordExpiration.TabIndex = 17;
            this.chkEnforcePasswordExpiration.Text = "&Egzekwuj ważność hasła";
            this.chkEnforcePasswordExpiration.UseVisualStyleBackColor = true;
            this.chkEnforcePasswordExpiration.CheckedChanged += new System.EventHandler(this.chkEnforcePasswordExpiration_CheckedChanged);
            // 
            // chkEnforcePasswordPolicy
            // 
            this.chkEnforcePasswordPolicy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkEnforcePasswordPolicy.AutoSize = true;
            this.chkEnforcePasswordPolicy.Location = new System.Drawing.Point(20, 252);
            this.chkEnforcePasswordPolicy.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.chkEnforcePasswordPolicy.Name = "chkEnforcePasswordPolicy";
            this.chkEnforcePasswordPolicy.Size = new System.Drawing.Size(153, 19);
            this.chkEnforcePasswordPolicy.TabIndex = 16;
            this.chkEnforcePasswordPolicy.Text = "Egzekwuj &zasady haseł";
            this.chkEnforcePasswordPolicy.UseVisualStyleBackColor = true;
            this.chkEnforcePasswordPolicy.CheckedChanged += new System.EventHandler(this.chkEnforcePasswordPolicy_CheckedChanged);
            // 
            // cboCredentialsAdd
            // 
            this.cboCredentialsAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboCredentialsAdd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCredentialsAdd.FormattingEnabled = true;
            this.cboCredentialsAdd.Location = new System.Drawing.Point(217, 417);
            this.cboCredentialsAdd.Name = "cboCredentialsAdd";
            this.cboCredentialsAdd.Size = new System.Drawing.Size(368, 23);
            this.cboCredentialsAdd.TabIndex = 28;
            this.cboCredentialsAdd.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.Credentials_Format);
            // 
            // chkMapToCredentialAdd
            // 
            this.chkMapToCredentialAdd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkMapToCredentialAdd.AutoSize = true;
            this.chkMapToCredentialAdd.Location = new System.Drawing.Point(3, 419);
            this.chkMapToCredentialAdd.Name = "chkMapToCredentialAdd";
            this.chkMapToCredentialAdd.Size = new System.Drawing.Size(199, 19);
            this.chkMapToCredentialAdd.TabIndex = 27;
            this.chkMapToCredentialAdd.Text = "Mapuj na poświadczenie (ADD)";
            this.chkMapToCredentialAdd.UseVisualStyleBackColor = true;
            this.chkMapToCredentialAdd.CheckedChanged += new System.EventHandler(this.General_CheckedChanged);
            // 
            // tlpLoginName
            // 
            this.tlpLoginName.AutoSize = true;
            this.tlpLoginName.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpLoginName.ColumnCount = 2;
            this.tlpLoginName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLoginName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLoginName.Controls.Add(this.txtLoginName, 0, 0);
            this.tlpLoginName.Controls.Add(this.btnSearchLogin, 1, 0);
            this.tlpLoginName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLoginName.Location = new System.Drawing.Point(214, 6);
            this.tlpLoginName.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tlpLoginName.Name = "tlpLoginName";
            this.tlpLoginName.RowCount = 1;
            this.tlpLoginName.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLoginName.Size = new System.Drawing.Size(374, 30);
            this.tlpLoginName.TabIndex = 1;
            // 
            // txtLoginName
            // 
            this.txtLoginName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLoginName.Location = new System.Drawing.Point(3, 4);
            this.txtLoginName.MaxLength = 128;
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.Size = new System.Drawing.Size(338, 21);
            this.txtLoginName.TabIndex = 0;
            this.txtLoginName.Validated += new System.EventHandler(this.txtLoginName_Validated);
            // 
            // btnSearchLogin
            // 
            this.btnSearchLogin.AutoSize = true;
            this.btnSearchLogin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSearchLogin.Image = global::GarteRen.WF.Controls.Properties.Resources.login_16x16;
            this.btnSearchLogin.Location = new System.Drawing.Point(347, 3);
            this.btnSearchLogin.Name = "btnSearchLogin";
            this.btnSearchLogin.Padding = new System.Windows.Forms.Padding(1);
            this.btnSearchLogin.Size = new System.Drawing.Size(24, 24);
            this.btnSearchLogin.TabIndex = 1;
            this.btnSearchLogin.UseVisualStyleBackColor = true;
            this.btnSearchLogin.Click += new System.EventHandler(this.Btn_Click);
            // 
            // sc
            // 
            this.sc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sc.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.sc.Location = new System.Drawing.Point(0, 0);
            this.sc.Margin = new System.Windows.Forms.Padding(0);
            this.sc.Name = "sc";
            // 
            // sc.Panel1
            // 
            this.sc.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.sc.Panel1.Controls.Add(this.tvSettings);
            // 
            // sc.Panel2
            // 
            this.sc.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.sc.Panel2.Controls.Add(this.tlpPanel2);
            this.sc.Size = new System.Drawing.Size(804, 650);
            this.sc.SplitterDistance = 193;
            this.sc.SplitterWidth = 3;
            this.sc.TabIndex = 3;
            // 
            // tvSettings
            // 
            this.tvSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSettings.FullRowSelect = true;
            this.tvSettings.HideSelection = false;
            this.tvSettings.ItemHeight = 20;
            this.tvSettings.Location = new System.Drawing.Point(0, 0);
            this.tvSettings.Name = "tvSettings";
            treeNode1.Name = "nodeGeneral";
            treeNode1.Text = "Ogólne";
            treeNode2.Name = "nodeServerRoles";
            treeNode2.Text = "Role serwera";
            treeNode3.Name = "nodeUserMapping";
            treeNode3.Text = "Mapowanie użytkownika";
            this.tvSettings.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
            this.tvSettings.ShowLines = false;
            this.tvSettings.ShowRootLines = false;
            this.tvSettings.Size = new System.Drawing.Size(193, 650);
            this.tvSettings.TabIndex = 0;
            this.tvSettings.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSettings_AfterSelect);
            // 
            // tlpPanel2
            // 
            this.tlpPanel2.AutoSize = true;
            this.tlpPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpPanel2.ColumnCount = 1;
            this.tlpPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPanel2.Controls.Add(this.tlpHeader, 0, 0);
            this.tlpPanel2.Controls.Add(this.tlpButtons, 0, 4);
            this.tlpPanel2.Controls.Add(this.pnlChanger, 0, 2);
            this.tlpPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPanel2.Location = new System.Drawing.Point(0, 0);
            this.tlpPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPanel2.Name = "tlpPanel2";
            this.tlpPanel2.RowCount = 5;
            this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPanel2.Size = new System.Drawing.Size(608, 650);
            this.tlpPanel2.TabIndex = 0;
            // 
            // tlpHeader
            // 
            this.tlpHeader.AutoSize = true;
            this.tlpHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpHeader.ColumnCount = 2;
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpHeader.Controls.Add(this.picTitle, 0, 0);
            this.tlpHeader.Controls.Add(this.lblTitle, 1, 0);
            this.tlpHeader.Controls.Add(this.tsHeader, 0, 2);
            this.tlpHeader.Controls.Add(this.lineHeader, 0, 1);
            this.tlpHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpHeader.Location = new System.Drawing.Point(0, 0);
            this.tlpHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tlpHeader.Name = "tlpHeader";
            this.tlpHeader.RowCount = 3;
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpHeader.Size = new System.Drawing.Size(608, 79);
            this.tlpHeader.TabIndex = 0;
            // 
            // picTitle
            // 
            this.picTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picTitle.ErrorImage = null;
            this.picTitle.Image = global::GarteRen.WF.Controls.Properties.Resources.login_settings_32x32;
            this.picTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picTitle.InitialImage = null;
            this.picTitle.Location = new System.Drawing.Point(0, 3);
            this.picTitle.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new System.Drawing.Size(32, 32);
            this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picTitle.TabIndex = 9;
            this.picTitle.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(35, 7);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(73, 24);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Ogólne";
            // 
            // tsHeader
            // 
            this.tlpHeader.SetColumnSpan(this.tsHeader, 2);
            this.tsHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsHeader.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbScript,
            this.tsbHelp});
            this.tsHeader.Location = new System.Drawing.Point(0, 40);
            this.tsHeader.Name = "tsHeader";
            this.tsHeader.Size = new System.Drawing.Size(608, 39);
            this.tsHeader.TabIndex = 2;
            this.tsHeader.Click += new System.EventHandler(this.tsHeader_Click);
            // 
            // tsbScript
            // 
            this.tsbScript.AutoToolTip = false;
            this.tsbScript.Image = global::GarteRen.WF.Controls.Properties.Resources.script_32x32;
            this.tsbScript.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbScript.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbScript.Name = "tsbScript";
            this.tsbScript.Size = new System.Drawing.Size(76, 36);
            this.tsbScript.Text = "Skrypt";
            this.tsbScript.Click += new System.EventHandler(this.Btn_Click);
            // 
            // tsbHelp
            // 
            this.tsbHelp.AutoToolTip = false;
            this.tsbHelp.Image = global::GarteRen.WF.Controls.Properties.Resources.help_32x32;
            this.tsbHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(81, 36);
            this.tsbHelp.Text = "Pomoc";
            this.tsbHelp.Click += new System.EventHandler(this.Btn_Click);
            // 
            // lineHeader
            // 
            this.tlpHeader.SetColumnSpan(this.lineHeader, 2);
            this.lineHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineHeader.Location = new System.Drawing.Point(3, 38);
            this.lineHeader.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lineHeader.MaximumSize = new System.Drawing.Size(1618, 2);
            this.lineHeader.Name = "lineHeader";
            this.lineHeader.Size = new System.Drawing.Size(602, 2);
            this.lineHeader.TabIndex = 1;
            this.lineHeader.Visible = false;
            // 
            // tlpButtons
            // 
            this.tlpButtons.AutoSize = true;
            this.tlpButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpButtons.ColumnCount = 3;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.Controls.Add(this.btnOK, 1, 1);
            this.tlpButtons.Controls.Add(this.btnCancel, 2, 1);
            this.tlpButtons.Controls.Add(this.lineButtonsSeparator, 0, 0);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(0, 607);
            this.tlpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 2;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.Size = new System.Drawing.Size(608, 43);
            this.tlpButtons.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.AutoSize = true;
            this.btnOK.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(432, 8);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.btnOK.MinimumSize = new System.Drawing.Size(85, 32);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.Btn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.AutoSize = true;
            this.btnCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(520, 8);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnCancel.MinimumSize = new System.Drawing.Size(85, 32);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Btn_Click);
            // 
            // lineButtonsSeparator
            // 
            this.tlpButtons.SetColumnSpan(this.lineButtonsSeparator, 3);
            this.lineButtonsSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineButtonsSeparator.Location = new System.Drawing.Point(0, 3);
            this.lineButtonsSeparator.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.lineButtonsSeparator.MaximumSize = new System.Drawing.Size(1874, 2);
            this.lineButtonsSeparator.MinimumSize = new System.Drawing.Size(23, 2);
            this.lineButtonsSeparator.Name = "lineButtonsSeparator";
            this.lineButtonsSeparator.Size = new System.Drawing.Size(605, 2);
            this.lineButtonsSeparator.TabIndex = 0;
            // 
            // pnlChanger
            // 
            this.pnlChanger.AutoSize = true;
            this.pnlChanger.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlChanger.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlChanger.Controls.Add(this.pnlGeneral);
            this.pnlChanger.Controls.Add(this.pnlUserMapping);
            this.pnlChanger.Controls.Add(this.pnlServerRoles);
            this.pnlChanger.Controls.Add(this.pnlScript);
            this.pnlChanger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlChanger.Location = new System.Drawing.Point(0, 79);
            this.pnlChanger.Margin = new System.Windows.Forms.Padding(0);
            this.pnlChanger.Name = "pnlChanger";
            this.pnlChanger.Size = new System.Drawing.Size(608, 528);
            this.pnlChanger.TabIndex = 1;
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.AutoSize = true;
            this.pnlGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlGeneral.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pnlGeneral.Controls.Add(this.tlpGeneral);
            this.pnlGeneral.Location = new System.Drawing.Point(0, 0);
            this.pnlGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.pnlGeneral.Name = "pnlGeneral";
            this.pnlGeneral.Size = new System.Drawing.Size(588, 515);
            this.pnlGeneral.TabIndex = 2;
            this.pnlGeneral.Tag = "";
            // 
            // pnlUserMapping
            // 
            this.pnlUserMapping.Controls.Add(this.scUserMapping);
            this.pnlUserMapping.Location = new System.Drawing.Point(0, 0);
            this.pnlUserMapping.Margin = new System.Windows.Forms.Padding(0);
            this.pnlUserMapping.Name = "pnlUserMapping";
            this.pnlUserMapping.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pnlUserMapping.Size = new System.Drawing.Size(463, 366);
            this.pnlUserMapping.TabIndex = 5;
            // 
            // scUserMapping
            // 
            this.scUserMapping.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scUserMapping.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scUserMapping.Location = new System.Drawing.Point(0, 3);
            this.scUserMapping.Margin = new System.Windows.Forms.Padding(0);
            this.scUserMapping.Name = "scUserMapping";
            this.scUserMapping.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scUserMapping.Panel1
            // 
            this.scUserMapping.Panel1.Controls.Add(this.dgvUsersMapped);
            // 
            // scUserMapping.Panel2
            // 
            this.scUserMapping.Panel2.Controls.Add(this.dgvDatabaseRoles);
            this.scUserMapping.Size = new System.Drawing.Size(460, 360);
            this.scUserMapping.SplitterDistance = 81;
            this.scUserMapping.SplitterWidth = 3;
            this.scUserMapping.TabIndex = 0;
            // 
            // dgvUsersMapped
            // 
            this.dgvUsersMapped.AllowUserToAddRows = false;
            this.dgvUsersMapped.AllowUserToDeleteRows = false;
            this.dgvUsersMapped.AutoGenerateColumns = false;
            this.dgvUsersMapped.BackgroundColor = System.Drawing.Color.White;
            this.dgvUsersMapped.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUsersMapped.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUsersMapped.ColumnHeadersHeight = 35;
            this.dgvUsersMapped.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userMappingIsUserMapped,
            this.userMappingDatabase,
            this.userMappingUser,
            this.userMappingDefaultSchema});
            this.dgvUsersMapped.DataSource = this.userBindingSource;
            this.dgvUsersMapped.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUsersMapped.Location = new System.Drawing.Point(0, 0);
            this.dgvUsersMapped.Margin = new System.Windows.Forms.Padding(2);
            this.dgvUsersMapped.Name = "dgvUsersMapped";
            this.dgvUsersMapped.RowHeadersVisible = false;
            this.dgvUsersMapped.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvUsersMapped.RowTemplate.Height = 30;
            this.dgvUsersMapped.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvUsersMapped.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUsersMapped.Size = new System.Drawing.Size(460, 81);
            this.dgvUsersMapped.TabIndex = 0;
            this.dgvUsersMapped.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvUsersMapped_CellValueChanged);
            this.dgvUsersMapped.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvUsersMapped_CurrentCellDirtyStateChanged);
            this.dgvUsersMapped.SelectionChanged += new System.EventHandler(this.dgvUsersMapped_SelectionChanged);
            // 
            // userMappingIsUserMapped
            // 
            this.userMappingIsUserMapped.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.userMappingIsUserMapped.DataPropertyName = "IsUserMapped";
            this.userMappingIsUserMapped.HeaderText = "";
            this.userMappingIsUserMapped.MinimumWidth = 10;
            this.userMappingIsUserMapped.Name = "userMappingIsUserMapped";
            this.userMappingIsUserMapped.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.userMappingIsUserMapped.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.userMappingIsUserMapped.Width = 30;
            // 
            // userMappingDatabase
            // 
            this.userMappingDatabase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.userMappingDatabase.DataPropertyName = "DatabaseName";
            this.userMappingDatabase.HeaderText = "Baza danych";
            this.userMappingDatabase.MinimumWidth = 100;
            this.userMappingDatabase.Name = "userMappingDatabase";
            this.userMappingDatabase.ReadOnly = true;
            this.userMappingDatabase.Width = 102;
            // 
            // userMappingUser
            // 
            this.userMappingUser.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.userMappingUser.DataPropertyName = "Name";
            this.userMappingUser.HeaderText = "Użytkownik";
            this.userMappingUser.MinimumWidth = 100;
            this.userMappingUser.Name = "userMappingUser";
            // 
            // userMappingDefaultSchema
            // 
            this.userMappingDefaultSchema.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.userMappingDefaultSchema.DataPropertyName = "DefaultSchema";
            this.userMappingDefaultSchema.HeaderText = "Domyślny schemat";
            this.userMappingDefaultSchema.MinimumWidth = 130;
            this.userMappingDefaultSchema.Name = "userMappingDefaultSchema";
            // 
            // userBindingSource
            // 
            this.userBindingSource.DataSource = typeof(GarteRen.WF.Controls.SMO.User);
            this.userBindingSource.PositionChanged += new System.EventHandler(this.userBindingSource_PositionChanged);
            // 
            // dgvDatabaseRoles
            // 
            this.dgvDatabaseRoles.AllowUserToAddRows = false;
            this.dgvDatabaseRoles.AllowUserToDeleteRows = false;
            this.dgvDatabaseRoles.AutoGenerateColumns = false;
            this.dgvDatabaseRoles.BackgroundColor = System.Drawing.Color.White;
            this.dgvDatabaseRoles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDatabaseRoles.ColumnHeadersHeight = 35;
            this.dgvDatabaseRoles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userMappingIsUserMember,
            this.userMappingDatabaseRole});
            this.dgvDatabaseRoles.DataSource = this.userRolesBindingSource;
            this.dgvDatabaseRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDatabaseRoles.Location = new System.Drawing.Point(0, 0);
            this.dgvDatabaseRoles.Margin = new System.Windows.Forms.Padding(2);
            this.dgvDatabaseRoles.Name = "dgvDatabaseRoles";
            this.dgvDatabaseRoles.RowHeadersVisible = false;
            this.dgvDatabaseRoles.RowTemplate.Height = 30;
            this.dgvDatabaseRoles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDatabaseRoles.Size = new System.Drawing.Size(460, 276);
            this.dgvDatabaseRoles.TabIndex = 0;
            this.dgvDatabaseRoles.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDatabaseRoles_CellValueChanged);
            this.dgvDatabaseRoles.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvDatabaseRoles_CurrentCellDirtyStateChanged);
            // 
            // userMappingIsUserMember
            // 
            this.userMappingIsUserMember.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.userMappingIsUserMember.DataPropertyName = "IsUserMember";
            this.userMappingIsUserMember.HeaderText = "";
            this.userMappingIsUserMember.MinimumWidth = 10;
            this.userMappingIsUserMember.Name = "userMappingIsUserMember";
            this.userMappingIsUserMember.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.userMappingIsUserMember.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.userMappingIsUserMember.Width = 30;
            // 
            // userMappingDatabaseRole
            // 
            this.userMappingDatabaseRole.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.userMappingDatabaseRole.DataPropertyName = "Name";
            this.userMappingDatabaseRole.HeaderText = "Rola bazy danych";
            this.userMappingDatabaseRole.MinimumWidth = 100;
            this.userMappingDatabaseRole.Name = "userMappingDatabaseRole";
            this.userMappingDatabaseRole.ReadOnly = true;
            // 
            // userRolesBindingSource
            // 
            this.userRolesBindingSource.DataMember = "Roles";
            this.userRolesBindingSource.DataSource = this.userBindingSource;
            // 
            // pnlServerRoles
            // 
            this.pnlServerRoles.Controls.Add(this.dgvServerRoles);
            this.pnlServerRoles.Location = new System.Drawing.Point(0, 0);
            this.pnlServerRoles.Margin = new System.Windows.Forms.Padding(0);
            this.pnlServerRoles.Name = "pnlServerRoles";
            this.pnlServerRoles.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.pnlServerRoles.Size = new System.Drawing.Size(463, 454);
            this.pnlServerRoles.TabIndex = 3;
            // 
            // dgvServerRoles
            // 
            this.dgvServerRoles.AllowUserToAddRows = false;
            this.dgvServerRoles.AllowUserToDeleteRows = false;
            this.dgvServerRoles.AllowUserToResizeColumns = false;
            this.dgvServerRoles.AllowUserToResizeRows = false;
            this.dgvServerRoles.AutoGenerateColumns = false;
            this.dgvServerRoles.BackgroundColor = System.Drawing.Color.White;
            this.dgvServerRoles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvServerRoles.ColumnHeadersHeight = 35;
            this.dgvServerRoles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvServerRoles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isLoginMemberDataGridViewTextBoxColumn,
            this.nameDataGridViewTextBoxColumn});
            this.dgvServerRoles.DataSource = this.serverRoleBindingSource;
            this.dgvServerRoles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvServerRoles.Location = new System.Drawing.Point(0, 3);
            this.dgvServerRoles.Margin = new System.Windows.Forms.Padding(2);
            this.dgvServerRoles.Name = "dgvServerRoles";
            this.dgvServerRoles.RowHeadersVisible = false;
            this.dgvServerRoles.RowTemplate.Height = 30;
            this.dgvServerRoles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvServerRoles.Size = new System.Drawing.Size(460, 448);
            this.dgvServerRoles.TabIndex = 0;
            this.dgvServerRoles.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvServerRoles_CellValueChanged);
            this.dgvServerRoles.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvServerRoles_CurrentCellDirtyStateChanged);
            // 
            // isLoginMemberDataGridViewTextBoxColumn
            // 
            this.isLoginMemberDataGridViewTextBoxColumn.DataPropertyName = "IsLoginMember";
            this.isLoginMemberDataGridViewTextBoxColumn.HeaderText = "";
            this.isLoginMemberDataGridViewTextBoxColumn.Name = "isLoginMemberDataGridViewTextBoxColumn";
            this.isLoginMemberDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.isLoginMemberDataGridViewTextBoxColumn.Width = 30;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Role serwera";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // serverRoleBindingSource
            // 
            this.serverRoleBindingSource.DataSource = typeof(GarteRen.WF.Controls.SMO.ServerRole);
            this.serverRoleBindingSource.Sort = "";
            // 
            // pnlScript
            // 
            this.pnlScript.Controls.Add(this.sse);
            this.pnlScript.Location = new System.Drawing.Point(0, 0);
            this.pnlScript.Margin = new System.Windows.Forms.Padding(0);
            this.pnlScript.Name = "pnlScript";
            this.pnlScript.Size = new System.Drawing.Size(487, 435);
            this.pnlScript.TabIndex = 4;
            // 
            // sse
            // 
            this.sse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sse.Location = new System.Drawing.Point(0, 0);
            this.sse.Margin = new System.Windows.Forms.Padding(0);
            this.sse.Name = "sse";
            this.sse.Size = new System.Drawing.Size(487, 435);
            this.sse.TabIndex = 0;
            this.sse.ToolStripButtonCancelQueryToolTipText = "Anuluj wykonywanie zapytania";
            this.sse.ToolStripLabelQueryTypeText = "Typ zapytania";
            this.sse.VisibleStatusLabelSpeed = false;
            this.sse.VisibleStatusSizingGrip = false;
            this.sse.VisibleToolStripButtonCancelQuery = false;
            this.sse.VisibleToolStripButtonConnect = false;
            this.sse.VisibleToolStripButtonExecute = false;
            this.sse.VisibleToolStripButtonOpenFile = false;
            this.sse.VisibleToolStripButtonParse = false;
            this.sse.VisibleToolStripLabelQueryType = false;
            // 
            // tlpSqlLoginEditor
            // 
            this.tlpSqlLoginEditor.AutoSize = true;
            this.tlpSqlLoginEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpSqlLoginEditor.ColumnCount = 1;
            this.tlpSqlLoginEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSqlLoginEditor.Controls.Add(this.sc, 0, 0);
            this.tlpSqlLoginEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSqlLoginEditor.Location = new System.Drawing.Point(0, 0);
            this.tlpSqlLoginEditor.Name = "tlpSqlLoginEditor";
            this.tlpSqlLoginEditor.RowCount = 1;
            this.tlpSqlLoginEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpSqlLoginEditor.Size = new System.Drawing.Size(804, 650);
            this.tlpSqlLoginEditor.TabIndex = 4;
            // 
            // adsoPickerDialog
            // 
            this.adsoPickerDialog.CustomScopeSettings = null;
            this.adsoPickerDialog.Multiselect = false;
            this.adsoPickerDialog.ObjectTypes = GarteRen.WF.Controls.ADsObjectTypes.UsersGroupsBuiltinGroupsBuiltinPrincipals;
            // 
            // SqlLoginEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpSqlLoginEditor);
            this.Name = "SqlLoginEditor";
            this.Size = new System.Drawing.Size(804, 650);
            this.Load += new System.EventHandler(this.SqlLoginEditor_Load);
            this.FontChanged += new System.EventHandler(this.SqlLoginEditor_FontChanged);
            this.tlpGeneral.ResumeLayout(false);
            this.tlpGeneral.PerformLayout();
            this.tlpLoginName.ResumeLayout(false);
            this.tlpLoginName.PerformLayout();
            this.sc.Panel1.ResumeLayout(false);
            this.sc.Panel2.ResumeLayout(false);
            this.sc.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc)).EndInit();
            this.sc.ResumeLayout(false);
            this.tlpPanel2.ResumeLayout(false);
            this.tlpPanel2.PerformLayout();
            this.tlpHeader.ResumeLayout(false);
            this.tlpHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.tsHeader.ResumeLayout(false);
            this.tsHeader.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            this.pnlChanger.ResumeLayout(false);
            this.pnlChanger.PerformLayout();
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.pnlUserMapping.ResumeLayout(false);
            this.scUserMapping.Panel1.ResumeLayout(false);
            this.scUserMapping.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scUserMapping)).EndInit();
            this.scUserMapping.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsersMapped)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDatabaseRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userRolesBindingSource)).EndInit();
            this.pnlServerRoles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvServerRoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverRoleBindingSource)).EndInit();
            this.pnlScript.ResumeLayout(false);
            this.tlpSqlLoginEditor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
