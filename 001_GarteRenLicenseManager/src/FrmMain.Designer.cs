namespace GarteRen.LicenseManager
{
  partial class FrmMain
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Subskrypcje");
      System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Licencje");
      System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Zarządzanie licencjami", new System.Windows.Forms.TreeNode[] { treeNode1, treeNode2 });
      System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Dane firmy");
      System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Zamówienie", new System.Windows.Forms.TreeNode[] { treeNode4 });
      System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Konta");
      System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Pliki do pobrania");
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
      this.sc = new System.Windows.Forms.SplitContainer();
      this.tv = new System.Windows.Forms.TreeView();
      this.tlpPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.tlpSubHeader = new System.Windows.Forms.TableLayoutPanel();
      this.picTitle = new System.Windows.Forms.PictureBox();
      this.lblTitle = new System.Windows.Forms.Label();
      this.pnlChanger = new System.Windows.Forms.Panel();
      this.pnlDownloads = new System.Windows.Forms.Panel();
      this.flpDownloads = new System.Windows.Forms.FlowLayoutPanel();
      this.line5 = new GarteRen.WF.Controls.LineDouble();
      this.pnlOrder = new System.Windows.Forms.Panel();
      this.dgvOrders = new System.Windows.Forms.DataGridView();
      this.picOrder = new System.Windows.Forms.DataGridViewImageColumn();
      this.idOrderDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dateTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.orderStatusTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.amountDueTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.paymentMethodTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.paymentDueTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.orderDetailsTextTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.mainControlerBindingSource = new System.Windows.Forms.BindingSource(this.components);
      // 
      // mainControlerBindingSource
      // 
      this.mainControlerBindingSource.DataSource = this._controler;
      this.tsOrders = new System.Windows.Forms.ToolStrip();
      this.tsbRefreshOrders = new System.Windows.Forms.ToolStripButton();
      this.tsbNewOrder = new System.Windows.Forms.ToolStripButton();
      this.pnlLicenses = new System.Windows.Forms.Panel();
      this.dgvLicenses = new System.Windows.Forms.DataGridView();
      this.picLicense = new System.Windows.Forms.DataGridViewImageColumn();
      this.validityPeriodDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.accountNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.emailDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.certificateStatusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.subscriptionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
      // 
      // subscriptionsBindingSource
      // 
      this.subscriptionsBindingSource.AllowNew = false;
      this.subscriptionsBindingSource.DataMember = "Subscriptions";
      this.subscriptionsBindingSource.DataSource = this.mainControlerBindingSource;
      this.subscriptionsBindingSource.Filter = "";
      this.subscriptionsBindingSource.Sort = "RemainedDays DESC";
      this.licensesBindingSource = new System.Windows.Forms.BindingSource(this.components);
      // 
      // licensesBindingSource
      // 
      this.licensesBindingSource.DataMember = "Licenses";
      this.licensesBindingSource.DataSource = this.subscriptionsBindingSource;
      this.tsLicenses = new System.Windows.Forms.ToolStrip();
      this.tsbRefreshLicenses = new System.Windows.Forms.ToolStripButton();
      this.tsbGenerateLicense = new System.Windows.Forms.ToolStripButton();
      this.tscbSubscriptions = new System.Windows.Forms.ToolStripComboBox();
      this.tslSubscription = new System.Windows.Forms.ToolStripLabel();
      this.tsbInstallLicense = new System.Windows.Forms.ToolStripButton();
      this.pnlSubscriptions = new System.Windows.Forms.Panel();
      this.dgvSubscriptions = new System.Windows.Forms.DataGridView();
      this.picSubscription = new System.Windows.Forms.DataGridViewImageColumn();
      this.subscriptionNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ValidityPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.RemainedDays = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.licenseAmountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tsSubscriptions = new System.Windows.Forms.ToolStrip();
      this.tsbRefreshSubscriptions = new System.Windows.Forms.ToolStripButton();
      this.pnlAccounts = new System.Windows.Forms.Panel();
      this.dgvAccounts = new System.Windows.Forms.DataGridView();
      this.picAccount = new System.Windows.Forms.DataGridViewImageColumn();
      this.accountTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.accountStatusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.emailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tsAccounts = new System.Windows.Forms.ToolStrip();
      this.tsbCreateAccount = new System.Windows.Forms.ToolStripButton();
      this.tsbChangePassword = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbAccountSettings = new System.Windows.Forms.ToolStripButton();
      this.pnlCompanyData = new System.Windows.Forms.Panel();
      this.tlpCompanyData = new System.Windows.Forms.TableLayoutPanel();
      this.txtVatId = new System.Windows.Forms.TextBox();
      this.customerBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.txtCompanyName = new System.Windows.Forms.TextBox();
      this.txtStreet = new System.Windows.Forms.TextBox();
      this.lblCompanyName = new System.Windows.Forms.Label();
      this.lblVatId = new System.Windows.Forms.Label();
      this.lblStreet = new System.Windows.Forms.Label();
      this.lblCountry = new System.Windows.Forms.Label();
      this.cboCountries = new System.Windows.Forms.ComboBox();
      this.countriesBindingSource = new System.Windows.Forms.BindingSource(this.components);
      // 
      // countriesBindingSource
      // 
      this.countriesBindingSource.DataMember = "Countries";
      this.countriesBindingSource.DataSource = this.mainControlerBindingSource;
      this.countriesBindingSource.Filter = "";
      this.countriesBindingSource.Sort = "RegionDisplayName";
      this.lblPostalCode = new System.Windows.Forms.Label();
      this.txtPostalCode = new System.Windows.Forms.TextBox();
      this.lblCity = new System.Windows.Forms.Label();
      this.txtCity = new System.Windows.Forms.TextBox();
      this.lblPhoneNumber = new System.Windows.Forms.Label();
      this.txtPhoneNumber = new System.Windows.Forms.TextBox();
      this.line3 = new GarteRen.WF.Controls.LineDouble();
      this.line4 = new GarteRen.WF.Controls.LineDouble();
      this.btnSaveCompanyData = new System.Windows.Forms.Button();
      this.btnRefreshCompanyData = new System.Windows.Forms.Button();
      this.lblProvince = new System.Windows.Forms.Label();
      this.txtProvince = new System.Windows.Forms.TextBox();
      this.line2 = new GarteRen.WF.Controls.LineDouble();
      this.lineTop = new GarteRen.WF.Controls.LineDouble();
      this.line1 = new GarteRen.WF.Controls.LineDouble();
      this.tsSignIn = new System.Windows.Forms.ToolStrip();
      this.tsbSignIn = new System.Windows.Forms.ToolStripButton();
      this.tstbPassword = new System.Windows.Forms.ToolStripTextBox();
      this.tslPassword = new System.Windows.Forms.ToolStripLabel();
      this.tstbAccountName = new System.Windows.Forms.ToolStripTextBox();
      this.tslAccountName = new System.Windows.Forms.ToolStripLabel();
      this.menuStrip = new System.Windows.Forms.MenuStrip();
      this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiStatusBar = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiAppearanceApplication = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiBlue = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiOlive = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiSilver = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiGold = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiLanguage = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiLanguageSystem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiLanguageEN = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiLanguagePL = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiHelpF1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiHomePage = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.imgList_24x24 = new System.Windows.Forms.ImageList(this.components);
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.tsslInfo = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsProgress = new System.Windows.Forms.ToolStripProgressBar();
      this.tsslServerSite = new System.Windows.Forms.ToolStripStatusLabel();
      this.tsslAccountName = new System.Windows.Forms.ToolStripStatusLabel();
      ((System.ComponentModel.ISupportInitialize)(this.sc)).BeginInit();
      this.sc.Panel1.SuspendLayout();
      this.sc.Panel2.SuspendLayout();
      this.sc.SuspendLayout();
      this.tlpPanel2.SuspendLayout();
      this.tlpSubHeader.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
      this.pnlChanger.SuspendLayout();
      this.pnlDownloads.SuspendLayout();
      this.pnlOrder.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mainControlerBindingSource)).BeginInit();
      this.tsOrders.SuspendLayout();
      this.pnlLicenses.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvLicenses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.subscriptionsBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.licensesBindingSource)).BeginInit();
      this.tsLicenses.SuspendLayout();
      this.pnlSubscriptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvSubscriptions)).BeginInit();
      this.tsSubscriptions.SuspendLayout();
      this.pnlAccounts.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).BeginInit();
      this.tsAccounts.SuspendLayout();
      this.pnlCompanyData.SuspendLayout();
      this.tlpCompanyData.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customerBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.countriesBindingSource)).BeginInit();
      this.tsSignIn.SuspendLayout();
      this.menuStrip.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // sc
      // 
      this.sc.DataBindings.Add(new System.Windows.Forms.Binding("SplitterDistance", global::GarteRen.LicenseManager.Properties.Settings.Default, "FrmMain_SplitterDistance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.sc.Dock = System.Windows.Forms.DockStyle.Fill;
      this.sc.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      this.sc.Location = new System.Drawing.Point(0, 49);
      this.sc.Margin = new System.Windows.Forms.Padding(2);
      this.sc.Name = "sc";
      // 
      // sc.Panel1
      // 
      this.sc.Panel1.Controls.Add(this.tv);
      this.sc.Panel1.Padding = new System.Windows.Forms.Padding(8, 8, 0, 2);
      // 
      // sc.Panel2
      // 
      this.sc.Panel2.Controls.Add(this.tlpPanel2);
      this.sc.Panel2.Padding = new System.Windows.Forms.Padding(0, 8, 8, 2);
      this.sc.Size = new System.Drawing.Size(857, 616);
      this.sc.SplitterDistance = global::GarteRen.LicenseManager.Properties.Settings.Default.FrmMain_SplitterDistance;
      this.sc.SplitterWidth = 3;
      this.sc.TabIndex = 2;
      this.sc.Validated += new System.EventHandler(this.UpdateSettings_Validated);
      // 
      // tv
      // 
      this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tv.HideSelection = false;
      this.tv.Location = new System.Drawing.Point(8, 8);
      this.tv.Name = "tv";
      treeNode1.ImageKey = "(default)";
      treeNode1.Name = "nodeSubscriptions";
      treeNode1.SelectedImageKey = "(default)";
      treeNode1.Text = "Subskrypcje";
      treeNode2.ImageKey = "(default)";
      treeNode2.Name = "nodeLicenses";
      treeNode2.SelectedImageKey = "(default)";
      treeNode2.Text = "Licencje";
      treeNode3.ImageKey = "(default)";
      treeNode3.Name = "nodeLicenseManagement";
      treeNode3.SelectedImageKey = "(default)";
      treeNode3.Text = "Zarządzanie licencjami";
      treeNode4.ImageKey = "(default)";
      treeNode4.Name = "nodeCompanyData";
      treeNode4.SelectedImageKey = "(default)";
      treeNode4.Text = "Dane firmy";
      treeNode5.ImageKey = "(default)";
      treeNode5.Name = "nodeOrder";
      treeNode5.SelectedImageKey = "(default)";
      treeNode5.Text = "Zamówienie";
      treeNode6.ImageKey = "(default)";
      treeNode6.Name = "nodeAccounts";
      treeNode6.SelectedImageKey = "(default)";
      treeNode6.Text = "Konta";
      treeNode7.Name = "nodeDownloads";
      treeNode7.Text = "Pliki do pobrania";
      this.tv.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNode3, treeNode5, treeNode6, treeNode7 });
      this.tv.Size = new System.Drawing.Size(232, 606);
      this.tv.TabIndex = 0;
      this.tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterSelect);
      // 
      // tlpPanel2
      // 
      this.tlpPanel2.ColumnCount = 1;
      this.tlpPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpPanel2.Controls.Add(this.tlpSubHeader, 0, 0);
      this.tlpPanel2.Controls.Add(this.pnlChanger, 0, 2);
      this.tlpPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpPanel2.Location = new System.Drawing.Point(0, 8);
      this.tlpPanel2.Name = "tlpPanel2";
      this.tlpPanel2.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
      this.tlpPanel2.RowCount = 3;
      this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tlpPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
      this.tlpPanel2.Size = new System.Drawing.Size(606, 606);
      this.tlpPanel2.TabIndex = 0;
      // 
      // tlpSubHeader
      // 
      this.tlpSubHeader.AutoSize = true;
      this.tlpSubHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlpSubHeader.ColumnCount = 2;
      this.tlpSubHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpSubHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpSubHeader.Controls.Add(this.picTitle, 0, 0);
      this.tlpSubHeader.Controls.Add(this.lblTitle, 1, 0);
      this.tlpSubHeader.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpSubHeader.Location = new System.Drawing.Point(3, 0);
      this.tlpSubHeader.Margin = new System.Windows.Forms.Padding(0);
      this.tlpSubHeader.Name = "tlpSubHeader";
      this.tlpSubHeader.RowCount = 1;
      this.tlpSubHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpSubHeader.Size = new System.Drawing.Size(603, 27);
      this.tlpSubHeader.TabIndex = 0;
      // 
      // picTitle
      // 
      this.picTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.picTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.picTitle.InitialImage = null;
      this.picTitle.Location = new System.Drawing.Point(0, 0);
      this.picTitle.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.picTitle.Name = "picTitle";
      this.picTitle.Size = new System.Drawing.Size(24, 24);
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
      this.lblTitle.Location = new System.Drawing.Point(27, 1);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(202, 24);
      this.lblTitle.TabIndex = 0;
      this.lblTitle.Text = "Zarządzanie licencjami";
      // 
      // pnlChanger
      // 
      this.pnlChanger.Controls.Add(this.pnlDownloads);
      this.pnlChanger.Controls.Add(this.pnlOrder);
      this.pnlChanger.Controls.Add(this.pnlLicenses);
      this.pnlChanger.Controls.Add(this.pnlSubscriptions);
      this.pnlChanger.Controls.Add(this.pnlAccounts);
      this.pnlChanger.Controls.Add(this.pnlCompanyData);
      this.pnlChanger.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlChanger.Location = new System.Drawing.Point(3, 27);
      this.pnlChanger.Margin = new System.Windows.Forms.Padding(0);
      this.pnlChanger.Name = "pnlChanger";
      this.pnlChanger.Size = new System.Drawing.Size(603, 579);
      this.pnlChanger.TabIndex = 1;
      // 
      // pnlDownloads
      // 
      this.pnlDownloads.Controls.Add(this.flpDownloads);
      this.pnlDownloads.Controls.Add(this.line5);
      this.pnlDownloads.Location = new System.Drawing.Point(5, 394);
      this.pnlDownloads.Name = "pnlDownloads";
      this.pnlDownloads.Padding = new System.Windows.Forms.Padding(3);
      this.pnlDownloads.Size = new System.Drawing.Size(563, 42);
      this.pnlDownloads.TabIndex = 8;
      this.pnlDownloads.Tag = "Pliki do pobrania";
      // 
      // flpDownloads
      // 
      this.flpDownloads.AutoScroll = true;
      this.flpDownloads.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flpDownloads.Location = new System.Drawing.Point(3, 5);
      this.flpDownloads.Name = "flpDownloads";
      this.flpDownloads.Size = new System.Drawing.Size(557, 34);
      this.flpDownloads.TabIndex = 3;
      // 
      // line5
      // 
      this.line5.Dock = System.Windows.Forms.DockStyle.Top;
      this.line5.Location = new System.Drawing.Point(3, 3);
      this.line5.MaximumSize = new System.Drawing.Size(1888, 2);
      this.line5.MinimumSize = new System.Drawing.Size(17, 2);
      this.line5.Name = "line5";
      this.line5.Size = new System.Drawing.Size(557, 2);
      this.line5.TabIndex = 2;
      // 
      // pnlOrder
      // 
      this.pnlOrder.Controls.Add(this.dgvOrders);
      this.pnlOrder.Controls.Add(this.tsOrders);
      this.pnlOrder.Location = new System.Drawing.Point(255, 461);
      this.pnlOrder.Name = "pnlOrder";
      this.pnlOrder.Size = new System.Drawing.Size(322, 150);
      this.pnlOrder.TabIndex = 7;
      this.pnlOrder.Tag = "Zamówienie";
      // 
      // dgvOrders
      // 
      this.dgvOrders.AllowUserToAddRows = false;
      this.dgvOrders.AllowUserToDeleteRows = false;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
      this.dgvOrders.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.dgvOrders.AutoGenerateColumns = false;
      this.dgvOrders.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvOrders.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.dgvOrders.ColumnHeadersHeight = 45;
      this.dgvOrders.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.picOrder,
            this.idOrderDataGridViewTextBoxColumn,
            this.dateTextDataGridViewTextBoxColumn,
            this.orderStatusTextDataGridViewTextBoxColumn,
            this.amountDueTextDataGridViewTextBoxColumn,
            this.paymentMethodTextDataGridViewTextBoxColumn,
            this.paymentDueTextDataGridViewTextBoxColumn,
            this.orderDetailsTextTextDataGridViewTextBoxColumn});
      this.dgvOrders.DataMember = "Orders";
      this.dgvOrders.DataSource = this.mainControlerBindingSource;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvOrders.DefaultCellStyle = dataGridViewCellStyle3;
      this.dgvOrders.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvOrders.Location = new System.Drawing.Point(0, 46);
      this.dgvOrders.MultiSelect = false;
      this.dgvOrders.Name = "dgvOrders";
      this.dgvOrders.ReadOnly = true;
      dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(6);
      dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
      this.dgvOrders.RowsDefaultCellStyle = dataGridViewCellStyle4;
      this.dgvOrders.RowTemplate.Height = 45;
      this.dgvOrders.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvOrders.Size = new System.Drawing.Size(322, 104);
      this.dgvOrders.TabIndex = 1;
      this.dgvOrders.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DGV_CellFormatting);
      this.dgvOrders.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellMouseLeave);
      this.dgvOrders.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_CellMouseMove);
      // 
      // picOrder
      // 
      this.picOrder.Frozen = true;
      this.picOrder.HeaderText = "";
      this.picOrder.Name = "picOrder";
      this.picOrder.ReadOnly = true;
      this.picOrder.Width = 5;
      // 
      // idOrderDataGridViewTextBoxColumn
      // 
      this.idOrderDataGridViewTextBoxColumn.DataPropertyName = "IdOrder";
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.idOrderDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
      this.idOrderDataGridViewTextBoxColumn.Frozen = true;
      this.idOrderDataGridViewTextBoxColumn.HeaderText = "ID";
      this.idOrderDataGridViewTextBoxColumn.Name = "idOrderDataGridViewTextBoxColumn";
      this.idOrderDataGridViewTextBoxColumn.ReadOnly = true;
      this.idOrderDataGridViewTextBoxColumn.Width = 44;
      // 
      // dateTextDataGridViewTextBoxColumn
      // 
      this.dateTextDataGridViewTextBoxColumn.DataPropertyName = "DateText";
      this.dateTextDataGridViewTextBoxColumn.Frozen = true;
      this.dateTextDataGridViewTextBoxColumn.HeaderText = "Data";
      this.dateTextDataGridViewTextBoxColumn.Name = "dateTextDataGridViewTextBoxColumn";
      this.dateTextDataGridViewTextBoxColumn.ReadOnly = true;
      this.dateTextDataGridViewTextBoxColumn.Width = 58;
      // 
      // orderStatusTextDataGridViewTextBoxColumn
      // 
      this.orderStatusTextDataGridViewTextBoxColumn.DataPropertyName = "OrderStatusText";
      this.orderStatusTextDataGridViewTextBoxColumn.Frozen = true;
      this.orderStatusTextDataGridViewTextBoxColumn.HeaderText = "Status";
      this.orderStatusTextDataGridViewTextBoxColumn.Name = "orderStatusTextDataGridViewTextBoxColumn";
      this.orderStatusTextDataGridViewTextBoxColumn.ReadOnly = true;
      this.orderStatusTextDataGridViewTextBoxColumn.Width = 66;
      // 
      // amountDueTextDataGridViewTextBoxColumn
      // 
      this.amountDueTextDataGridViewTextBoxColumn.DataPropertyName = "AmountDueText";
      dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
      this.amountDueTextDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
      this.amountDueTextDataGridViewTextBoxColumn.Frozen = true;
      this.amountDueTextDataGridViewTextBoxColumn.HeaderText = "Do zapłaty";
      this.amountDueTextDataGridViewTextBoxColumn.Name = "amountDueTextDataGridViewTextBoxColumn";
      this.amountDueTextDataGridViewTextBoxColumn.ReadOnly = true;
      this.amountDueTextDataGridViewTextBoxColumn.Width = 82;
      // 
      // paymentMethodTextDataGridViewTextBoxColumn
      // 
      this.paymentMethodTextDataGridViewTextBoxColumn.DataPropertyName = "PaymentMethodText";
      this.paymentMethodTextDataGridViewTextBoxColumn.Frozen = true;
      this.paymentMethodTextDataGridViewTextBoxColumn.HeaderText = "Metoda płatności";
      this.paymentMethodTextDataGridViewTextBoxColumn.Name = "paymentMethodTextDataGridViewTextBoxColumn";
      this.paymentMethodTextDataGridViewTextBoxColumn.ReadOnly = true;
      this.paymentMethodTextDataGridViewTextBoxColumn.Width = 115;
      // 
      // paymentDueTextDataGridViewTextBoxColumn
      // 
      this.paymentDueTextDataGridViewTextBoxColumn.DataPropertyName = "PaymentDueText";
      this.paymentDueTextDataGridViewTextBoxColumn.Frozen = true;
      this.paymentDueTextDataGridViewTextBoxColumn.HeaderText = "Termin płatności";
      this.paymentDueTextDataGridViewTextBoxColumn.Name = "paymentDueTextDataGridViewTextBoxColumn";
      this.paymentDueTextDataGridViewTextBoxColumn.ReadOnly = true;
      this.paymentDueTextDataGridViewTextBoxColumn.Width = 113;
      // 
      // orderDetailsTextTextDataGridViewTextBoxColumn
      // 
      this.orderDetailsTextTextDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.orderDetailsTextTextDataGridViewTextBoxColumn.DataPropertyName = "OrderDetailsText";
      dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.orderDetailsTextTextDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
      this.orderDetailsTextTextDataGridViewTextBoxColumn.HeaderText = "OrderDetailsText";
      this.orderDetailsTextTextDataGridViewTextBoxColumn.Name = "orderDetailsTextTextDataGridViewTextBoxColumn";
      this.orderDetailsTextTextDataGridViewTextBoxColumn.ReadOnly = true;
      // 
      // tsOrders
      // 
      this.tsOrders.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsOrders.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefreshOrders,
            this.tsbNewOrder});
      this.tsOrders.Location = new System.Drawing.Point(0, 0);
      this.tsOrders.Name = "tsOrders";
      this.tsOrders.Size = new System.Drawing.Size(322, 46);
      this.tsOrders.TabIndex = 0;
      // 
      // tsbRefreshOrders
      // 
      this.tsbRefreshOrders.AutoToolTip = false;
      this.tsbRefreshOrders.Image = global::GarteRen.LicenseManager.Properties.Resources.refresh_24x24;
      this.tsbRefreshOrders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbRefreshOrders.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbRefreshOrders.Name = "tsbRefreshOrders";
      this.tsbRefreshOrders.Size = new System.Drawing.Size(55, 43);
      this.tsbRefreshOrders.Text = "Odśwież";
      this.tsbRefreshOrders.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbRefreshOrders.Click += new System.EventHandler(this.tsbRefreshOrders_Click);
      // 
      // tsbNewOrder
      // 
      this.tsbNewOrder.AutoToolTip = false;
      this.tsbNewOrder.Image = global::GarteRen.LicenseManager.Properties.Resources.order_24x24;
      this.tsbNewOrder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbNewOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbNewOrder.Name = "tsbNewOrder";
      this.tsbNewOrder.Size = new System.Drawing.Size(108, 43);
      this.tsbNewOrder.Text = "Nowe zamówienie";
      this.tsbNewOrder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbNewOrder.Click += new System.EventHandler(this.tsbNewOrder_Click);
      // 
      // pnlLicenses
      // 
      this.pnlLicenses.Controls.Add(this.dgvLicenses);
      this.pnlLicenses.Controls.Add(this.tsLicenses);
      this.pnlLicenses.Location = new System.Drawing.Point(5, 461);
      this.pnlLicenses.Name = "pnlLicenses";
      this.pnlLicenses.Size = new System.Drawing.Size(244, 171);
      this.pnlLicenses.TabIndex = 6;
      this.pnlLicenses.Tag = "Licencje";
      // 
      // dgvLicenses
      // 
      this.dgvLicenses.AllowUserToAddRows = false;
      this.dgvLicenses.AllowUserToDeleteRows = false;
      dataGridViewCellStyle8.BackColor = System.Drawing.Color.WhiteSmoke;
      this.dgvLicenses.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
      this.dgvLicenses.AutoGenerateColumns = false;
      this.dgvLicenses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvLicenses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
      this.dgvLicenses.ColumnHeadersHeight = 45;
      this.dgvLicenses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.picLicense,
            this.validityPeriodDataGridViewTextBoxColumn,
            this.accountNameDataGridViewTextBoxColumn,
            this.emailDataGridViewTextBoxColumn2,
            this.certificateStatusDataGridViewTextBoxColumn});
      this.dgvLicenses.DataSource = this.licensesBindingSource;
      dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvLicenses.DefaultCellStyle = dataGridViewCellStyle10;
      this.dgvLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvLicenses.Location = new System.Drawing.Point(0, 46);
      this.dgvLicenses.MultiSelect = false;
      this.dgvLicenses.Name = "dgvLicenses";
      this.dgvLicenses.ReadOnly = true;
      dataGridViewCellStyle11.Padding = new System.Windows.Forms.Padding(6);
      dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
      this.dgvLicenses.RowsDefaultCellStyle = dataGridViewCellStyle11;
      this.dgvLicenses.RowTemplate.Height = 45;
      this.dgvLicenses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvLicenses.Size = new System.Drawing.Size(244, 125);
      this.dgvLicenses.TabIndex = 1;
      this.dgvLicenses.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DGV_CellFormatting);
      this.dgvLicenses.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellMouseLeave);
      this.dgvLicenses.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_CellMouseMove);
      // 
      // picLicense
      // 
      this.picLicense.HeaderText = "";
      this.picLicense.Name = "picLicense";
      this.picLicense.ReadOnly = true;
      this.picLicense.Width = 5;
      // 
      // validityPeriodDataGridViewTextBoxColumn
      // 
      this.validityPeriodDataGridViewTextBoxColumn.DataPropertyName = "ValidityPeriod";
      this.validityPeriodDataGridViewTextBoxColumn.HeaderText = "Okres ważności";
      this.validityPeriodDataGridViewTextBoxColumn.Name = "validityPeriodDataGridViewTextBoxColumn";
      this.validityPeriodDataGridViewTextBoxColumn.ReadOnly = true;
      this.validityPeriodDataGridViewTextBoxColumn.Width = 108;
      // 
      // accountNameDataGridViewTextBoxColumn
      // 
      this.accountNameDataGridViewTextBoxColumn.DataPropertyName = "AccountName";
      this.accountNameDataGridViewTextBoxColumn.HeaderText = "Nazwa konta";
      this.accountNameDataGridViewTextBoxColumn.Name = "accountNameDataGridViewTextBoxColumn";
      this.accountNameDataGridViewTextBoxColumn.ReadOnly = true;
      this.accountNameDataGridViewTextBoxColumn.Width = 95;
      // 
      // emailDataGridViewTextBoxColumn2
      // 
      this.emailDataGridViewTextBoxColumn2.DataPropertyName = "Email";
      dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.emailDataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle12;
      this.emailDataGridViewTextBoxColumn2.HeaderText = "E-mail";
      this.emailDataGridViewTextBoxColumn2.Name = "emailDataGridViewTextBoxColumn2";
      this.emailDataGridViewTextBoxColumn2.ReadOnly = true;
      this.emailDataGridViewTextBoxColumn2.Width = 68;
      // 
      // certificateStatusDataGridViewTextBoxColumn
      // 
      this.certificateStatusDataGridViewTextBoxColumn.DataPropertyName = "CertificateStatusText";
      this.certificateStatusDataGridViewTextBoxColumn.HeaderText = "Status";
      this.certificateStatusDataGridViewTextBoxColumn.Name = "certificateStatusDataGridViewTextBoxColumn";
      this.certificateStatusDataGridViewTextBoxColumn.ReadOnly = true;
      this.certificateStatusDataGridViewTextBoxColumn.Width = 66;
      // 
      // tsLicenses
      // 
      this.tsLicenses.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsLicenses.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefreshLicenses,
            this.tsbGenerateLicense,
            this.tscbSubscriptions,
            this.tslSubscription,
            this.tsbInstallLicense});
      this.tsLicenses.Location = new System.Drawing.Point(0, 0);
      this.tsLicenses.Name = "tsLicenses";
      this.tsLicenses.Size = new System.Drawing.Size(244, 46);
      this.tsLicenses.TabIndex = 0;
      // 
      // tsbRefreshLicenses
      // 
      this.tsbRefreshLicenses.AutoToolTip = false;
      this.tsbRefreshLicenses.Image = global::GarteRen.LicenseManager.Properties.Resources.refresh_24x24;
      this.tsbRefreshLicenses.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbRefreshLicenses.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbRefreshLicenses.Name = "tsbRefreshLicenses";
      this.tsbRefreshLicenses.Size = new System.Drawing.Size(55, 43);
      this.tsbRefreshLicenses.Text = "Odśwież";
      this.tsbRefreshLicenses.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbRefreshLicenses.Click += new System.EventHandler(this.tsbRefreshLicenses_Click);
      // 
      // tsbGenerateLicense
      // 
      this.tsbGenerateLicense.AutoToolTip = false;
      this.tsbGenerateLicense.Image = global::GarteRen.LicenseManager.Properties.Resources.license_generator_24x24;
      this.tsbGenerateLicense.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbGenerateLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbGenerateLicense.Name = "tsbGenerateLicense";
      this.tsbGenerateLicense.Size = new System.Drawing.Size(111, 43);
      this.tsbGenerateLicense.Text = "Wygeneruj licencję";
      this.tsbGenerateLicense.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbGenerateLicense.Click += new System.EventHandler(this.tsbGenerateLicense_Click);
      // 
      // tscbSubscriptions
      // 
      this.tscbSubscriptions.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tscbSubscriptions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.tscbSubscriptions.Name = "tscbSubscriptions";
      this.tscbSubscriptions.Size = new System.Drawing.Size(75, 23);
      // 
      // tslSubscription
      // 
      this.tslSubscription.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tslSubscription.Name = "tslSubscription";
      this.tslSubscription.Size = new System.Drawing.Size(70, 15);
      this.tslSubscription.Text = "Subskrypcja";
      // 
      // tsbInstallLicense
      // 
      this.tsbInstallLicense.AutoToolTip = false;
      this.tsbInstallLicense.Image = global::GarteRen.LicenseManager.Properties.Resources.certificate_24x24;
      this.tsbInstallLicense.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbInstallLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbInstallLicense.Name = "tsbInstallLicense";
      this.tsbInstallLicense.Size = new System.Drawing.Size(105, 43);
      this.tsbInstallLicense.Text = "Zainstaluj licencję";
      this.tsbInstallLicense.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbInstallLicense.Click += new System.EventHandler(this.tsbInstallLicense_Click);
      // 
      // pnlSubscriptions
      // 
      this.pnlSubscriptions.Controls.Add(this.dgvSubscriptions);
      this.pnlSubscriptions.Controls.Add(this.tsSubscriptions);
      this.pnlSubscriptions.Location = new System.Drawing.Point(328, 258);
      this.pnlSubscriptions.Name = "pnlSubscriptions";
      this.pnlSubscriptions.Size = new System.Drawing.Size(238, 130);
      this.pnlSubscriptions.TabIndex = 5;
      this.pnlSubscriptions.Tag = "Subskrypcje";
      // 
      // dgvSubscriptions
      // 
      this.dgvSubscriptions.AllowUserToAddRows = false;
      this.dgvSubscriptions.AllowUserToDeleteRows = false;
      dataGridViewCellStyle13.BackColor = System.Drawing.Color.WhiteSmoke;
      this.dgvSubscriptions.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
      this.dgvSubscriptions.AutoGenerateColumns = false;
      this.dgvSubscriptions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvSubscriptions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
      this.dgvSubscriptions.ColumnHeadersHeight = 45;
      this.dgvSubscriptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.picSubscription,
            this.subscriptionNameDataGridViewTextBoxColumn,
            this.ValidityPeriod,
            this.RemainedDays,
            this.licenseAmountDataGridViewTextBoxColumn});
      this.dgvSubscriptions.DataMember = "Subscriptions";
      this.dgvSubscriptions.DataSource = this.mainControlerBindingSource;
      dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.dgvSubscriptions.DefaultCellStyle = dataGridViewCellStyle15;
      this.dgvSubscriptions.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvSubscriptions.Location = new System.Drawing.Point(0, 46);
      this.dgvSubscriptions.MultiSelect = false;
      this.dgvSubscriptions.Name = "dgvSubscriptions";
      this.dgvSubscriptions.ReadOnly = true;
      dataGridViewCellStyle16.Padding = new System.Windows.Forms.Padding(6);
      dataGridViewCellStyle16.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
      this.dgvSubscriptions.RowsDefaultCellStyle = dataGridViewCellStyle16;
      this.dgvSubscriptions.RowTemplate.Height = 45;
      this.dgvSubscriptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvSubscriptions.Size = new System.Drawing.Size(238, 84);
      this.dgvSubscriptions.TabIndex = 1;
      this.dgvSubscriptions.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DGV_CellFormatting);
      this.dgvSubscriptions.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellMouseLeave);
      this.dgvSubscriptions.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_CellMouseMove);
      // 
      // picSubscription
      // 
      this.picSubscription.HeaderText = "";
      this.picSubscription.Name = "picSubscription";
      this.picSubscription.ReadOnly = true;
      this.picSubscription.Width = 5;
      // 
      // subscriptionNameDataGridViewTextBoxColumn
      // 
      this.subscriptionNameDataGridViewTextBoxColumn.DataPropertyName = "Name";
      dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      this.subscriptionNameDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle17;
      this.subscriptionNameDataGridViewTextBoxColumn.HeaderText = "Nazwa";
      this.subscriptionNameDataGridViewTextBoxColumn.Name = "subscriptionNameDataGridViewTextBoxColumn";
      this.subscriptionNameDataGridViewTextBoxColumn.ReadOnly = true;
      this.subscriptionNameDataGridViewTextBoxColumn.Width = 70;
      // 
      // ValidityPeriod
      // 
      this.ValidityPeriod.DataPropertyName = "ValidityPeriod";
      this.ValidityPeriod.HeaderText = "Okres ważność";
      this.ValidityPeriod.Name = "ValidityPeriod";
      this.ValidityPeriod.ReadOnly = true;
      this.ValidityPeriod.Width = 105;
      // 
      // RemainedDays
      // 
      this.RemainedDays.DataPropertyName = "RemainedDays";
      this.RemainedDays.HeaderText = "Pozostało dni";
      this.RemainedDays.Name = "RemainedDays";
      this.RemainedDays.ReadOnly = true;
      this.RemainedDays.Width = 97;
      // 
      // licenseAmountDataGridViewTextBoxColumn
      // 
      this.licenseAmountDataGridViewTextBoxColumn.DataPropertyName = "LicenseAmount";
      this.licenseAmountDataGridViewTextBoxColumn.HeaderText = "Ilość licencji";
      this.licenseAmountDataGridViewTextBoxColumn.Name = "licenseAmountDataGridViewTextBoxColumn";
      this.licenseAmountDataGridViewTextBoxColumn.ReadOnly = true;
      this.licenseAmountDataGridViewTextBoxColumn.Width = 90;
      // 
      // tsSubscriptions
      // 
      this.tsSubscriptions.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsSubscriptions.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbRefreshSubscriptions});
      this.tsSubscriptions.Location = new System.Drawing.Point(0, 0);
      this.tsSubscriptions.Name = "tsSubscriptions";
      this.tsSubscriptions.Size = new System.Drawing.Size(238, 46);
      this.tsSubscriptions.TabIndex = 0;
      // 
      // tsbRefreshSubscriptions
      // 
      this.tsbRefreshSubscriptions.AutoToolTip = false;
      this.tsbRefreshSubscriptions.Image = global::GarteRen.LicenseManager.Properties.Resources.refresh_24x24;
      this.tsbRefreshSubscriptions.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbRefreshSubscriptions.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbRefreshSubscriptions.Name = "tsbRefreshSubscriptions";
      this.tsbRefreshSubscriptions.Size = new System.Drawing.Size(55, 43);
      this.tsbRefreshSubscriptions.Text = "Odśwież";
      this.tsbRefreshSubscriptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbRefreshSubscriptions.Click += new System.EventHandler(this.tsbRefreshSubscriptions_Click);
      // 
      // pnlAccounts
      // 
      this.pnlAccounts.Controls.Add(this.dgvAccounts);
      this.pnlAccounts.Controls.Add(this.tsAccounts);
      this.pnlAccounts.Location = new System.Drawing.Point(3, 258);
      this.pnlAccounts.Name = "pnlAccounts";
      this.pnlAccounts.Size = new System.Drawing.Size(317, 130);
      this.pnlAccounts.TabIndex = 4;
      this.pnlAccounts.Tag = "Konta";
      // 
      // dgvAccounts
      // 
      this.dgvAccounts.AllowUserToAddRows = false;
      this.dgvAccounts.AllowUserToDeleteRows = false;
      dataGridViewCellStyle18.BackColor = System.Drawing.Color.WhiteSmoke;
      this.dgvAccounts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle18;
      this.dgvAccounts.AutoGenerateColumns = false;
      this.dgvAccounts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dgvAccounts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
      this.dgvAccounts.ColumnHeadersHeight = 45;
      this.dgvAccounts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.picAccount,
            this.accountTypeDataGridViewTextBoxColumn,
            this.accountStatusDataGridViewTextBoxColumn,
            this.nameDataGridViewTextBoxColumn,
            this.emailDataGridViewTextBoxColumn});
      this.dgvAccounts.DataMember = "Accounts";
      this.dgvAccounts.DataSource = this.mainControlerBindingSource;
      this.dgvAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dgvAccounts.Location = new System.Drawing.Point(0, 46);
      this.dgvAccounts.MultiSelect = false;
      this.dgvAccounts.Name = "dgvAccounts";
      this.dgvAccounts.ReadOnly = true;
      dataGridViewCellStyle20.Padding = new System.Windows.Forms.Padding(6);
      dataGridViewCellStyle20.SelectionBackColor = System.Drawing.Color.CornflowerBlue;
      this.dgvAccounts.RowsDefaultCellStyle = dataGridViewCellStyle20;
      this.dgvAccounts.RowTemplate.Height = 45;
      this.dgvAccounts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dgvAccounts.Size = new System.Drawing.Size(317, 84);
      this.dgvAccounts.TabIndex = 1;
      this.dgvAccounts.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DGV_CellFormatting);
      this.dgvAccounts.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellMouseLeave);
      this.dgvAccounts.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DGV_CellMouseMove);
      // 
      // picAccount
      // 
      this.picAccount.HeaderText = "";
      this.picAccount.Name = "picAccount";
      this.picAccount.ReadOnly = true;
      this.picAccount.Width = 5;
      // 
      // accountTypeDataGridViewTextBoxColumn
      // 
      this.accountTypeDataGridViewTextBoxColumn.DataPropertyName = "AccountTypeText";
      this.accountTypeDataGridViewTextBoxColumn.HeaderText = "Typ konta";
      this.accountTypeDataGridViewTextBoxColumn.Name = "accountTypeDataGridViewTextBoxColumn";
      this.accountTypeDataGridViewTextBoxColumn.ReadOnly = true;
      this.accountTypeDataGridViewTextBoxColumn.Width = 78;
      // 
      // accountStatusDataGridViewTextBoxColumn
      // 
      this.accountStatusDataGridViewTextBoxColumn.DataPropertyName = "AccountStatusText";
      this.accountStatusDataGridViewTextBoxColumn.HeaderText = "Status";
      this.accountStatusDataGridViewTextBoxColumn.Name = "accountStatusDataGridViewTextBoxColumn";
      this.accountStatusDataGridViewTextBoxColumn.ReadOnly = true;
      this.accountStatusDataGridViewTextBoxColumn.Width = 66;
      // 
      // nameDataGridViewTextBoxColumn
      // 
      this.nameDataGridViewTextBoxColumn.DataPropertyName = "UserName";
      dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      this.nameDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle21;
      this.nameDataGridViewTextBoxColumn.HeaderText = "Nazwa konta";
      this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
      this.nameDataGridViewTextBoxColumn.ReadOnly = true;
      this.nameDataGridViewTextBoxColumn.Width = 95;
      // 
      // emailDataGridViewTextBoxColumn
      // 
      this.emailDataGridViewTextBoxColumn.DataPropertyName = "Email";
      this.emailDataGridViewTextBoxColumn.HeaderText = "E-mail";
      this.emailDataGridViewTextBoxColumn.Name = "emailDataGridViewTextBoxColumn";
      this.emailDataGridViewTextBoxColumn.ReadOnly = true;
      this.emailDataGridViewTextBoxColumn.Width = 68;
      // 
      // tsAccounts
      // 
      this.tsAccounts.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsAccounts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCreateAccount,
            this.tsbChangePassword,
            this.toolStripSeparator3,
            this.tsbAccountSettings});
      this.tsAccounts.Location = new System.Drawing.Point(0, 0);
      this.tsAccounts.Name = "tsAccounts";
      this.tsAccounts.Size = new System.Drawing.Size(317, 46);
      this.tsAccounts.TabIndex = 0;
      // 
      // tsbCreateAccount
      // 
      this.tsbCreateAccount.AutoToolTip = false;
      this.tsbCreateAccount.Image = global::GarteRen.LicenseManager.Properties.Resources.account_24x24;
      this.tsbCreateAccount.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbCreateAccount.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbCreateAccount.Name = "tsbCreateAccount";
      this.tsbCreateAccount.Size = new System.Drawing.Size(82, 43);
      this.tsbCreateAccount.Text = "Utwórz konto";
      this.tsbCreateAccount.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbCreateAccount.Click += new System.EventHandler(this.tsbCreateAccount_Click);
      // 
      // tsbChangePassword
      // 
      this.tsbChangePassword.AutoToolTip = false;
      this.tsbChangePassword.Image = global::GarteRen.LicenseManager.Properties.Resources.account_change_password_24x24;
      this.tsbChangePassword.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbChangePassword.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbChangePassword.Name = "tsbChangePassword";
      this.tsbChangePassword.Size = new System.Drawing.Size(76, 43);
      this.tsbChangePassword.Text = "Zmień hasło";
      this.tsbChangePassword.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbChangePassword.Click += new System.EventHandler(this.tsbChangePassword_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 46);
      // 
      // tsbAccountSettings
      // 
      this.tsbAccountSettings.AutoToolTip = false;
      this.tsbAccountSettings.Image = global::GarteRen.LicenseManager.Properties.Resources.account_settings_24x24;
      this.tsbAccountSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbAccountSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbAccountSettings.Name = "tsbAccountSettings";
      this.tsbAccountSettings.Size = new System.Drawing.Size(101, 43);
      this.tsbAccountSettings.Text = "Ustawienia konta";
      this.tsbAccountSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbAccountSettings.Click += new System.EventHandler(this.tsbAccountSettings_Click);
      // 
      // pnlCompanyData
      // 
      this.pnlCompanyData.Controls.Add(this.tlpCompanyData);
      this.pnlCompanyData.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.mainControlerBindingSource, "IsRootAccount", true));
      this.pnlCompanyData.Location = new System.Drawing.Point(5, 5);
      this.pnlCompanyData.Name = "pnlCompanyData";
      this.pnlCompanyData.Size = new System.Drawing.Size(586, 247);
      this.pnlCompanyData.TabIndex = 3;
      this.pnlCompanyData.Tag = "Zamówienie - Dane firmy";
      // 
      // tlpCompanyData
      // 
      this.tlpCompanyData.AutoSize = true;
      this.tlpCompanyData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlpCompanyData.ColumnCount = 5;
      this.tlpCompanyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpCompanyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpCompanyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpCompanyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpCompanyData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlpCompanyData.Controls.Add(this.txtVatId, 1, 2);
      this.tlpCompanyData.Controls.Add(this.txtCompanyName, 1, 1);
      this.tlpCompanyData.Controls.Add(this.txtStreet, 1, 5);
      this.tlpCompanyData.Controls.Add(this.lblCompanyName, 0, 1);
      this.tlpCompanyData.Controls.Add(this.lblVatId, 0, 2);
      this.tlpCompanyData.Controls.Add(this.lblStreet, 0, 5);
      this.tlpCompanyData.Controls.Add(this.lblCountry, 0, 3);
      this.tlpCompanyData.Controls.Add(this.cboCountries, 1, 3);
      this.tlpCompanyData.Controls.Add(this.lblPostalCode, 0, 6);
      this.tlpCompanyData.Controls.Add(this.txtPostalCode, 1, 6);
      this.tlpCompanyData.Controls.Add(this.lblCity, 2, 6);
      this.tlpCompanyData.Controls.Add(this.txtCity, 3, 6);
      this.tlpCompanyData.Controls.Add(this.lblPhoneNumber, 0, 7);
      this.tlpCompanyData.Controls.Add(this.txtPhoneNumber, 1, 7);
      this.tlpCompanyData.Controls.Add(this.line3, 0, 0);
      this.tlpCompanyData.Controls.Add(this.line4, 0, 8);
      this.tlpCompanyData.Controls.Add(this.btnSaveCompanyData, 4, 9);
      this.tlpCompanyData.Controls.Add(this.btnRefreshCompanyData, 3, 9);
      this.tlpCompanyData.Controls.Add(this.lblProvince, 0, 4);
      this.tlpCompanyData.Controls.Add(this.txtProvince, 1, 4);
      this.tlpCompanyData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpCompanyData.Location = new System.Drawing.Point(0, 0);
      this.tlpCompanyData.Name = "tlpCompanyData";
      this.tlpCompanyData.RowCount = 10;
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlpCompanyData.Size = new System.Drawing.Size(586, 247);
      this.tlpCompanyData.TabIndex = 0;
      // 
      // txtVatId
      // 
      this.txtVatId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpCompanyData.SetColumnSpan(this.txtVatId, 2);
      this.txtVatId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.customerBindingSource, "VatId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtVatId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.txtVatId.Location = new System.Drawing.Point(139, 39);
      this.txtVatId.MaxLength = 20;
      this.txtVatId.Name = "txtVatId";
      this.txtVatId.Size = new System.Drawing.Size(258, 22);
      this.txtVatId.TabIndex = 4;
      // 
      // customerBindingSource
      // 
      this.customerBindingSource.AllowNew = false;
      this.customerBindingSource.DataMember = "Customer";
      this.customerBindingSource.DataSource = this.mainControlerBindingSource;
      this.customerBindingSource.Filter = "";
      this.customerBindingSource.Sort = "";
      // 
      // txtCompanyName
      // 
      this.txtCompanyName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpCompanyData.SetColumnSpan(this.txtCompanyName, 4);
      this.txtCompanyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.customerBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.txtCompanyName.Location = new System.Drawing.Point(139, 11);
      this.txtCompanyName.MaxLength = 250;
      this.txtCompanyName.Name = "txtCompanyName";
      this.txtCompanyName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtCompanyName.Size = new System.Drawing.Size(444, 22);
      this.txtCompanyName.TabIndex = 2;
      // 
      // txtStreet
      // 
      this.txtStreet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpCompanyData.SetColumnSpan(this.txtStreet, 4);
      this.txtStreet.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.customerBindingSource, "Street", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtStreet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.txtStreet.Location = new System.Drawing.Point(139, 124);
      this.txtStreet.MaxLength = 90;
      this.txtStreet.Name = "txtStreet";
      this.txtStreet.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.txtStreet.Size = new System.Drawing.Size(444, 22);
      this.txtStreet.TabIndex = 10;
      // 
      // lblCompanyName
      // 
      this.lblCompanyName.AutoSize = true;
      this.lblCompanyName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblCompanyName.Location = new System.Drawing.Point(3, 17);
      this.lblCompanyName.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
      this.lblCompanyName.Name = "lblCompanyName";
      this.lblCompanyName.Size = new System.Drawing.Size(82, 15);
      this.lblCompanyName.TabIndex = 1;
      this.lblCompanyName.Text = "Nazwa firmy *";
      // 
      // lblVatId
      // 
      this.lblVatId.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblVatId.AutoSize = true;
      this.lblVatId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblVatId.Location = new System.Drawing.Point(3, 42);
      this.lblVatId.Name = "lblVatId";
      this.lblVatId.Size = new System.Drawing.Size(130, 15);
      this.lblVatId.TabIndex = 3;
      this.lblVatId.Text = "NIP / VAT EU / VAT ID *";
      // 
      // lblStreet
      // 
      this.lblStreet.AutoSize = true;
      this.lblStreet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblStreet.Location = new System.Drawing.Point(3, 130);
      this.lblStreet.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
      this.lblStreet.Name = "lblStreet";
      this.lblStreet.Size = new System.Drawing.Size(43, 15);
      this.lblStreet.TabIndex = 9;
      this.lblStreet.Text = "Ulica *";
      // 
      // lblCountry
      // 
      this.lblCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblCountry.AutoSize = true;
      this.lblCountry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblCountry.Location = new System.Drawing.Point(3, 71);
      this.lblCountry.Name = "lblCountry";
      this.lblCountry.Size = new System.Drawing.Size(37, 15);
      this.lblCountry.TabIndex = 5;
      this.lblCountry.Text = "Kraj *";
      // 
      // cboCountries
      // 
      this.cboCountries.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpCompanyData.SetColumnSpan(this.cboCountries, 2);
      this.cboCountries.DataSource = this.countriesBindingSource;
      this.cboCountries.DisplayMember = "RegionDisplayName";
      this.cboCountries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboCountries.FormattingEnabled = true;
      this.cboCountries.Location = new System.Drawing.Point(139, 67);
      this.cboCountries.Name = "cboCountries";
      this.cboCountries.Size = new System.Drawing.Size(258, 23);
      this.cboCountries.TabIndex = 6;
      this.cboCountries.SelectionChangeCommitted += new System.EventHandler(this.cboCountries_SelectionChangeCommitted);
      // 
      // lblPostalCode
      // 
      this.lblPostalCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblPostalCode.AutoSize = true;
      this.lblPostalCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblPostalCode.Location = new System.Drawing.Point(3, 155);
      this.lblPostalCode.Name = "lblPostalCode";
      this.lblPostalCode.Size = new System.Drawing.Size(90, 15);
      this.lblPostalCode.TabIndex = 11;
      this.lblPostalCode.Text = "Kod pocztowy *";
      // 
      // txtPostalCode
      // 
      this.txtPostalCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.txtPostalCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.customerBindingSource, "PostalCode", true));
      this.txtPostalCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.txtPostalCode.Location = new System.Drawing.Point(139, 152);
      this.txtPostalCode.MaxLength = 15;
      this.txtPostalCode.Name = "txtPostalCode";
      this.txtPostalCode.Size = new System.Drawing.Size(157, 22);
      this.txtPostalCode.TabIndex = 12;
      // 
      // lblCity
      // 
      this.lblCity.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.lblCity.AutoSize = true;
      this.lblCity.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblCity.Location = new System.Drawing.Point(311, 155);
      this.lblCity.Name = "lblCity";
      this.lblCity.Size = new System.Drawing.Size(86, 15);
      this.lblCity.TabIndex = 13;
      this.lblCity.Text = "Miejscowość *";
      // 
      // txtCity
      // 
      this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpCompanyData.SetColumnSpan(this.txtCity, 2);
      this.txtCity.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.customerBindingSource, "City", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.txtCity.Location = new System.Drawing.Point(403, 152);
      this.txtCity.MaxLength = 50;
      this.txtCity.Name = "txtCity";
      this.txtCity.Size = new System.Drawing.Size(180, 22);
      this.txtCity.TabIndex = 14;
      // 
      // lblPhoneNumber
      // 
      this.lblPhoneNumber.AutoSize = true;
      this.lblPhoneNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblPhoneNumber.Location = new System.Drawing.Point(3, 186);
      this.lblPhoneNumber.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
      this.lblPhoneNumber.Name = "lblPhoneNumber";
      this.lblPhoneNumber.Size = new System.Drawing.Size(92, 15);
      this.lblPhoneNumber.TabIndex = 15;
      this.lblPhoneNumber.Text = "Numer telefonu";
      // 
      // txtPhoneNumber
      // 
      this.txtPhoneNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpCompanyData.SetColumnSpan(this.txtPhoneNumber, 2);
      this.txtPhoneNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.customerBindingSource, "PhoneNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.txtPhoneNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.txtPhoneNumber.Location = new System.Drawing.Point(139, 180);
      this.txtPhoneNumber.MaxLength = 25;
      this.txtPhoneNumber.Name = "txtPhoneNumber";
      this.txtPhoneNumber.Size = new System.Drawing.Size(258, 22);
      this.txtPhoneNumber.TabIndex = 16;
      // 
      // line3
      // 
      this.line3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpCompanyData.SetColumnSpan(this.line3, 5);
      this.line3.Location = new System.Drawing.Point(3, 3);
      this.line3.MaximumSize = new System.Drawing.Size(1888, 2);
      this.line3.MinimumSize = new System.Drawing.Size(17, 2);
      this.line3.Name = "line3";
      this.line3.Size = new System.Drawing.Size(580, 2);
      this.line3.TabIndex = 0;
      // 
      // line4
      // 
      this.line4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpCompanyData.SetColumnSpan(this.line4, 5);
      this.line4.Location = new System.Drawing.Point(3, 208);
      this.line4.MaximumSize = new System.Drawing.Size(1888, 2);
      this.line4.MinimumSize = new System.Drawing.Size(17, 2);
      this.line4.Name = "line4";
      this.line4.Size = new System.Drawing.Size(580, 2);
      this.line4.TabIndex = 17;
      // 
      // btnSaveCompanyData
      // 
      this.btnSaveCompanyData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSaveCompanyData.AutoSize = true;
      this.btnSaveCompanyData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.btnSaveCompanyData.Image = global::GarteRen.LicenseManager.Properties.Resources.save_16x16;
      this.btnSaveCompanyData.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnSaveCompanyData.Location = new System.Drawing.Point(498, 216);
      this.btnSaveCompanyData.MaximumSize = new System.Drawing.Size(0, 35);
      this.btnSaveCompanyData.MinimumSize = new System.Drawing.Size(85, 35);
      this.btnSaveCompanyData.Name = "btnSaveCompanyData";
      this.btnSaveCompanyData.Size = new System.Drawing.Size(85, 35);
      this.btnSaveCompanyData.TabIndex = 18;
      this.btnSaveCompanyData.Text = "Zapisz";
      this.btnSaveCompanyData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSaveCompanyData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnSaveCompanyData.UseVisualStyleBackColor = true;
      this.btnSaveCompanyData.Click += new System.EventHandler(this.btnSaveCompanyData_Click);
      // 
      // btnRefreshCompanyData
      // 
      this.btnRefreshCompanyData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnRefreshCompanyData.AutoSize = true;
      this.btnRefreshCompanyData.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.btnRefreshCompanyData.Image = global::GarteRen.LicenseManager.Properties.Resources.refresh_16x16;
      this.btnRefreshCompanyData.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnRefreshCompanyData.Location = new System.Drawing.Point(407, 216);
      this.btnRefreshCompanyData.MaximumSize = new System.Drawing.Size(0, 35);
      this.btnRefreshCompanyData.MinimumSize = new System.Drawing.Size(85, 35);
      this.btnRefreshCompanyData.Name = "btnRefreshCompanyData";
      this.btnRefreshCompanyData.Size = new System.Drawing.Size(85, 35);
      this.btnRefreshCompanyData.TabIndex = 19;
      this.btnRefreshCompanyData.Text = "Odśwież";
      this.btnRefreshCompanyData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnRefreshCompanyData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.btnRefreshCompanyData.UseVisualStyleBackColor = true;
      this.btnRefreshCompanyData.Click += new System.EventHandler(this.btnRefreshCompanyData_Click);
      // 
      // lblProvince
      // 
      this.lblProvince.AutoSize = true;
      this.lblProvince.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblProvince.Location = new System.Drawing.Point(3, 102);
      this.lblProvince.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
      this.lblProvince.Name = "lblProvince";
      this.lblProvince.Size = new System.Drawing.Size(83, 15);
      this.lblProvince.TabIndex = 7;
      this.lblProvince.Text = "Województwo";
      // 
      // txtProvince
      // 
      this.txtProvince.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.tlpCompanyData.SetColumnSpan(this.txtProvince, 2);
      this.txtProvince.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.customerBindingSource, "Province", true));
      this.txtProvince.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.txtProvince.Location = new System.Drawing.Point(139, 96);
      this.txtProvince.MaxLength = 25;
      this.txtProvince.Name = "txtProvince";
      this.txtProvince.Size = new System.Drawing.Size(258, 22);
      this.txtProvince.TabIndex = 8;
      // 
      // line2
      // 
      this.line2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.line2.Location = new System.Drawing.Point(3, 3);
      this.line2.MaximumSize = new System.Drawing.Size(1618, 2);
      this.line2.MinimumSize = new System.Drawing.Size(17, 2);
      this.line2.Name = "line2";
      this.line2.Size = new System.Drawing.Size(475, 2);
      this.line2.TabIndex = 26;
      // 
      // lineTop
      // 
      this.lineTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.lineTop.Location = new System.Drawing.Point(3, 30);
      this.lineTop.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
      this.lineTop.MaximumSize = new System.Drawing.Size(1097, 2);
      this.lineTop.MinimumSize = new System.Drawing.Size(17, 2);
      this.lineTop.Name = "lineTop";
      this.lineTop.Size = new System.Drawing.Size(588, 2);
      this.lineTop.TabIndex = 2;
      // 
      // line1
      // 
      this.line1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.line1.Location = new System.Drawing.Point(3, 59);
      this.line1.MaximumSize = new System.Drawing.Size(2203, 2);
      this.line1.MinimumSize = new System.Drawing.Size(27, 2);
      this.line1.Name = "line1";
      this.line1.Size = new System.Drawing.Size(475, 2);
      this.line1.TabIndex = 23;
      // 
      // tsSignIn
      // 
      this.tsSignIn.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      this.tsSignIn.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSignIn,
            this.tstbPassword,
            this.tslPassword,
            this.tstbAccountName,
            this.tslAccountName});
      this.tsSignIn.Location = new System.Drawing.Point(0, 24);
      this.tsSignIn.Name = "tsSignIn";
      this.tsSignIn.Size = new System.Drawing.Size(857, 25);
      this.tsSignIn.TabIndex = 1;
      this.tsSignIn.Text = "toolStrip1";
      // 
      // tsbSignIn
      // 
      this.tsbSignIn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tsbSignIn.AutoToolTip = false;
      this.tsbSignIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbSignIn.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSignIn.Name = "tsbSignIn";
      this.tsbSignIn.Size = new System.Drawing.Size(51, 22);
      this.tsbSignIn.Text = "Zaloguj";
      this.tsbSignIn.Click += new System.EventHandler(this.tsbSignIn_Click);
      // 
      // tstbPassword
      // 
      this.tstbPassword.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tstbPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tstbPassword.MaxLength = 20;
      this.tstbPassword.Name = "tstbPassword";
      this.tstbPassword.Size = new System.Drawing.Size(157, 25);
      this.tstbPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tstbPassword_KeyUp);
      // 
      // tslPassword
      // 
      this.tslPassword.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tslPassword.Name = "tslPassword";
      this.tslPassword.Size = new System.Drawing.Size(37, 22);
      this.tslPassword.Text = "Hasło";
      // 
      // tstbAccountName
      // 
      this.tstbAccountName.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tstbAccountName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tstbAccountName.MaxLength = 256;
      this.tstbAccountName.Name = "tstbAccountName";
      this.tstbAccountName.Size = new System.Drawing.Size(157, 25);
      this.tstbAccountName.Text = global::GarteRen.LicenseManager.Properties.Settings.Default.FrmMain_LastUsedAccountName;
      this.tstbAccountName.Validated += new System.EventHandler(this.UpdateSettings_Validated);
      // 
      // tslAccountName
      // 
      this.tslAccountName.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tslAccountName.Name = "tslAccountName";
      this.tslAccountName.Size = new System.Drawing.Size(75, 22);
      this.tslAccountName.Text = "Nazwa konta";
      // 
      // menuStrip
      // 
      this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiView,
            this.tsmiHelp});
      this.menuStrip.Location = new System.Drawing.Point(0, 0);
      this.menuStrip.Name = "menuStrip";
      this.menuStrip.Padding = new System.Windows.Forms.Padding(10, 2, 0, 2);
      this.menuStrip.Size = new System.Drawing.Size(857, 24);
      this.menuStrip.TabIndex = 0;
      // 
      // tsmiFile
      // 
      this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiExit});
      this.tsmiFile.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
      this.tsmiFile.Name = "tsmiFile";
      this.tsmiFile.Size = new System.Drawing.Size(38, 20);
      this.tsmiFile.Text = "&Plik";
      // 
      // tsmiExit
      // 
      this.tsmiExit.Name = "tsmiExit";
      this.tsmiExit.Size = new System.Drawing.Size(118, 22);
      this.tsmiExit.Text = "Za&kończ";
      this.tsmiExit.Click += new System.EventHandler(this.MnuExitApplication_Click);
      // 
      // tsmiView
      // 
      this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStatusBar,
            this.toolStripSeparator1,
            this.tsmiAppearanceApplication,
            this.tsmiLanguage});
      this.tsmiView.Name = "tsmiView";
      this.tsmiView.Size = new System.Drawing.Size(53, 20);
      this.tsmiView.Text = "&Widok";
      // 
      // tsmiStatusBar
      // 
      this.tsmiStatusBar.Checked = true;
      this.tsmiStatusBar.CheckOnClick = true;
      this.tsmiStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tsmiStatusBar.Name = "tsmiStatusBar";
      this.tsmiStatusBar.Size = new System.Drawing.Size(160, 22);
      this.tsmiStatusBar.Text = "Pa&sek stanu";
      this.tsmiStatusBar.Click += new System.EventHandler(this.MnuStatusBar_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
      // 
      // tsmiAppearanceApplication
      // 
      this.tsmiAppearanceApplication.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBlue,
            this.tsmiOlive,
            this.tsmiSilver,
            this.tsmiGold});
      this.tsmiAppearanceApplication.Name = "tsmiAppearanceApplication";
      this.tsmiAppearanceApplication.Size = new System.Drawing.Size(160, 22);
      this.tsmiAppearanceApplication.Text = "Wygląd aplikacji";
      // 
      // tsmiBlue
      // 
      this.tsmiBlue.CheckOnClick = true;
      this.tsmiBlue.Name = "tsmiBlue";
      this.tsmiBlue.Size = new System.Drawing.Size(126, 22);
      this.tsmiBlue.Tag = "Blue";
      this.tsmiBlue.Text = "Niebieski";
      this.tsmiBlue.Click += new System.EventHandler(this.MnuScheme_CheckedChanged);
      // 
      // tsmiOlive
      // 
      this.tsmiOlive.CheckOnClick = true;
      this.tsmiOlive.Name = "tsmiOlive";
      this.tsmiOlive.Size = new System.Drawing.Size(126, 22);
      this.tsmiOlive.Tag = "Olive";
      this.tsmiOlive.Text = "Oliwkowy";
      this.tsmiOlive.Click += new System.EventHandler(this.MnuScheme_CheckedChanged);
      // 
      // tsmiSilver
      // 
      this.tsmiSilver.CheckOnClick = true;
      this.tsmiSilver.Name = "tsmiSilver";
      this.tsmiSilver.Size = new System.Drawing.Size(126, 22);
      this.tsmiSilver.Tag = "Silver";
      this.tsmiSilver.Text = "Srebrny";
      this.tsmiSilver.Click += new System.EventHandler(this.MnuScheme_CheckedChanged);
      // 
      // tsmiGold
      // 
      this.tsmiGold.CheckOnClick = true;
      this.tsmiGold.Name = "tsmiGold";
      this.tsmiGold.Size = new System.Drawing.Size(126, 22);
      this.tsmiGold.Tag = "Gold";
      this.tsmiGold.Text = "Złoty";
      this.tsmiGold.Click += new System.EventHandler(this.MnuScheme_CheckedChanged);
      // 
      // tsmiLanguage
      // 
      this.tsmiLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLanguageSystem,
            this.toolStripSeparator2,
            this.tsmiLanguageEN,
            this.tsmiLanguagePL});
      this.tsmiLanguage.Name = "tsmiLanguage";
      this.tsmiLanguage.Size = new System.Drawing.Size(160, 22);
      this.tsmiLanguage.Text = "Język";
      // 
      // tsmiLanguageSystem
      // 
      this.tsmiLanguageSystem.CheckOnClick = true;
      this.tsmiLanguageSystem.Name = "tsmiLanguageSystem";
      this.tsmiLanguageSystem.Size = new System.Drawing.Size(163, 22);
      this.tsmiLanguageSystem.Tag = "System";
      this.tsmiLanguageSystem.Text = "Windows system";
      this.tsmiLanguageSystem.Click += new System.EventHandler(this.MnuLanguage_CheckedChanged);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
      // 
      // tsmiLanguageEN
      // 
      this.tsmiLanguageEN.CheckOnClick = true;
      this.tsmiLanguageEN.Name = "tsmiLanguageEN";
      this.tsmiLanguageEN.Size = new System.Drawing.Size(163, 22);
      this.tsmiLanguageEN.Tag = "en-GB";
      this.tsmiLanguageEN.Text = "Angielski";
      this.tsmiLanguageEN.Click += new System.EventHandler(this.MnuLanguage_CheckedChanged);
      // 
      // tsmiLanguagePL
      // 
      this.tsmiLanguagePL.CheckOnClick = true;
      this.tsmiLanguagePL.Name = "tsmiLanguagePL";
      this.tsmiLanguagePL.Size = new System.Drawing.Size(163, 22);
      this.tsmiLanguagePL.Tag = "pl-PL";
      this.tsmiLanguagePL.Text = "Polski";
      this.tsmiLanguagePL.Click += new System.EventHandler(this.MnuLanguage_CheckedChanged);
      // 
      // tsmiHelp
      // 
      this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpF1,
            this.toolStripSeparator10,
            this.tsmiHomePage,
            this.toolStripSeparator8,
            this.tsmiAbout});
      this.tsmiHelp.Name = "tsmiHelp";
      this.tsmiHelp.Size = new System.Drawing.Size(57, 20);
      this.tsmiHelp.Text = "Pomo&c";
      // 
      // tsmiHelpF1
      // 
      this.tsmiHelpF1.Image = global::GarteRen.LicenseManager.Properties.Resources.help_16x16;
      this.tsmiHelpF1.ImageTransparentColor = System.Drawing.Color.Black;
      this.tsmiHelpF1.Name = "tsmiHelpF1";
      this.tsmiHelpF1.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this.tsmiHelpF1.Size = new System.Drawing.Size(176, 22);
      this.tsmiHelpF1.Text = "{0} - pomo&c";
      this.tsmiHelpF1.Click += new System.EventHandler(this.MnuHelpF1_Click);
      // 
      // toolStripSeparator10
      // 
      this.toolStripSeparator10.Name = "toolStripSeparator10";
      this.toolStripSeparator10.Size = new System.Drawing.Size(173, 6);
      // 
      // tsmiHomePage
      // 
      this.tsmiHomePage.Image = global::GarteRen.LicenseManager.Properties.Resources.web_16x16;
      this.tsmiHomePage.ImageTransparentColor = System.Drawing.Color.Black;
      this.tsmiHomePage.Name = "tsmiHomePage";
      this.tsmiHomePage.Size = new System.Drawing.Size(176, 22);
      this.tsmiHomePage.Text = "Witryna {0} - online";
      this.tsmiHomePage.Click += new System.EventHandler(this.MnuHomePage_Click);
      // 
      // toolStripSeparator8
      // 
      this.toolStripSeparator8.Name = "toolStripSeparator8";
      this.toolStripSeparator8.Size = new System.Drawing.Size(173, 6);
      // 
      // tsmiAbout
      // 
      this.tsmiAbout.Image = global::GarteRen.LicenseManager.Properties.Resources.app_16x16;
      this.tsmiAbout.Name = "tsmiAbout";
      this.tsmiAbout.Size = new System.Drawing.Size(176, 22);
      this.tsmiAbout.Text = "{0} - i&nformacje";
      this.tsmiAbout.Click += new System.EventHandler(this.MnuAbout_Click);
      // 
      // imgList_24x24
      // 
      this.imgList_24x24.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imgList_24x24.ImageSize = new System.Drawing.Size(24, 24);
      this.imgList_24x24.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // statusStrip
      // 
      this.statusStrip.AutoSize = false;
      this.statusStrip.DataBindings.Add(new System.Windows.Forms.Binding("Visible", global::GarteRen.LicenseManager.Properties.Settings.Default, "FrmMain_MnuStatusBarChecked", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslInfo,
            this.tsProgress,
            this.tsslServerSite,
            this.tsslAccountName});
      this.statusStrip.Location = new System.Drawing.Point(0, 665);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 22, 0);
      this.statusStrip.Size = new System.Drawing.Size(857, 24);
      this.statusStrip.TabIndex = 3;
      this.statusStrip.Visible = global::GarteRen.LicenseManager.Properties.Settings.Default.FrmMain_MnuStatusBarChecked;
      // 
      // tsslInfo
      // 
      this.tsslInfo.Name = "tsslInfo";
      this.tsslInfo.Size = new System.Drawing.Size(694, 19);
      this.tsslInfo.Spring = true;
      this.tsslInfo.Text = "Gotowy";
      this.tsslInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tsProgress
      // 
      this.tsProgress.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tsProgress.AutoSize = false;
      this.tsProgress.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
      this.tsProgress.MarqueeAnimationSpeed = 20;
      this.tsProgress.Name = "tsProgress";
      this.tsProgress.Size = new System.Drawing.Size(117, 18);
      this.tsProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      this.tsProgress.Visible = false;
      // 
      // tsslServerSite
      // 
      this.tsslServerSite.Image = global::GarteRen.LicenseManager.Properties.Resources.service_site_16x16;
      this.tsslServerSite.Name = "tsslServerSite";
      this.tsslServerSite.Size = new System.Drawing.Size(58, 19);
      this.tsslServerSite.Text = "Serwer";
      this.tsslServerSite.Visible = false;
      // 
      // tsslAccountName
      // 
      this.tsslAccountName.Image = global::GarteRen.LicenseManager.Properties.Resources.account_16x16;
      this.tsslAccountName.Name = "tsslAccountName";
      this.tsslAccountName.Size = new System.Drawing.Size(140, 19);
      this.tsslAccountName.Text = "Konto: niezalogowany";
      this.tsslAccountName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // FrmMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(857, 689);
      this.Controls.Add(this.sc);
      this.Controls.Add(this.tsSignIn);
      this.Controls.Add(this.menuStrip);
      this.Controls.Add(this.statusStrip);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "FrmMain";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_FormClosing);
      this.Load += new System.EventHandler(this.Frm_Load);
      this.Shown += new System.EventHandler(this.FrmMain_Shown);
      this.sc.Panel1.ResumeLayout(false);
      this.sc.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.sc)).EndInit();
      this.sc.ResumeLayout(false);
      this.tlpPanel2.ResumeLayout(false);
      this.tlpPanel2.PerformLayout();
      this.tlpSubHeader.ResumeLayout(false);
      this.tlpSubHeader.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
      this.pnlChanger.ResumeLayout(false);
      this.pnlDownloads.ResumeLayout(false);
      this.pnlOrder.ResumeLayout(false);
      this.pnlOrder.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvOrders)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mainControlerBindingSource)).EndInit();
      this.tsOrders.ResumeLayout(false);
      this.tsOrders.PerformLayout();
      this.pnlLicenses.ResumeLayout(false);
      this.pnlLicenses.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvLicenses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.subscriptionsBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.licensesBindingSource)).EndInit();
      this.tsLicenses.ResumeLayout(false);
      this.tsLicenses.PerformLayout();
      this.pnlSubscriptions.ResumeLayout(false);
      this.pnlSubscriptions.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvSubscriptions)).EndInit();
      this.tsSubscriptions.ResumeLayout(false);
      this.tsSubscriptions.PerformLayout();
      this.pnlAccounts.ResumeLayout(false);
      this.pnlAccounts.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).EndInit();
      this.tsAccounts.ResumeLayout(false);
      this.tsAccounts.PerformLayout();
      this.pnlCompanyData.ResumeLayout(false);
      this.pnlCompanyData.PerformLayout();
      this.tlpCompanyData.ResumeLayout(false);
      this.tlpCompanyData.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.customerBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.countriesBindingSource)).EndInit();
      this.tsSignIn.ResumeLayout(false);
      this.tsSignIn.PerformLayout();
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpCompanyData;
    private System.Windows.Forms.Label lblCountry;
    private System.Windows.Forms.Label lblStreet;
    private System.Windows.Forms.TextBox txtStreet;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.PictureBox picTitle;
    private System.Windows.Forms.TableLayoutPanel tlpSubHeader;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.TableLayoutPanel tlpPanel2;
    private GarteRen.WF.Controls.LineDouble lineTop;
    private System.Windows.Forms.Panel pnlChanger;
    private System.Windows.Forms.Panel pnlCompanyData;
    private System.Windows.Forms.TreeView tv;
    private System.Windows.Forms.SplitContainer sc;
    private System.Windows.Forms.ToolStrip tsSignIn;
    private System.Windows.Forms.ToolStripButton tsbSignIn;
    private System.Windows.Forms.ToolStripTextBox tstbPassword;
    private System.Windows.Forms.ToolStripLabel tslPassword;
    private System.Windows.Forms.ToolStripTextBox tstbAccountName;
    private System.Windows.Forms.ToolStripLabel tslAccountName;
    private System.Windows.Forms.MenuStrip menuStrip;
    private System.Windows.Forms.ToolStripMenuItem tsmiFile;
    private System.Windows.Forms.ToolStripMenuItem tsmiExit;
    private System.Windows.Forms.ToolStripMenuItem tsmiView;
    private System.Windows.Forms.ToolStripMenuItem tsmiStatusBar;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem tsmiAppearanceApplication;
    private System.Windows.Forms.ToolStripMenuItem tsmiBlue;
    private System.Windows.Forms.ToolStripMenuItem tsmiOlive;
    private System.Windows.Forms.ToolStripMenuItem tsmiSilver;
    private System.Windows.Forms.ToolStripMenuItem tsmiGold;
    private System.Windows.Forms.ToolStripMenuItem tsmiLanguage;
    private System.Windows.Forms.ToolStripMenuItem tsmiLanguageSystem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem tsmiLanguageEN;
    private System.Windows.Forms.ToolStripMenuItem tsmiLanguagePL;
    private System.Windows.Forms.ToolStripMenuItem tsmiHelp;
    private System.Windows.Forms.ToolStripMenuItem tsmiHelpF1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
    private System.Windows.Forms.ToolStripMenuItem tsmiHomePage;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
    private System.Windows.Forms.ImageList imgList_24x24;
    private System.Windows.Forms.TextBox txtVatId;
    private System.Windows.Forms.TextBox txtCompanyName;
    private System.Windows.Forms.Label lblCompanyName;
    private System.Windows.Forms.Label lblVatId;
    private System.Windows.Forms.ComboBox cboCountries;
    private GarteRen.WF.Controls.LineDouble line1;
    private System.Windows.Forms.Label lblPostalCode;
    private System.Windows.Forms.TextBox txtPostalCode;
    private System.Windows.Forms.Label lblCity;
    private System.Windows.Forms.TextBox txtCity;
    private System.Windows.Forms.Label lblPhoneNumber;
    private System.Windows.Forms.TextBox txtPhoneNumber;
    private System.Windows.Forms.Panel pnlAccounts;
    private System.Windows.Forms.DataGridView dgvAccounts;
    private System.Windows.Forms.ToolStrip tsAccounts;
    private System.Windows.Forms.ToolStripButton tsbCreateAccount;
    private System.Windows.Forms.Panel pnlSubscriptions;
    private System.Windows.Forms.DataGridView dgvSubscriptions;
    private System.Windows.Forms.BindingSource mainControlerBindingSource;
    private System.Windows.Forms.BindingSource countriesBindingSource;
    private System.Windows.Forms.Panel pnlLicenses;
    private System.Windows.Forms.DataGridView dgvLicenses;
    private System.Windows.Forms.ToolStrip tsLicenses;
    private System.Windows.Forms.ToolStripButton tsbGenerateLicense;
    private System.Windows.Forms.ToolStripComboBox tscbSubscriptions;
    private System.Windows.Forms.ToolStripLabel tslSubscription;
    private System.Windows.Forms.BindingSource subscriptionsBindingSource;
    private System.Windows.Forms.BindingSource licensesBindingSource;
    private System.Windows.Forms.ToolStripStatusLabel tsslAccountName;
    private System.Windows.Forms.ToolStripProgressBar tsProgress;
    private System.Windows.Forms.ToolStripStatusLabel tsslInfo;
    private GarteRen.WF.Controls.LineDouble line2;
    private System.Windows.Forms.ToolStripButton tsbInstallLicense;
    private System.Windows.Forms.ToolStripButton tsbRefreshLicenses;
    private GarteRen.WF.Controls.LineDouble line3;
    private System.Windows.Forms.Panel pnlOrder;
    private System.Windows.Forms.DataGridView dgvOrders;
    private System.Windows.Forms.ToolStrip tsOrders;
    private System.Windows.Forms.ToolStripButton tsbNewOrder;
    private System.Windows.Forms.ToolStripButton tsbRefreshOrders;
    private System.Windows.Forms.BindingSource customerBindingSource;
    private GarteRen.WF.Controls.LineDouble line4;
    private System.Windows.Forms.Button btnSaveCompanyData;
    private System.Windows.Forms.ToolStripButton tsbChangePassword;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripButton tsbAccountSettings;
    private System.Windows.Forms.DataGridViewImageColumn picAccount;
    private System.Windows.Forms.DataGridViewTextBoxColumn accountTypeDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn accountStatusDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn emailDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewImageColumn picLicense;
    private System.Windows.Forms.DataGridViewTextBoxColumn validityPeriodDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn accountNameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn emailDataGridViewTextBoxColumn2;
    private System.Windows.Forms.DataGridViewTextBoxColumn certificateStatusDataGridViewTextBoxColumn;
    private System.Windows.Forms.Button btnRefreshCompanyData;
    private System.Windows.Forms.DataGridViewImageColumn picOrder;
    private System.Windows.Forms.DataGridViewTextBoxColumn idOrderDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dateTextDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn orderStatusTextDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn amountDueTextDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn paymentMethodTextDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn paymentDueTextDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn orderDetailsTextTextDataGridViewTextBoxColumn;
    private System.Windows.Forms.Label lblProvince;
    private System.Windows.Forms.TextBox txtProvince;
    private System.Windows.Forms.Panel pnlDownloads;
    private GarteRen.WF.Controls.LineDouble line5;
    private System.Windows.Forms.FlowLayoutPanel flpDownloads;
    private System.Windows.Forms.DataGridViewImageColumn picSubscription;
    private System.Windows.Forms.DataGridViewTextBoxColumn subscriptionNameDataGridViewTextBoxColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn ValidityPeriod;
    private System.Windows.Forms.DataGridViewTextBoxColumn RemainedDays;
    private System.Windows.Forms.DataGridViewTextBoxColumn licenseAmountDataGridViewTextBoxColumn;
    private System.Windows.Forms.ToolStripStatusLabel tsslServerSite;
    private System.Windows.Forms.ToolStrip tsSubscriptions;
    private System.Windows.Forms.ToolStripButton tsbRefreshSubscriptions;
  }
}
