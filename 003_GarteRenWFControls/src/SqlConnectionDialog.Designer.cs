namespace GarteRen.WF.Controls
{
    public sealed partial class SqlConnectionDialog : UserControlBase, ISqlConnectionDialog, ISqlConnectionDialogLanguage, ISqlConnectionDialogLanguageMessages, ISqlConnectionDialogVisible, IHeaderControl, ISqlConnectionDialogConnectionString, ISqlConnectionDialogEnabled
    {
        private void InitializeComponent()
        {
            this.tlpDataLogin = new System.Windows.Forms.TableLayoutPanel();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.chkRememberPassword = new System.Windows.Forms.CheckBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.cboServerNames = new System.Windows.Forms.ComboBox();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            this.cboDatabaseNames = new System.Windows.Forms.ComboBox();
            this.rdoUseWindowsAuthentication = new System.Windows.Forms.RadioButton();
            this.rdoUseSqlAuthentication = new System.Windows.Forms.RadioButton();
            this.picAnimateConnection = new System.Windows.Forms.PictureBox();
            this.tcConnectionSettings = new System.Windows.Forms.TabControl();
            this.tpLoginData = new System.Windows.Forms.TabPage();
            this.tpConnectionOptions = new System.Windows.Forms.TabPage();
            this.tlpConnectionOptions = new System.Windows.Forms.TableLayoutPanel();
            this.lblNetworkProtocol = new System.Windows.Forms.Label();
            this.lblNetworkPacketSize = new System.Windows.Forms.Label();
            this.cboNetworkProtocols = new System.Windows.Forms.ComboBox();
            this.lblSeconds2 = new System.Windows.Forms.Label();
            this.udNetworkPackageSize = new System.Windows.Forms.NumericUpDown();
            this.lblBytes = new System.Windows.Forms.Label();
            this.lblExecutionTimeout = new System.Windows.Forms.Label();
            this.lblSeconds = new System.Windows.Forms.Label();
            this.lblConnectionTimeout = new System.Windows.Forms.Label();
            this.udConnectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.chkEncryptConnection = new System.Windows.Forms.CheckBox();
            this.udExecutionTimeout = new System.Windows.Forms.NumericUpDown();
            this.btnRestoreDefault = new System.Windows.Forms.Button();
            this.tpAdditionalConnectionOptions = new System.Windows.Forms.TabPage();
            this.tlpAdditionalConnectionOptions = new System.Windows.Forms.TableLayoutPanel();
            this.txtAdditionalConnectionParameters = new System.Windows.Forms.TextBox();
            this.lblTitleAdditionalConnectionOptions = new System.Windows.Forms.Label();
            this.tpChangePassword = new System.Windows.Forms.TabPage();
            this.tlpChangePassword = new System.Windows.Forms.TableLayoutPanel();
            this.lblLogin2 = new System.Windows.Forms.Label();
            this.txtNewPasswordConfirmed = new System.Windows.Forms.TextBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.txtPassword2 = new System.Windows.Forms.TextBox();
            this.lblPassword2 = new System.Windows.Forms.Label();
            this.linePasswordSeparator = new GarteRen.WF.Controls.LineDouble();
            this.lblTitleChangePassword = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.txtLogin2 = new System.Windows.Forms.TextBox();
            this.lblTitleChangePasswordExpired = new System.Windows.Forms.Label();
            this.tlpParent = new System.Windows.Forms.TableLayoutPanel();
            this.tsProfiles = new System.Windows.Forms.ToolStrip();
            this.tslProfile = new System.Windows.Forms.ToolStripLabel();
            this.tscbProfiles = new System.Windows.Forms.ToolStripComboBox();
            this.tsbRemoveProfile = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveProfile = new System.Windows.Forms.ToolStripButton();
            this.tsbAddProfile = new System.Windows.Forms.ToolStripButton();
            this.tsbCancelSaveProfile = new System.Windows.Forms.ToolStripButton();
            this.tstProfileName = new System.Windows.Forms.ToolStripTextBox();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnConnectionTest = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.tlpDataLogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAnimateConnection)).BeginInit();
            this.tcConnectionSettings.SuspendLayout();
            this.tpLoginData.SuspendLayout();
            this.tpConnectionOptions.SuspendLayout();
            this.tlpConnectionOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udNetworkPackageSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udConnectionTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udExecutionTimeout)).BeginInit();
            this.tpAdditionalConnectionOptions.SuspendLayout();
            this.tlpAdditionalConnectionOptions.SuspendLayout();
            this.tpChangePassword.SuspendLayout();
            this.tlpChangePassword.SuspendLayout();
            this.tlpParent.SuspendLayout();
            this.tsProfiles.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpDataLogin
            // 
            this.tlpDataLogin.AutoSize = true;
            this.tlpDataLogin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpDataLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpDataLogin.ColumnCount = 3;
            this.tlpDataLogin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpDataLogin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpDataLogin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDataLogin.Controls.Add(this.lblServerName, 0, 0);
            this.tlpDataLogin.Controls.Add(this.lblPassword, 0, 5);
            this.tlpDataLogin.Controls.Add(this.chkRememberPassword, 2, 6);
            this.tlpDataLogin.Controls.Add(this.lblLogin, 0, 4);
            this.tlpDataLogin.Controls.Add(this.txtPassword, 2, 5);
            this.tlpDataLogin.Controls.Add(this.cboServerNames, 2, 0);
            this.tlpDataLogin.Controls.Add(this.txtLogin, 2, 4);
            this.tlpDataLogin.Controls.Add(this.lblDatabaseName, 0, 1);
            this.tlpDataLogin.Controls.Add(this.cboDatabaseNames, 2, 1);
            this.tlpDataLogin.Controls.Add(this.rdoUseWindowsAuthentication, 2, 2);
            this.tlpDataLogin.Controls.Add(this.rdoUseSqlAuthentication, 2, 3);
            this.tlpDataLogin.Controls.Add(this.picAnimateConnection, 1, 0);
            this.tlpDataLogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDataLogin.Location = new System.Drawing.Point(0, 0);
            this.tlpDataLogin.Name = "tlpDataLogin";
            this.tlpDataLogin.RowCount = 7;
            this.tlpDataLogin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDataLogin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDataLogin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDataLogin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDataLogin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDataLogin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDataLogin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDataLogin.Size = new System.Drawing.Size(386, 186);
            this.tlpDataLogin.TabIndex = 0;
            // 
            // lblServerName
            // 
            this.lblServerName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblServerName.AutoSize = true;
            this.lblServerName.Location = new System.Drawing.Point(3, 7);
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.Size = new System.Drawing.Size(92, 15);
            this.lblServerName.TabIndex = 0;
            this.lblServerName.Text = "Nazwa &serwera";
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(3, 141);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(39, 15);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "&Hasło";
            // 
            // chkRememberPassword
            // 
            this.chkRememberPassword.AutoSize = true;
            this.chkRememberPassword.Location = new System.Drawing.Point(127, 165);
            this.chkRememberPassword.Name = "chkRememberPassword";
            this.chkRememberPassword.Size = new System.Drawing.Size(121, 19);
            this.chkRememberPassword.TabIndex = 10;
            this.chkRememberPassword.Text = "&Zapamiętaj hasło";
            this.chkRememberPassword.UseVisualStyleBackColor = true;
            // 
            // lblLogin
            // 
            this.lblLogin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLogin.AutoSize = true;
            this.tlpDataLogin.SetColumnSpan(this.lblLogin, 2);
            this.lblLogin.Location = new System.Drawing.Point(3, 114);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(38, 15);
            this.lblLogin.TabIndex = 6;
            this.lblLogin.Text = "&Login";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(127, 138);
            this.txtPassword.MaxLength = 128;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(256, 21);
            this.txtPassword.TabIndex = 9;
            // 
            // cboServerNames
            // 
            this.cboServerNames.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboServerNames.Location = new System.Drawing.Point(127, 3);
            this.cboServerNames.Name = "cboServerNames";
            this.cboServerNames.Size = new System.Drawing.Size(256, 23);
            this.cboServerNames.TabIndex = 1;
            this.cboServerNames.SelectionChangeCommitted += new System.EventHandler(this.cboServerNames_SelectionChangeCommitted);
            // 
            // txtLogin
            // 
            this.txtLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogin.Location = new System.Drawing.Point(127, 111);
            this.txtLogin.MaxLength = 128;
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(256, 21);
            this.txtLogin.TabIndex = 7;
            // 
            // lblDatabaseName
            // 
            this.lblDatabaseName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDatabaseName.AutoSize = true;
            this.tlpDataLogin.SetColumnSpan(this.lblDatabaseName, 2);
            this.lblDatabaseName.Location = new System.Drawing.Point(3, 36);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(115, 15);
            this.lblDatabaseName.TabIndex = 2;
            this.lblDatabaseName.Text = "Nazwa bazy danych";
            // 
            // cboDatabaseNames
            // 
            this.cboDatabaseNames.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDatabaseNames.Location = new System.Drawing.Point(127, 32);
            this.cboDatabaseNames.Name = "cboDatabaseNames";
            this.cboDatabaseNames.Size = new System.Drawing.Size(256, 23);
            this.cboDatabaseNames.TabIndex = 3;
            this.cboDatabaseNames.SelectionChangeCommitted += new System.EventHandler(this.cboDatabaseNames_SelectionChangeCommitted);
            // 
            // rdoUseWindowsAuthentication
            // 
            this.rdoUseWindowsAuthentication.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoUseWindowsAuthentication.AutoSize = true;
            this.rdoUseWindowsAuthentication.Checked = true;
            this.rdoUseWindowsAuthentication.Location = new System.Drawing.Point(127, 61);
            this.rdoUseWindowsAuthentication.Name = "rdoUseWindowsAuthentication";
            this.rdoUseWindowsAuthentication.Size = new System.Drawing.Size(162, 19);
            this.rdoUseWindowsAuthentication.TabIndex = 4;
            this.rdoUseWindowsAuthentication.TabStop = true;
            this.rdoUseWindowsAuthentication.Text = "Użyj autoryzacji &Windows";
            this.rdoUseWindowsAuthentication.UseVisualStyleBackColor = true;
            this.rdoUseWindowsAuthentication.CheckedChanged += new System.EventHandler(this.Authentication_CheckedChanged);
            // 
            // rdoUseSqlAuthentication
            // 
            this.rdoUseSqlAuthentication.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdoUseSqlAuthentication.AutoSize = true;
            this.rdoUseSqlAuthentication.Location = new System.Drawing.Point(127, 86);
            this.rdoUseSqlAuthentication.Name = "rdoUseSqlAuthentication";
            this.rdoUseSqlAuthentication.Size = new System.Drawing.Size(174, 19);
            this.rdoUseSqlAuthentication.TabIndex = 5;
            this.rdoUseSqlAuthentication.Text = "Użyj autoryzacji S&QL Server";
            this.rdoUseSqlAuthentication.UseVisualStyleBackColor = true;
            this.rdoUseSqlAuthentication.CheckedChanged += new System.EventHandler(this.Authentication_CheckedChanged);
            // 
            // picAnimateConnection
            // 
            this.picAnimateConnection.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.picAnimateConnection.Image = global::GarteRen.WF.Controls.Properties.Resources.animate_spinning_wheel_32x32;
            this.picAnimateConnection.Location = new System.Drawing.Point(104, 5);
            this.picAnimateConnection.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.picAnimateConnection.Name = "picAnimateConnection";
            this.picAnimateConnection.Size = new System.Drawing.Size(20, 20);
            this.picAnimateConnection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAnimateConnection.TabIndex = 19;
            this.picAnimateConnection.TabStop = false;
            this.picAnimateConnection.Visible = false;
            // 
            // tcConnectionSettings
            // 
            this.tcConnectionSettings.Controls.Add(this.tpLoginData);
            this.tcConnectionSettings.Controls.Add(this.tpConnectionOptions);
            this.tcConnectionSettings.Controls.Add(this.tpAdditionalConnectionOptions);
            this.tcConnectionSettings.Controls.Add(this.tpChangePassword);
            this.tcConnectionSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcConnectionSettings.Location = new System.Drawing.Point(3, 98);
            this.tcConnectionSettings.Name = "tcConnectionSettings";
            this.tcConnectionSettings.SelectedIndex = 0;
            this.tcConnectionSettings.Size = new System.Drawing.Size(394, 214);
            this.tcConnectionSettings.TabIndex = 0;
            this.tcConnectionSettings.Selected += new System.Windows.Forms.TabControlEventHandler(this.tcConnectionSettings_Selected);
            // 
            // tpLoginData
            // 
            this.tpLoginData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tpLoginData.Controls.Add(this.tlpDataLogin);
            this.tpLoginData.Location = new System.Drawing.Point(4, 24);
            this.tpLoginData.Name = "tpLoginData";
            this.tpLoginData.Size = new System.Drawing.Size(386, 186);
            this.tpLoginData.TabIndex = 0;
            this.tpLoginData.Text = "Dane logowania";
            // 
            // tpConnectionOptions
            // 
            this.tpConnectionOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tpConnectionOptions.Controls.Add(this.tlpConnectionOptions);
            this.tpConnectionOptions.Location = new System.Drawing.Point(4, 24);
            this.tpConnectionOptions.Name = "tpConnectionOptions";
            this.tpConnectionOptions.Size = new System.Drawing.Size(386, 186);
            this.tpConnectionOptions.TabIndex = 1;
            this.tpConnectionOptions.Text = "Opcje połączenia";
            // 
            // tlpConnectionOptions
            // 
            this.tlpConnectionOptions.AutoSize = true;
            this.tlpConnectionOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpConnectionOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpConnectionOptions.ColumnCount = 3;
            this.tlpConnectionOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConnectionOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpConnectionOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConnectionOptions.Controls.Add(this.lblNetworkProtocol, 0, 0);
            this.tlpConnectionOptions.Controls.Add(this.lblNetworkPacketSize, 0, 1);
            this.tlpConnectionOptions.Controls.Add(this.cboNetworkProtocols, 1, 0);
            this.tlpConnectionOptions.Controls.Add(this.lblSeconds2, 2, 3);
            this.tlpConnectionOptions.Controls.Add(this.udNetworkPackageSize, 1, 1);
            this.tlpConnectionOptions.Controls.Add(this.lblBytes, 2, 1);
            this.tlpConnectionOptions.Controls.Add(this.lblExecutionTimeout, 0, 3);
            this.tlpConnectionOptions.Controls.Add(this.lblSeconds, 2, 2);
            this.tlpConnectionOptions.Controls.Add(this.lblConnectionTimeout, 0, 2);
            this.tlpConnectionOptions.Controls.Add(this.udConnectionTimeout, 1, 2);
            this.tlpConnectionOptions.Controls.Add(this.chkEncryptConnection, 0, 4);
            this.tlpConnectionOptions.Controls.Add(this.udExecutionTimeout, 1, 3);
            this.tlpConnectionOptions.Controls.Add(this.btnRestoreDefault, 0, 5);
            this.tlpConnectionOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpConnectionOptions.Location = new System.Drawing.Point(0, 0);
            this.tlpConnectionOptions.Name = "tlpConnectionOptions";
            this.tlpConnectionOptions.RowCount = 6;
            this.tlpConnectionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpConnectionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpConnectionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpConnectionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpConnectionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpConnectionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpConnectionOptions.Size = new System.Drawing.Size(386, 186);
            this.tlpConnectionOptions.TabIndex = 0;
            // 
            // lblNetworkProtocol
            // 
            this.lblNetworkProtocol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNetworkProtocol.AutoSize = true;
            this.lblNetworkProtocol.Location = new System.Drawing.Point(3, 7);
            this.lblNetworkProtocol.Name = "lblNetworkProtocol";
            this.lblNetworkProtocol.Size = new System.Drawing.Size(101, 15);
            this.lblNetworkProtocol.TabIndex = 0;
            this.lblNetworkProtocol.Text = "Proto&kół sieciowy";
            // 
            // lblNetworkPacketSize
            // 
            this.lblNetworkPacketSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNetworkPacketSize.AutoSize = true;
            this.lblNetworkPacketSize.Location = new System.Drawing.Point(3, 35);
            this.lblNetworkPacketSize.Name = "lblNetworkPacketSize";
            this.lblNetworkPacketSize.Size = new System.Drawing.Size(162, 15);
            this.lblNetworkPacketSize.TabIndex = 2;
            this.lblNetworkPacketSize.Text = "&Rozmiar pakietu sieciowego";
            // 
            // cboNetworkProtocols
            // 
            this.cboNetworkProtocols.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpConnectionOptions.SetColumnSpan(this.cboNetworkProtocols, 2);
            this.cboNetworkProtocols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNetworkProtocols.Location = new System.Drawing.Point(194, 3);
            this.cboNetworkProtocols.Name = "cboNetworkProtocols";
            this.cboNetworkProtocols.Size = new System.Drawing.Size(189, 23);
            this.cboNetworkProtocols.TabIndex = 1;
            // 
            // lblSeconds2
            // 
            this.lblSeconds2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSeconds2.AutoSize = true;
            this.lblSeconds2.Location = new System.Drawing.Point(260, 89);
            this.lblSeconds2.Name = "lblSeconds2";
            this.lblSeconds2.Size = new System.Drawing.Size(47, 15);
            this.lblSeconds2.TabIndex = 10;
            this.lblSeconds2.Text = "sekund";
            // 
            // udNetworkPackageSize
            // 
            this.udNetworkPackageSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.udNetworkPackageSize.Location = new System.Drawing.Point(194, 32);
            this.udNetworkPackageSize.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.udNetworkPackageSize.Minimum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.udNetworkPackageSize.Name = "udNetworkPackageSize";
            this.udNetworkPackageSize.Size = new System.Drawing.Size(60, 21);
            this.udNetworkPackageSize.TabIndex = 3;
            this.udNetworkPackageSize.Value = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            // 
            // lblBytes
            // 
            this.lblBytes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblBytes.AutoSize = true;
            this.lblBytes.Location = new System.Drawing.Point(260, 35);
            this.lblBytes.Name = "lblBytes";
            this.lblBytes.Size = new System.Drawing.Size(43, 15);
            this.lblBytes.TabIndex = 4;
            this.lblBytes.Text = "bajtów";
            // 
            // lblExecutionTimeout
            // 
            this.lblExecutionTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblExecutionTimeout.AutoSize = true;
            this.lblExecutionTimeout.Location = new System.Drawing.Point(3, 89);
            this.lblExecutionTimeout.Name = "lblExecutionTimeout";
            this.lblExecutionTimeout.Size = new System.Drawing.Size(183, 15);
            this.lblExecutionTimeout.TabIndex = 8;
            this.lblExecutionTimeout.Text = "Czas oczekiwania na &wykonanie";
            // 
            // lblSeconds
            // 
            this.lblSeconds.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSeconds.AutoSize = true;
            this.lblSeconds.Location = new System.Drawing.Point(260, 62);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(47, 15);
            this.lblSeconds.TabIndex = 7;
            this.lblSeconds.Text = "sekund";
            // 
            // lblConnectionTimeout
            // 
            this.lblConnectionTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblConnectionTimeout.AutoSize = true;
            this.lblConnectionTimeout.Location = new System.Drawing.Point(3, 62);
            this.lblConnectionTimeout.Name = "lblConnectionTimeout";
            this.lblConnectionTimeout.Size = new System.Drawing.Size(185, 15);
            this.lblConnectionTimeout.TabIndex = 5;
            this.lblConnectionTimeout.Text = "Czas oczekiwania na &połączenie";
            // 
            // udConnectionTimeout
            // 
            this.udConnectionTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.udConnectionTimeout.Location = new System.Drawing.Point(194, 59);
            this.udConnectionTimeout.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.udConnectionTimeout.Minimum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.udConnectionTimeout.Name = "udConnectionTimeout";
            this.udConnectionTimeout.Size = new System.Drawing.Size(60, 21);
            this.udConnectionTimeout.TabIndex = 6;
            this.udConnectionTimeout.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // chkEncryptConnection
            // 
            this.chkEncryptConnection.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkEncryptConnection.AutoSize = true;
            this.chkEncryptConnection.Location = new System.Drawing.Point(6, 113);
            this.chkEncryptConnection.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.chkEncryptConnection.Name = "chkEncryptConnection";
            this.chkEncryptConnection.Size = new System.Drawing.Size(151, 19);
            this.chkEncryptConnection.TabIndex = 11;
            this.chkEncryptConnection.Text = "Połączenie &szyfrowane";
            this.chkEncryptConnection.UseVisualStyleBackColor = true;
            // 
            // udExecutionTimeout
            // 
            this.udExecutionTimeout.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.udExecutionTimeout.Location = new System.Drawing.Point(194, 86);
            this.udExecutionTimeout.Maximum = new decimal(new int[] {
            32000,
            0,
            0,
            0});
            this.udExecutionTimeout.Name = "udExecutionTimeout";
            this.udExecutionTimeout.Size = new System.Drawing.Size(60, 21);
            this.udExecutionTimeout.TabIndex = 9;
            this.udExecutionTimeout.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // btnRestoreDefault
            // 
            this.btnRestoreDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreDefault.AutoSize = true;
            this.btnRestoreDefault.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpConnectionOptions.SetColumnSpan(this.btnRestoreDefault, 3);
            this.btnRestoreDefault.Location = new System.Drawing.Point(258, 138);
            this.btnRestoreDefault.MinimumSize = new System.Drawing.Size(125, 32);
            this.btnRestoreDefault.Name = "btnRestoreDefault";
            this.btnRestoreDefault.Size = new System.Drawing.Size(125, 32);
            this.btnRestoreDefault.TabIndex = 12;
            this.btnRestoreDefault.Text = "Przywróć domyślnie";
            this.btnRestoreDefault.UseVisualStyleBackColor = true;
            this.btnRestoreDefault.Click += new System.EventHandler(this.Btn_Click);
            // 
            // tpAdditionalConnectionOptions
            // 
            this.tpAdditionalConnectionOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tpAdditionalConnectionOptions.Controls.Add(this.tlpAdditionalConnectionOptions);
            this.tpAdditionalConnectionOptions.Location = new System.Drawing.Point(4, 24);
            this.tpAdditionalConnectionOptions.Name = "tpAdditionalConnectionOptions";
            this.tpAdditionalConnectionOptions.Size = new System.Drawing.Size(386, 186);
            this.tpAdditionalConnectionOptions.TabIndex = 2;
            this.tpAdditionalConnectionOptions.Text = "Dodatkowe opcje połączenia";
            // 
            // tlpAdditionalConnectionOptions
            // 
            this.tlpAdditionalConnectionOptions.AutoSize = true;
            this.tlpAdditionalConnectionOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpAdditionalConnectionOptions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpAdditionalConnectionOptions.ColumnCount = 1;
            this.tlpAdditionalConnectionOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAdditionalConnectionOptions.Controls.Add(this.txtAdditionalConnectionParameters, 0, 1);
            this.tlpAdditionalConnectionOptions.Controls.Add(this.lblTitleAdditionalConnectionOptions, 0, 0);
            this.tlpAdditionalConnectionOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAdditionalConnectionOptions.Location = new System.Drawing.Point(0, 0);
            this.tlpAdditionalConnectionOptions.Name = "tlpAdditionalConnectionOptions";
            this.tlpAdditionalConnectionOptions.RowCount = 2;
            this.tlpAdditionalConnectionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAdditionalConnectionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAdditionalConnectionOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpAdditionalConnectionOptions.Size = new System.Drawing.Size(386, 186);
            this.tlpAdditionalConnectionOptions.TabIndex = 0;
            // 
            // txtAdditionalConnectionParameters
            // 
            this.txtAdditionalConnectionParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAdditionalConnectionParameters.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtAdditionalConnectionParameters.Location = new System.Drawing.Point(3, 58);
            this.txtAdditionalConnectionParameters.Multiline = true;
            this.txtAdditionalConnectionParameters.Name = "txtAdditionalConnectionParameters";
            this.txtAdditionalConnectionParameters.Size = new System.Drawing.Size(380, 125);
            this.txtAdditionalConnectionParameters.TabIndex = 2;
            // 
            // lblTitleAdditionalConnectionOptions
            // 
            this.lblTitleAdditionalConnectionOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitleAdditionalConnectionOptions.Location = new System.Drawing.Point(3, 12);
            this.lblTitleAdditionalConnectionOptions.Margin = new System.Windows.Forms.Padding(3, 12, 3, 12);
            this.lblTitleAdditionalConnectionOptions.Name = "lblTitleAdditionalConnectionOptions";
            this.lblTitleAdditionalConnectionOptions.Size = new System.Drawing.Size(380, 31);
            this.lblTitleAdditionalConnectionOptions.TabIndex = 0;
            this.lblTitleAdditionalConnectionOptions.Text = "&Wprowadź dodatkowe parametry ciągu połączenia (zostaną wysłane w postaci zwykłego" +
                " tekstu):";
            // 
            // tpChangePassword
            // 
            this.tpChangePassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tpChangePassword.Controls.Add(this.tlpChangePassword);
            this.tpChangePassword.Location = new System.Drawing.Point(4, 24);
            this.tpChangePassword.Name = "tpChangePassword";
            this.tpChangePassword.Size = new System.Drawing.Size(386, 186);
            this.tpChangePassword.TabIndex = 3;
            this.tpChangePassword.Text = "Zmiana hasła";
            // 
            // tlpChangePassword
            // 
            this.tlpChangePassword.AutoSize = true;
            this.tlpChangePassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpChangePassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpChangePassword.ColumnCount = 2;
            this.tlpChangePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpChangePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpChangePassword.Controls.Add(this.lblLogin2, 0, 2);
            this.tlpChangePassword.Controls.Add(this.txtNewPasswordConfirmed, 1, 6);
            this.tlpChangePassword.Controls.Add(this.txtNewPassword, 1, 5);
            this.tlpChangePassword.Controls.Add(this.lblConfirmPassword, 0, 6);
            this.tlpChangePassword.Controls.Add(this.lblNewPassword, 0, 5);
            this.tlpChangePassword.Controls.Add(this.txtPassword2, 1, 3);
            this.tlpChangePassword.Controls.Add(this.lblPassword2, 0, 3);
            this.tlpChangePassword.Controls.Add(this.linePasswordSeparator, 0, 4);
            this.tlpChangePassword.Controls.Add(this.lblTitleChangePassword, 0, 0);
            this.tlpChangePassword.Controls.Add(this.btnConfirm, 1, 7);
            this.tlpChangePassword.Controls.Add(this.txtLogin2, 1, 2);
            this.tlpChangePassword.Controls.Add(this.lblTitleChangePasswordExpired, 0, 1);
            this.tlpChangePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpChangePassword.Location = new System.Drawing.Point(0, 0);
            this.tlpChangePassword.Name = "tlpChangePassword";
            this.tlpChangePassword.RowCount = 8;
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpChangePassword.Size = new System.Drawing.Size(386, 186);
            this.tlpChangePassword.TabIndex = 0;
            // 
            // lblLogin2
            // 
            this.lblLogin2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLogin2.AutoSize = true;
            this.lblLogin2.Location = new System.Drawing.Point(3, 63);
            this.lblLogin2.Name = "lblLogin2";
            this.lblLogin2.Size = new System.Drawing.Size(38, 15);
            this.lblLogin2.TabIndex = 1;
            this.lblLogin2.Text = "Login";
            // 
            // txtNewPasswordConfirmed
            // 
            this.txtNewPasswordConfirmed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewPasswordConfirmed.Location = new System.Drawing.Point(103, 143);
            this.txtNewPasswordConfirmed.MaxLength = 128;
            this.txtNewPasswordConfirmed.Name = "txtNewPasswordConfirmed";
            this.txtNewPasswordConfirmed.PasswordChar = '*';
            this.txtNewPasswordConfirmed.Size = new System.Drawing.Size(280, 21);
            this.txtNewPasswordConfirmed.TabIndex = 9;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewPassword.Location = new System.Drawing.Point(103, 116);
            this.txtNewPassword.MaxLength = 128;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(280, 21);
            this.txtNewPassword.TabIndex = 7;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblConfirmPassword.AutoSize = true;
            this.lblConfirmPassword.Location = new System.Drawing.Point(3, 146);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(94, 15);
            this.lblConfirmPassword.TabIndex = 8;
            this.lblConfirmPassword.Text = "&Potwierdź hasło";
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNewPassword.AutoSize = true;
            this.lblNewPassword.Location = new System.Drawing.Point(3, 119);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(72, 15);
            this.lblNewPassword.TabIndex = 6;
            this.lblNewPassword.Text = "&Nowe hasło";
            // 
            // txtPassword2
            // 
            this.txtPassword2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword2.Location = new System.Drawing.Point(103, 87);
            this.txtPassword2.MaxLength = 128;
            this.txtPassword2.Name = "txtPassword2";
            this.txtPassword2.PasswordChar = '*';
            this.txtPassword2.Size = new System.Drawing.Size(280, 21);
            this.txtPassword2.TabIndex = 4;
            // 
            // lblPassword2
            // 
            this.lblPassword2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPassword2.AutoSize = true;
            this.lblPassword2.Location = new System.Drawing.Point(3, 90);
            this.lblPassword2.Name = "lblPassword2";
            this.lblPassword2.Size = new System.Drawing.Size(39, 15);
            this.lblPassword2.TabIndex = 3;
            this.lblPassword2.Text = "&Hasło";
            // 
            // linePasswordSeparator
            // 
            this.linePasswordSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpChangePassword.SetColumnSpan(this.linePasswordSeparator, 2);
            this.linePasswordSeparator.Location = new System.Drawing.Point(3, 111);
            this.linePasswordSeparator.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.linePasswordSeparator.MaximumSize = new System.Drawing.Size(1618, 2);
            this.linePasswordSeparator.Name = "linePasswordSeparator";
            this.linePasswordSeparator.Size = new System.Drawing.Size(380, 2);
            this.linePasswordSeparator.TabIndex = 5;
            // 
            // lblTitleChangePassword
            // 
            this.lblTitleChangePassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTitleChangePassword.AutoSize = true;
            this.tlpChangePassword.SetColumnSpan(this.lblTitleChangePassword, 2);
            this.lblTitleChangePassword.Location = new System.Drawing.Point(3, 3);
            this.lblTitleChangePassword.Margin = new System.Windows.Forms.Padding(3);
            this.lblTitleChangePassword.Name = "lblTitleChangePassword";
            this.lblTitleChangePassword.Size = new System.Drawing.Size(134, 15);
            this.lblTitleChangePassword.TabIndex = 0;
            this.lblTitleChangePassword.Text = "Wprowadź nowe hasło.";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.AutoSize = true;
            this.btnConfirm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnConfirm.Location = new System.Drawing.Point(303, 170);
            this.btnConfirm.MinimumSize = new System.Drawing.Size(80, 32);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(80, 32);
            this.btnConfirm.TabIndex = 10;
            this.btnConfirm.Text = "Potwierdź";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.Btn_Click);
            // 
            // txtLogin2
            // 
            this.txtLogin2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogin2.Location = new System.Drawing.Point(103, 60);
            this.txtLogin2.MaxLength = 128;
            this.txtLogin2.Name = "txtLogin2";
            this.txtLogin2.Size = new System.Drawing.Size(280, 21);
            this.txtLogin2.TabIndex = 2;
            // 
            // lblTitleChangePasswordExpired
            // 
            this.lblTitleChangePasswordExpired.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTitleChangePasswordExpired.AutoSize = true;
            this.tlpChangePassword.SetColumnSpan(this.lblTitleChangePasswordExpired, 2);
            this.lblTitleChangePasswordExpired.Location = new System.Drawing.Point(3, 24);
            this.lblTitleChangePasswordExpired.Margin = new System.Windows.Forms.Padding(3);
            this.lblTitleChangePasswordExpired.Name = "lblTitleChangePasswordExpired";
            this.lblTitleChangePasswordExpired.Size = new System.Drawing.Size(379, 30);
            this.lblTitleChangePasswordExpired.TabIndex = 11;
            this.lblTitleChangePasswordExpired.Text = "Twoje hasło wygasło. Przed zalogowaniem musisz wprowadzić inne hasło.";
            this.lblTitleChangePasswordExpired.Visible = false;
            // 
            // tlpParent
            // 
            this.tlpParent.AutoSize = true;
            this.tlpParent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpParent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpParent.ColumnCount = 1;
            this.tlpParent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpParent.Controls.Add(this.tsProfiles, 0, 1);
            this.tlpParent.Controls.Add(this.tcConnectionSettings, 0, 2);
            this.tlpParent.Controls.Add(this.tlpButtons, 0, 3);
            this.tlpParent.Controls.Add(this.picHeader, 0, 0);
            this.tlpParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpParent.Location = new System.Drawing.Point(0, 0);
            this.tlpParent.Name = "tlpParent";
            this.tlpParent.RowCount = 4;
            this.tlpParent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpParent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpParent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpParent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpParent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpParent.Size = new System.Drawing.Size(400, 350);
            this.tlpParent.TabIndex = 0;
            // 
            // tsProfiles
            // 
            this.tsProfiles.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsProfiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslProfile,
            this.tscbProfiles,
            this.tsbRemoveProfile,
            this.tsbSaveProfile,
            this.tsbAddProfile,
            this.tsbCancelSaveProfile,
            this.tstProfileName});
            this.tsProfiles.Location = new System.Drawing.Point(0, 70);
            this.tsProfiles.Name = "tsProfiles";
            this.tsProfiles.Size = new System.Drawing.Size(400, 25);
            this.tsProfiles.TabIndex = 0;
            this.tsProfiles.Text = "Profile połączeń";
            this.tsProfiles.SizeChanged += new System.EventHandler(this.tsProfiles_SizeChanged);
            this.tsProfiles.Layout += new System.Windows.Forms.LayoutEventHandler(this.tsProfiles_Layout);
            // 
            // tslProfile
            // 
            this.tslProfile.Name = "tslProfile";
            this.tslProfile.Size = new System.Drawing.Size(35, 22);
            this.tslProfile.Text = "Profil";
            // 
            // tscbProfiles
            // 
            this.tscbProfiles.AutoSize = false;
            this.tscbProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbProfiles.Name = "tscbProfiles";
            this.tscbProfiles.Size = new System.Drawing.Size(260, 23);
            this.tscbProfiles.SelectedIndexChanged += new System.EventHandler(this.tscbProfiles_SelectedIndexChanged);
            // 
            // tsbRemoveProfile
            // 
            this.tsbRemoveProfile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbRemoveProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRemoveProfile.Image = global::GarteRen.WF.Controls.Properties.Resources.remove_16x16;
            this.tsbRemoveProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRemoveProfile.Name = "tsbRemoveProfile";
            this.tsbRemoveProfile.Size = new System.Drawing.Size(23, 22);
            this.tsbRemoveProfile.ToolTipText = "Usuń profil";
            this.tsbRemoveProfile.Click += new System.EventHandler(this.Btn_Click);
            // 
            // tsbSaveProfile
            // 
            this.tsbSaveProfile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbSaveProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveProfile.Image = global::GarteRen.WF.Controls.Properties.Resources.save_16x16;
            this.tsbSaveProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveProfile.Name = "tsbSaveProfile";
            this.tsbSaveProfile.Size = new System.Drawing.Size(23, 22);
            this.tsbSaveProfile.ToolTipText = "Zapisz profil";
            this.tsbSaveProfile.Click += new System.EventHandler(this.Btn_Click);
            // 
            // tsbAddProfile
            // 
            this.tsbAddProfile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbAddProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAddProfile.Image = global::GarteRen.WF.Controls.Properties.Resources.plus_add_green_16x16;
            this.tsbAddProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddProfile.Name = "tsbAddProfile";
            this.tsbAddProfile.Size = new System.Drawing.Size(23, 22);
            this.tsbAddProfile.ToolTipText = "Dodaj profil";
            this.tsbAddProfile.Click += new System.EventHandler(this.Btn_Click);
            // 
            // tsbCancelSaveProfile
            // 
            this.tsbCancelSaveProfile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbCancelSaveProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCancelSaveProfile.Image = global::GarteRen.WF.Controls.Properties.Resources.back_right_16x16;
            this.tsbCancelSaveProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCancelSaveProfile.Name = "tsbCancelSaveProfile";
            this.tsbCancelSaveProfile.Size = new System.Drawing.Size(23, 20);
            this.tsbCancelSaveProfile.Text = "Anuluj";
            this.tsbCancelSaveProfile.Visible = false;
            this.tsbCancelSaveProfile.Click += new System.EventHandler(this.Btn_Click);
            // 
            // tstProfileName
            // 
            this.tstProfileName.Name = "tstProfileName";
            this.tstProfileName.Size = new System.Drawing.Size(260, 23);
            this.tstProfileName.Visible = false;
            this.tstProfileName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstProfileName_KeyDown);
            // 
            // tlpButtons
            // 
            this.tlpButtons.AutoSize = true;
            this.tlpButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.tlpButtons.ColumnCount = 4;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpButtons.Controls.Add(this.btnConnectionTest, 1, 0);
            this.tlpButtons.Controls.Add(this.btnConnect, 2, 0);
            this.tlpButtons.Controls.Add(this.btnCancel, 3, 0);
            this.tlpButtons.Controls.Add(this.btnHelp, 0, 0);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(0, 315);
            this.tlpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 1;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.Size = new System.Drawing.Size(400, 35);
            this.tlpButtons.TabIndex = 2;
            // 
            // btnConnectionTest
            // 
            this.btnConnectionTest.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnConnectionTest.AutoSize = true;
            this.btnConnectionTest.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnConnectionTest.Location = new System.Drawing.Point(104, 0);
            this.btnConnectionTest.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnConnectionTest.MinimumSize = new System.Drawing.Size(110, 32);
            this.btnConnectionTest.Name = "btnConnectionTest";
            this.btnConnectionTest.Size = new System.Drawing.Size(110, 32);
            this.btnConnectionTest.TabIndex = 1;
            this.btnConnectionTest.Text = "Test połączenia";
            this.btnConnectionTest.UseVisualStyleBackColor = true;
            this.btnConnectionTest.Click += new System.EventHandler(this.Btn_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnConnect.AutoSize = true;
            this.btnConnect.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnConnect.Location = new System.Drawing.Point(220, 0);
            this.btnConnect.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnConnect.MinimumSize = new System.Drawing.Size(85, 32);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(85, 32);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "&Połącz";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.Btn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.AutoSize = true;
            this.btnCancel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCancel.Location = new System.Drawing.Point(311, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 0, 4, 3);
            this.btnCancel.MinimumSize = new System.Drawing.Size(85, 32);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.Btn_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnHelp.AutoSize = true;
            this.btnHelp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnHelp.Image = global::GarteRen.WF.Controls.Properties.Resources.help_16x16;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnHelp.Location = new System.Drawing.Point(2, 0);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(2, 0, 3, 3);
            this.btnHelp.MinimumSize = new System.Drawing.Size(85, 32);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(85, 32);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "Pomo&c";
            this.btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.Btn_Click);
            // 
            // picHeader
            // 
            this.picHeader.Image = global::GarteRen.WF.Controls.Properties.Resources.sql_connection_dialog_header_400x70;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(400, 70);
            this.picHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picHeader.TabIndex = 3;
            this.picHeader.TabStop = false;
            // 
            // SqlConnectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpParent);
            this.MinimumSize = new System.Drawing.Size(310, 120);
            this.Name = "SqlConnectionDialog";
            this.Size = new System.Drawing.Size(400, 350);
            this.Load += new System.EventHandler(this.SqlConnectionDialog_Load);
            this.FontChanged += new System.EventHandler(this.SqlConnectionDialog_FontChanged);
            this.SizeChanged += new System.EventHandler(this.SqlConnectionDialog_SizeChanged);
            this.tlpDataLogin.ResumeLayout(false);
            this.tlpDataLogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAnimateConnection)).EndInit();
            this.tcConnectionSettings.ResumeLayout(false);
            this.tpLoginData.ResumeLayout(false);
            this.tpLoginData.PerformLayout();
            this.tpConnectionOptions.ResumeLayout(false);
            this.tpConnectionOptions.PerformLayout();
            this.tlpConnectionOptions.ResumeLayout(false);
            this.tlpConnectionOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udNetworkPackageSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udConnectionTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udExecutionTimeout)).EndInit();
            this.tpAdditionalConnectionOptions.ResumeLayout(false);
            this.tpAdditionalConnectionOptions.PerformLayout();
            this.tlpAdditionalConnectionOptions.ResumeLayout(false);
            this.tlpAdditionalConnectionOptions.PerformLayout();
            this.tpChangePassword.ResumeLayout(false);
            this.tpChangePassword.PerformLayout();
            this.tlpChangePassword.ResumeLayout(false);
            this.tlpChangePassword.PerformLayout();
            this.tlpParent.ResumeLayout(false);
            this.tlpParent.PerformLayout();
            this.tsProfiles.ResumeLayout(false);
            this.tsProfiles.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
