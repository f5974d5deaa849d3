namespace GarteRen.WF.Controls {
	public partial class WindowsExplorer {
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tlpWindowsExplorer = new System.Windows.Forms.TableLayoutPanel();
			this.tsPathPanel = new System.Windows.Forms.ToolStrip();
			this.tsbBack = new System.Windows.Forms.ToolStripButton();
			this.tsbForward = new System.Windows.Forms.ToolStripButton();
			this.tscboPath = new System.Windows.Forms.ToolStripComboBox();
			this.tstbSearch = new System.Windows.Forms.ToolStripTextBox();
			this.tsSepPath = new System.Windows.Forms.ToolStripSeparator();
			this.tsbDeleteRecentPath = new System.Windows.Forms.ToolStripButton();
			this.sc = new System.Windows.Forms.SplitContainer();
			this.tlpNavigationPane = new System.Windows.Forms.TableLayoutPanel();
			this.tsNavigationPanel = new System.Windows.Forms.ToolStrip();
			this.tslNavigator = new System.Windows.Forms.ToolStripLabel();
			this.tlpNavigationPane2 = new TableLayoutPanelFresh();
			this.tv = new System.Windows.Forms.TreeView();
			this.cmsNavigation = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiNavigationExpand = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiNavigationCollapse = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiNavigationRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepNavigationRefresh = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiNavigationEmptyRecycleBin = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiNavigationRestore = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepNavigationRestore = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiNavigationPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepNavigationPaste = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiNavigationNew = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiNavigationNewFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepNavigationNew = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiNavigationDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiNavigationRename = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepNavigationRename = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiNavigationProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.tlpExplorer = new System.Windows.Forms.TableLayoutPanel();
			this.tsExplorerPanel = new System.Windows.Forms.ToolStrip();
			this.tsbNewFolder = new System.Windows.Forms.ToolStripButton();
			this.tsbNewTextDocument = new System.Windows.Forms.ToolStripButton();
			this.tsbDelete = new System.Windows.Forms.ToolStripButton();
			this.tsSepDelete = new System.Windows.Forms.ToolStripSeparator();
			this.tsbUpPath = new System.Windows.Forms.ToolStripButton();
			this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
			this.tslElementsCount = new System.Windows.Forms.ToolStripLabel();
			this.tslElements = new System.Windows.Forms.ToolStripLabel();
			this.tsbGroupBy = new System.Windows.Forms.ToolStripButton();
			this.lvf = new ListViewFresh();
			this.cmsDetails = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiDetailsOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDetailsRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepDetailsRefresh = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDetailsEmptyRecycleBin = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDetailsRestore = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepDetailsRestore = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDetailsCut = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDetailsCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDetailsPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepDetailsPaste = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDetailsNew = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDetailsNewFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDetailsNewTextDocument = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepDetailsNew = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDetailsCreateShortcut = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDetailsDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDetailsDeleteShift = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDetailsRename = new System.Windows.Forms.ToolStripMenuItem();
			this.tsSepDetailsRename = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiDetailsProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.tlpWindowsExplorer.SuspendLayout();
			this.tsPathPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sc)).BeginInit();
			this.sc.Panel1.SuspendLayout();
			this.sc.Panel2.SuspendLayout();
			this.sc.SuspendLayout();
			this.tlpNavigationPane.SuspendLayout();
			this.tsNavigationPanel.SuspendLayout();
			this.tlpNavigationPane2.SuspendLayout();
			this.cmsNavigation.SuspendLayout();
			this.tlpExplorer.SuspendLayout();
			this.tsExplorerPanel.SuspendLayout();
			this.cmsDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpWindowsExplorer
			// 
			this.tlpWindowsExplorer.AutoSize = true;
			this.tlpWindowsExplorer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpWindowsExplorer.ColumnCount = 1;
			this.tlpWindowsExplorer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpWindowsExplorer.Controls.Add(this.tsPathPanel, 0, 0);
			this.tlpWindowsExplorer.Controls.Add(this.sc, 0, 1);
			this.tlpWindowsExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpWindowsExplorer.Location = new System.Drawing.Point(0, 0);
			this.tlpWindowsExplorer.Name = "tlpWindowsExplorer";
			this.tlpWindowsExplorer.RowCount = 2;
			this.tlpWindowsExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpWindowsExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpWindowsExplorer.Size = new System.Drawing.Size(600, 350);
			this.tlpWindowsExplorer.TabIndex = 0;
			// 
			// tsPathPanel
			// 
			this.tsPathPanel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsPathPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbBack,
			this.tsbForward,
			this.tscboPath,
			this.tstbSearch,
			this.tsSepPath,
			this.tsbDeleteRecentPath});
			this.tsPathPanel.Location = new System.Drawing.Point(0, 0);
			this.tsPathPanel.Name = "tsPathPanel";
			this.tsPathPanel.Size = new System.Drawing.Size(600, 29);
			this.tsPathPanel.Stretch = true;
			this.tsPathPanel.TabIndex = 0;
			this.tsPathPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.tsPathPanel_Layout);
			// 
			// tsbBack
			// 
			this.tsbBack.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbBack.Enabled = false;
			this.tsbBack.Image = global::GarteRen.WF.Controls.Properties.Resources.back_silver_16x16;
			this.tsbBack.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbBack.Name = "tsbBack";
			this.tsbBack.Size = new System.Drawing.Size(23, 26);
			this.tsbBack.Text = "Wstecz";
			this.tsbBack.Click += new System.EventHandler(this.tsbBack_Click);
			// 
			// tsbForward
			// 
			this.tsbForward.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbForward.Enabled = false;
			this.tsbForward.Image = global::GarteRen.WF.Controls.Properties.Resources.forward_silver_16x16;
			this.tsbForward.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbForward.Name = "tsbForward";
			this.tsbForward.Size = new System.Drawing.Size(23, 26);
			this.tsbForward.Text = "Dalej";
			this.tsbForward.Click += new System.EventHandler(this.tsbForward_Click);
			// 
			// tscboPath
			// 
			this.tscboPath.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.tscboPath.IntegralHeight = false;
			this.tscboPath.Margin = new System.Windows.Forms.Padding(3);
			this.tscboPath.MaxDropDownItems = 14;
			this.tscboPath.Name = "tscboPath";
			this.tscboPath.Size = new System.Drawing.Size(300, 23);
			this.tscboPath.SelectedIndexChanged += new System.EventHandler(this.tscboPath_SelectedIndexChanged);
			this.tscboPath.Leave += new System.EventHandler(this.tscboPath_Leave);
			this.tscboPath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tscboPath_KeyDown);
			this.tscboPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tscboPath_KeyPress);
			// 
			// tstbSearch
			// 
			this.tstbSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tstbSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tstbSearch.Margin = new System.Windows.Forms.Padding(3);
			this.tstbSearch.Name = "tstbSearch";
			this.tstbSearch.Size = new System.Drawing.Size(150, 23);
			this.tstbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstbSearch_KeyDown);
			this.tstbSearch.TextChanged += new System.EventHandler(this.tstbSearch_TextChanged);
			// 
			// tsSepPath
			// 
			this.tsSepPath.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsSepPath.Name = "tsSepPath";
			this.tsSepPath.Size = new System.Drawing.Size(6, 29);
			// 
			// tsbDeleteRecentPath
			// 
			this.tsbDeleteRecentPath.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbDeleteRecentPath.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDeleteRecentPath.Image = global::GarteRen.WF.Controls.Properties.Resources.remove_16x16;
			this.tsbDeleteRecentPath.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDeleteRecentPath.Name = "tsbDeleteRecentPath";
			this.tsbDeleteRecentPath.Size = new System.Drawing.Size(23, 26);
			this.tsbDeleteRecentPath.Text = "Usuń ścieżkę z listy";
			this.tsbDeleteRecentPath.Click += new System.EventHandler(this.tsbDeleteRecentPath_Click);
			// 
			// sc
			// 
			this.sc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sc.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.sc.Location = new System.Drawing.Point(0, 29);
			this.sc.Margin = new System.Windows.Forms.Padding(0);
			this.sc.Name = "sc";
			// 
			// sc.Panel1
			// 
			this.sc.Panel1.Controls.Add(this.tlpNavigationPane);
			// 
			// sc.Panel2
			// 
			this.sc.Panel2.Controls.Add(this.tlpExplorer);
			this.sc.Size = new System.Drawing.Size(600, 321);
			this.sc.SplitterDistance = NAVIGATION_PANE_WIDTH;
			this.sc.TabIndex = 0;
			this.sc.TabStop = false;
			// 
			// tlpNavigationPane
			// 
			this.tlpNavigationPane.AutoSize = true;
			this.tlpNavigationPane.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpNavigationPane.ColumnCount = 1;
			this.tlpNavigationPane.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNavigationPane.Controls.Add(this.tsNavigationPanel, 0, 0);
			this.tlpNavigationPane.Controls.Add(this.tlpNavigationPane2, 0, 1);
			this.tlpNavigationPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpNavigationPane.Location = new System.Drawing.Point(0, 0);
			this.tlpNavigationPane.Name = "tlpNavigationPane";
			this.tlpNavigationPane.RowCount = 2;
			this.tlpNavigationPane.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpNavigationPane.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNavigationPane.Size = new System.Drawing.Size(
						NAVIGATION_PANE_WIDTH,
						321);
			this.tlpNavigationPane.TabIndex = 0;
			// 
			// tsNavigationPanel
			// 
			this.tsNavigationPanel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsNavigationPanel.Items.AddRange(
				new System.Windows.Forms.ToolStripItem[] {
						this.tslNavigator});
			this.tsNavigationPanel.Location = new System.Drawing.Point(0, 0);
			this.tsNavigationPanel.Name = "tsNavigationPanel";
			this.tsNavigationPanel.Size = new System.Drawing.Size(
						NAVIGATION_PANE_WIDTH,
						25);
			this.tsNavigationPanel.TabIndex = 0;
			this.tsNavigationPanel.Text = "toolStrip1";
			// 
			// tslNavigator
			// 
			this.tslNavigator.Name = "tslNavigator";
			this.tslNavigator.Size = new System.Drawing.Size(62, 22);
			this.tslNavigator.Text = "Nawigator";
			// 
			// tlpNavigationPane2
			// 
			this.tlpNavigationPane2.AutoSize = true;
			this.tlpNavigationPane2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpNavigationPane2.Border.Visible = true;
			this.tlpNavigationPane2.ColumnCount = 1;
			this.tlpNavigationPane2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpNavigationPane2.Controls.Add(this.tv, 0, 0);
			this.tlpNavigationPane2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpNavigationPane2.Location = new System.Drawing.Point(0, 25);
			this.tlpNavigationPane2.Margin = new System.Windows.Forms.Padding(0);
			this.tlpNavigationPane2.Name = "tlpNavigationPane2";
			this.tlpNavigationPane2.Padding = new System.Windows.Forms.Padding(2);
			this.tlpNavigationPane2.RowCount = 1;
			this.tlpNavigationPane2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpNavigationPane2.Size = new System.Drawing.Size(
						NAVIGATION_PANE_WIDTH,
						296);
			this.tlpNavigationPane2.TabIndex = 1;
			// 
			// tv
			// 
			this.tv.AllowDrop = true;
			this.tv.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tv.ContextMenuStrip = this.cmsNavigation;
			this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tv.FullRowSelect = true;
			this.tv.HideSelection = false;
			this.tv.LabelEdit = true;
			this.tv.Location = new System.Drawing.Point(2, 2);
			this.tv.Margin = new System.Windows.Forms.Padding(0);
			this.tv.Name = "tv";
			this.tv.ShowLines = false;
			this.tv.Size = new System.Drawing.Size(196, 292);
			this.tv.TabIndex = 0;
			this.tv.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_BeforeLabelEdit);
			this.tv.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
			this.tv.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tv_BeforeExpand);
			this.tv.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tv_ItemDrag);
			this.tv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
			this.tv.DragDrop += new System.Windows.Forms.DragEventHandler(this.tv_DragDrop);
			this.tv.DragEnter += new System.Windows.Forms.DragEventHandler(this.tv_DragEnter);
			this.tv.DragOver += new System.Windows.Forms.DragEventHandler(this.tv_DragOver);
			this.tv.DragLeave += new System.EventHandler(this.tv_DragLeave);
			this.tv.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.tv_GiveFeedback);
			this.tv.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.tv_QueryContinueDrag);
			this.tv.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tv_KeyDown);
			// 
			// cmsNavigation
			// 
			this.cmsNavigation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiNavigationExpand,
			this.tsmiNavigationCollapse,
			this.tsmiNavigationRefresh,
			this.tsSepNavigationRefresh,
			this.tsmiNavigationEmptyRecycleBin,
			this.tsmiNavigationRestore,
			this.tsSepNavigationRestore,
			this.tsmiNavigationPaste,
			this.tsSepNavigationPaste,
			this.tsmiNavigationNew,
			this.tsSepNavigationNew,
			this.tsmiNavigationDelete,
			this.tsmiNavigationRename,
			this.tsSepNavigationRename,
			this.tsmiNavigationProperties});
			this.cmsNavigation.Name = "cmsDetails";
			this.cmsNavigation.Size = new System.Drawing.Size(146, 254);
			this.cmsNavigation.Opening += new System.ComponentModel.CancelEventHandler(this.cmsNavigation_Opening);
			// 
			// tsmiNavigationExpand
			// 
			this.tsmiNavigationExpand.Name = "tsmiNavigationExpand";
			this.tsmiNavigationExpand.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationExpand.Text = "Rozwiń";
			this.tsmiNavigationExpand.Click += new System.EventHandler(this.tsmiNavigationExpand_Click);
			// 
			// tsmiNavigationCollapse
			// 
			this.tsmiNavigationCollapse.Name = "tsmiNavigationCollapse";
			this.tsmiNavigationCollapse.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationCollapse.Text = "Zwiń";
			this.tsmiNavigationCollapse.Click += new System.EventHandler(this.tsmiNavigationCollapse_Click);
			// 
			// tsmiNavigationRefresh
			// 
			this.tsmiNavigationRefresh.Image = global::GarteRen.WF.Controls.Properties.Resources.refresh_16x16;
			this.tsmiNavigationRefresh.Name = "tsmiNavigationRefresh";
			this.tsmiNavigationRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.tsmiNavigationRefresh.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationRefresh.Text = "Odśwież";
			this.tsmiNavigationRefresh.Click += new System.EventHandler(this.tsmiNavigationRefresh_Click);
			// 
			// tsSepNavigationRefresh
			// 
			this.tsSepNavigationRefresh.Name = "tsSepNavigationRefresh";
			this.tsSepNavigationRefresh.Size = new System.Drawing.Size(142, 6);
			// 
			// tsmiNavigationEmptyRecycleBin
			// 
			this.tsmiNavigationEmptyRecycleBin.Name = "tsmiNavigationEmptyRecycleBin";
			this.tsmiNavigationEmptyRecycleBin.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationEmptyRecycleBin.Text = "Opróżnij kosz";
			this.tsmiNavigationEmptyRecycleBin.Click += new System.EventHandler(this.tsmiNavigationEmptyRecycleBin_Click);
			// 
			// tsmiNavigationRestore
			// 
			this.tsmiNavigationRestore.Name = "tsmiNavigationRestore";
			this.tsmiNavigationRestore.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationRestore.Text = "Przywróć";
			this.tsmiNavigationRestore.Click += new System.EventHandler(this.tsmiNavigationRestore_Click);
			// 
			// tsSepNavigationRestore
			// 
			this.tsSepNavigationRestore.Name = "tsSepNavigationRestore";
			this.tsSepNavigationRestore.Size = new System.Drawing.Size(142, 6);
			// 
			// tsmiNavigationPaste
			// 
			this.tsmiNavigationPaste.Image = global::GarteRen.WF.Controls.Properties.Resources.paste_16x16;
			this.tsmiNavigationPaste.Name = "tsmiNavigationPaste";
			this.tsmiNavigationPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
			this.tsmiNavigationPaste.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationPaste.Text = "Wklej";
			this.tsmiNavigationPaste.Click += new System.EventHandler(this.tsmiNavigationPaste_Click);
			// 
			// tsSepNavigationPaste
			// 
			this.tsSepNavigationPaste.Name = "tsSepNavigationPaste";
			this.tsSepNavigationPaste.Size = new System.Drawing.Size(142, 6);
			// 
			// tsmiNavigationNew
			// 
			this.tsmiNavigationNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiNavigationNewFolder});
			this.tsmiNavigationNew.Name = "tsmiNavigationNew";
			this.tsmiNavigationNew.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationNew.Text = "Nowy";
			// 
			// tsmiNavigationNewFolder
			// 
			this.tsmiNavigationNewFolder.Image = global::GarteRen.WF.Controls.Properties.Resources.folder_close_16x16;
			this.tsmiNavigationNewFolder.Name = "tsmiNavigationNewFolder";
			this.tsmiNavigationNewFolder.Size = new System.Drawing.Size(107, 22);
			this.tsmiNavigationNewFolder.Text = "Folder";
			this.tsmiNavigationNewFolder.Click += new System.EventHandler(this.tsmiNavigationNewFolder_Click);
			// 
			// tsSepNavigationNew
			// 
			this.tsSepNavigationNew.Name = "tsSepNavigationNew";
			this.tsSepNavigationNew.Size = new System.Drawing.Size(142, 6);
			// 
			// tsmiNavigationDelete
			// 
			this.tsmiNavigationDelete.Image = global::GarteRen.WF.Controls.Properties.Resources.remove_16x16;
			this.tsmiNavigationDelete.Name = "tsmiNavigationDelete";
			this.tsmiNavigationDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.tsmiNavigationDelete.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationDelete.Text = "Usuń";
			this.tsmiNavigationDelete.Click += new System.EventHandler(this.tsmiNavigationDelete_Click);
			// 
			// tsmiNavigationRename
			// 
			this.tsmiNavigationRename.Image = global::GarteRen.WF.Controls.Properties.Resources.rename_16x16;
			this.tsmiNavigationRename.Name = "tsmiNavigationRename";
			this.tsmiNavigationRename.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationRename.Text = "Zmień nazwę";
			this.tsmiNavigationRename.Click += new System.EventHandler(this.tsmiNavigationRename_Click);
			// 
			// tsSepNavigationRename
			// 
			this.tsSepNavigationRename.Name = "tsSepNavigationRename";
			this.tsSepNavigationRename.Size = new System.Drawing.Size(142, 6);
			// 
			// tsmiNavigationProperties
			// 
			this.tsmiNavigationProperties.Name = "tsmiNavigationProperties";
			this.tsmiNavigationProperties.Size = new System.Drawing.Size(145, 22);
			this.tsmiNavigationProperties.Text = "Właściwości";
			this.tsmiNavigationProperties.Click += new System.EventHandler(this.tsmiNavigationProperties_Click);
			// 
			// tlpExplorer
			// 
			this.tlpExplorer.AutoSize = true;
			this.tlpExplorer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlpExplorer.ColumnCount = 1;
			this.tlpExplorer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpExplorer.Controls.Add(this.tsExplorerPanel, 0, 0);
			this.tlpExplorer.Controls.Add(this.lvf, 0, 1);
			this.tlpExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpExplorer.Location = new System.Drawing.Point(0, 0);
			this.tlpExplorer.Name = "tlpExplorer";
			this.tlpExplorer.RowCount = 2;
			this.tlpExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpExplorer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpExplorer.Size = new System.Drawing.Size(396, 321);
			this.tlpExplorer.TabIndex = 0;
			// 
			// tsExplorerPanel
			// 
			this.tsExplorerPanel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsExplorerPanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbNewFolder,
			this.tsbNewTextDocument,
			this.tsbDelete,
			this.tsSepDelete,
			this.tsbUpPath,
			this.tsbRefresh,
			this.tslElementsCount,
			this.tslElements,
			this.tsbGroupBy});
			this.tsExplorerPanel.Location = new System.Drawing.Point(0, 0);
			this.tsExplorerPanel.Name = "tsExplorerPanel";
			this.tsExplorerPanel.Size = new System.Drawing.Size(396, 31);
			this.tsExplorerPanel.TabIndex = 1;
			// 
			// tsbNewFolder
			// 
			this.tsbNewFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNewFolder.Image = global::GarteRen.WF.Controls.Properties.Resources.folder_close_plus_24x24;
			this.tsbNewFolder.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbNewFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNewFolder.Name = "tsbNewFolder";
			this.tsbNewFolder.Size = new System.Drawing.Size(28, 28);
			this.tsbNewFolder.Text = "Nowy folder";
			this.tsbNewFolder.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tsbNewFolder.Click += new System.EventHandler(this.tsbNewFolder_Click);
			// 
			// tsbNewTextDocument
			// 
			this.tsbNewTextDocument.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbNewTextDocument.Image = global::GarteRen.WF.Controls.Properties.Resources.file_plus_24x24;
			this.tsbNewTextDocument.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbNewTextDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbNewTextDocument.Name = "tsbNewTextDocument";
			this.tsbNewTextDocument.Size = new System.Drawing.Size(28, 28);
			this.tsbNewTextDocument.Text = "Nowy dokument tekstowy";
			this.tsbNewTextDocument.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tsbNewTextDocument.Click += new System.EventHandler(this.tsbNewTextDocument_Click);
			// 
			// tsbDelete
			// 
			this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDelete.Image = global::GarteRen.WF.Controls.Properties.Resources.remove_24x24;
			this.tsbDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbDelete.Name = "tsbDelete";
			this.tsbDelete.Size = new System.Drawing.Size(28, 28);
			this.tsbDelete.Text = "Usuń [Delete]";
			this.tsbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
			// 
			// tsSepDelete
			// 
			this.tsSepDelete.Name = "tsSepDelete";
			this.tsSepDelete.Size = new System.Drawing.Size(6, 31);
			// 
			// tsbUpPath
			// 
			this.tsbUpPath.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbUpPath.Image = global::GarteRen.WF.Controls.Properties.Resources.folder_up_24x24;
			this.tsbUpPath.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbUpPath.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbUpPath.Name = "tsbUpPath";
			this.tsbUpPath.Size = new System.Drawing.Size(28, 28);
			this.tsbUpPath.Text = "W górę ścieżki [Backspace]";
			this.tsbUpPath.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tsbUpPath.Click += new System.EventHandler(this.tsbUpPath_Click);
			// 
			// tsbRefresh
			// 
			this.tsbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbRefresh.Image = global::GarteRen.WF.Controls.Properties.Resources.refresh_24x24;
			this.tsbRefresh.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbRefresh.Name = "tsbRefresh";
			this.tsbRefresh.Size = new System.Drawing.Size(28, 28);
			this.tsbRefresh.Text = "Odśwież [F5]";
			this.tsbRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
			// 
			// tslElementsCount
			// 
			this.tslElementsCount.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tslElementsCount.Name = "tslElementsCount";
			this.tslElementsCount.Size = new System.Drawing.Size(13, 28);
			this.tslElementsCount.Text = "0";
			// 
			// tslElements
			// 
			this.tslElements.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tslElements.Name = "tslElements";
			this.tslElements.Size = new System.Drawing.Size(69, 28);
			this.tslElements.Text = "Elementów:";
			// 
			// tsbGroupBy
			// 
			this.tsbGroupBy.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tsbGroupBy.Checked = true;
			this.tsbGroupBy.CheckOnClick = true;
			this.tsbGroupBy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbGroupBy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbGroupBy.Image = global::GarteRen.WF.Controls.Properties.Resources.group_24x24;
			this.tsbGroupBy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.tsbGroupBy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbGroupBy.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
			this.tsbGroupBy.Name = "tsbGroupBy";
			this.tsbGroupBy.Size = new System.Drawing.Size(28, 28);
			this.tsbGroupBy.Text = "Grupuj";
			this.tsbGroupBy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.tsbGroupBy.Click += new System.EventHandler(this.tsbGroupBy_Click);
			// 
			// lvf
			// 
			this.lvf.AllowDrop = true;
			this.lvf.ContextMenuStrip = this.cmsDetails;
			this.lvf.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvf.DrawStyleItems = DrawingStyle.Owner;
			this.lvf.DrawStyleSubItems = DrawingStyle.Owner;
			this.lvf.FullRowSelect = true;
			this.lvf.Header.GradientColor.DoubleGradient = false;
			this.lvf.Header.GradientColorHot.DoubleGradient = false;
			this.lvf.Header.GradientColorPressed.DoubleGradient = false;
			this.lvf.HideSelection = false;
			this.lvf.LabelEdit = true;
			this.lvf.Location = new System.Drawing.Point(0, 31);
			this.lvf.Margin = new System.Windows.Forms.Padding(0);
			this.lvf.Name = "lvf";
			this.lvf.Size = new System.Drawing.Size(396, 290);
			this.lvf.SortingColumn = true;
			this.lvf.TabIndex = 0;
			this.lvf.UseCompatibleStateImageBehavior = false;
			this.lvf.View = System.Windows.Forms.View.Details;
			this.lvf.VirtualMode = true;
			this.lvf.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.lvf_RetrieveVirtualItem);
			this.lvf.ColumnSort += new System.EventHandler<ListViewFreshColumnSortEventArgs>(this.lvf_ColumnSort);
			this.lvf.RetrieveVirtualMap += new System.EventHandler<ListViewFreshVirtualMapEventsArgs>(this.lvf_RetrieveVirtualMap);
			this.lvf.DrawItemBackground += new System.EventHandler<System.Windows.Forms.DrawListViewItemEventArgs>(this.lvf_DrawItemBackground);
			this.lvf.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvf_AfterLabelEdit);
			this.lvf.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lvf_BeforeLabelEdit);
			this.lvf.CacheVirtualItems += new System.Windows.Forms.CacheVirtualItemsEventHandler(this.lvf_CacheVirtualItems);
			this.lvf.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvf_DrawItem);
			this.lvf.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvf_DrawSubItem);
			this.lvf.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvf_ItemDrag);
			this.lvf.SearchForVirtualItem += new System.Windows.Forms.SearchForVirtualItemEventHandler(this.lvf_SearchForVirtualItem);
			this.lvf.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvf_DragDrop);
			this.lvf.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvf_DragEnter);
			this.lvf.DragOver += new System.Windows.Forms.DragEventHandler(this.lvf_DragOver);
			this.lvf.DragLeave += new System.EventHandler(this.lvf_DragLeave);
			this.lvf.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.lvf_GiveFeedback);
			this.lvf.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.lvf_QueryContinueDrag);
			this.lvf.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvf_KeyDown);
			this.lvf.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvf_MouseDoubleClick);
			// 
			// cmsDetails
			// 
			this.cmsDetails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiDetailsOpen,
			this.tsmiDetailsRefresh,
			this.tsSepDetailsRefresh,
			this.tsmiDetailsEmptyRecycleBin,
			this.tsmiDetailsRestore,
			this.tsSepDetailsRestore,
			this.tsmiDetailsCut,
			this.tsmiDetailsCopy,
			this.tsmiDetailsPaste,
			this.tsSepDetailsPaste,
			this.tsmiDetailsNew,
			this.tsSepDetailsNew,
			this.tsmiDetailsCreateShortcut,
			this.tsmiDetailsDelete,
			this.tsmiDetailsDeleteShift,
			this.tsmiDetailsRename,
			this.tsSepDetailsRename,
			this.tsmiDetailsProperties});
			this.cmsDetails.Name = "cmsDetails";
			this.cmsDetails.Size = new System.Drawing.Size(158, 320);
			this.cmsDetails.Opening += new System.ComponentModel.CancelEventHandler(this.cmsDetails_Opening);
			// 
			// tsmiDetailsOpen
			// 
			this.tsmiDetailsOpen.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.tsmiDetailsOpen.Name = "tsmiDetailsOpen";
			this.tsmiDetailsOpen.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsOpen.Text = "Otwórz";
			this.tsmiDetailsOpen.Click += new System.EventHandler(this.tsmiDetailsOpen_Click);
			// 
			// tsmiDetailsRefresh
			// 
			this.tsmiDetailsRefresh.Image = global::GarteRen.WF.Controls.Properties.Resources.refresh_16x16;
			this.tsmiDetailsRefresh.Name = "tsmiDetailsRefresh";
			this.tsmiDetailsRefresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.tsmiDetailsRefresh.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsRefresh.Text = "Odśwież";
			this.tsmiDetailsRefresh.Click += new System.EventHandler(this.tsmiDetailsRefresh_Click);
			// 
			// tsSepDetailsRefresh
			// 
			this.tsSepDetailsRefresh.Name = "tsSepDetailsRefresh";
			this.tsSepDetailsRefresh.Size = new System.Drawing.Size(154, 6);
			// 
			// tsmiDetailsEmptyRecycleBin
			// 
			this.tsmiDetailsEmptyRecycleBin.Name = "tsmiDetailsEmptyRecycleBin";
			this.tsmiDetailsEmptyRecycleBin.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsEmptyRecycleBin.Text = "Opróżnij kosz";
			this.tsmiDetailsEmptyRecycleBin.Click += new System.EventHandler(this.tsmiDetailsEmptyRecycleBin_Click);
			// 
			// tsmiDetailsRestore
			// 
			this.tsmiDetailsRestore.Name = "tsmiDetailsRestore";
			this.tsmiDetailsRestore.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsRestore.Text = "Przywróć";
			this.tsmiDetailsRestore.Click += new System.EventHandler(this.tsmiDetailsRestore_Click);
			// 
			// tsSepDetailsRestore
			// 
			this.tsSepDetailsRestore.Name = "tsSepDetailsRestore";
			this.tsSepDetailsRestore.Size = new System.Drawing.Size(154, 6);
			// 
			// tsmiDetailsCut
			// 
			this.tsmiDetailsCut.Image = global::GarteRen.WF.Controls.Properties.Resources.cut_16x16;
			this.tsmiDetailsCut.Name = "tsmiDetailsCut";
			this.tsmiDetailsCut.ShortcutKeys = System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control;
			this.tsmiDetailsCut.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsCut.Text = "Wytnij";
			this.tsmiDetailsCut.Click += new System.EventHandler(this.tsmiDetailsCut_Click);
			// 
			// tsmiDetailsCopy
			// 
			this.tsmiDetailsCopy.Image = global::GarteRen.WF.Controls.Properties.Resources.copy_16x16;
			this.tsmiDetailsCopy.Name = "tsmiDetailsCopy";
			this.tsmiDetailsCopy.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
			this.tsmiDetailsCopy.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsCopy.Text = "Kopiuj";
			this.tsmiDetailsCopy.Click += new System.EventHandler(this.tsmiDetailsCopy_Click);
			// 
			// tsmiDetailsPaste
			// 
			this.tsmiDetailsPaste.Image = global::GarteRen.WF.Controls.Properties.Resources.paste_16x16;
			this.tsmiDetailsPaste.Name = "tsmiDetailsPaste";
			this.tsmiDetailsPaste.ShortcutKeys = System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control;
			this.tsmiDetailsPaste.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsPaste.Text = "Wklej";
			this.tsmiDetailsPaste.Click += new System.EventHandler(this.tsmiDetailsPaste_Click);
			// 
			// tsSepDetailsPaste
			// 
			this.tsSepDetailsPaste.Name = "tsSepDetailsPaste";
			this.tsSepDetailsPaste.Size = new System.Drawing.Size(154, 6);
			// 
			// tsmiDetailsNew
			// 
			this.tsmiDetailsNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiDetailsNewFolder,
			this.tsmiDetailsNewTextDocument});
			this.tsmiDetailsNew.Name = "tsmiDetailsNew";
			this.tsmiDetailsNew.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsNew.Text = "Nowy";
			// 
			// tsmiDetailsNewFolder
			// 
			this.tsmiDetailsNewFolder.Image = global::GarteRen.WF.Controls.Properties.Resources.folder_close_16x16;
			this.tsmiDetailsNewFolder.Name = "tsmiDetailsNewFolder";
			this.tsmiDetailsNewFolder.Size = new System.Drawing.Size(180, 22);
			this.tsmiDetailsNewFolder.Text = "Folder";
			this.tsmiDetailsNewFolder.Click += new System.EventHandler(this.tsmiDetailsNewFolder_Click);
			// 
			// tsmiDetailsNewTextDocument
			// 
			this.tsmiDetailsNewTextDocument.Image = global::GarteRen.WF.Controls.Properties.Resources.file_16x16;
			this.tsmiDetailsNewTextDocument.Name = "tsmiDetailsNewTextDocument";
			this.tsmiDetailsNewTextDocument.Size = new System.Drawing.Size(180, 22);
			this.tsmiDetailsNewTextDocument.Text = "Dokument tekstowy";
			this.tsmiDetailsNewTextDocument.Click += new System.EventHandler(this.tsmiDetailsNewTextDocument_Click);
			// 
			// tsSepDetailsNew
			// 
			this.tsSepDetailsNew.Name = "tsSepDetailsNew";
			this.tsSepDetailsNew.Size = new System.Drawing.Size(154, 6);
			// 
			// tsmiDetailsCreateShortcut
			// 
			this.tsmiDetailsCreateShortcut.Image = global::GarteRen.WF.Controls.Properties.Resources.shortcut_16x16;
			this.tsmiDetailsCreateShortcut.Name = "tsmiDetailsCreateShortcut";
			this.tsmiDetailsCreateShortcut.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsCreateShortcut.Text = "Utwórz skrót";
			this.tsmiDetailsCreateShortcut.Click += new System.EventHandler(this.tsmiDetailsCreateShortcut_Click);
			// 
			// tsmiDetailsDelete
			// 
			this.tsmiDetailsDelete.Image = global::GarteRen.WF.Controls.Properties.Resources.remove_16x16;
			this.tsmiDetailsDelete.Name = "tsmiDetailsDelete";
			this.tsmiDetailsDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.tsmiDetailsDelete.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsDelete.Text = "Usuń";
			this.tsmiDetailsDelete.Click += new System.EventHandler(this.tsmiDetailsDelete_Click);
			// 
			// tsmiDetailsDeleteShift
			// 
			this.tsmiDetailsDeleteShift.Image = global::GarteRen.WF.Controls.Properties.Resources.remove_16x16;
			this.tsmiDetailsDeleteShift.Name = "tsmiDetailsDeleteShift";
			this.tsmiDetailsDeleteShift.ShortcutKeys = System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift;
			this.tsmiDetailsDeleteShift.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsDeleteShift.Text = "Usuń";
			this.tsmiDetailsDeleteShift.Visible = false;
			this.tsmiDetailsDeleteShift.Click += new System.EventHandler(this.tsmiDetailsDelete_Click);
			// 
			// tsmiDetailsRename
			// 
			this.tsmiDetailsRename.Image = global::GarteRen.WF.Controls.Properties.Resources.rename_16x16;
			this.tsmiDetailsRename.Name = "tsmiDetailsRename";
			this.tsmiDetailsRename.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsRename.Text = "Zmień nazwę";
			this.tsmiDetailsRename.Click += new System.EventHandler(this.tsmiDetailsRename_Click);
			// 
			// tsSepDetailsRename
			// 
			this.tsSepDetailsRename.Name = "tsSepDetailsRename";
			this.tsSepDetailsRename.Size = new System.Drawing.Size(154, 6);
			// 
			// tsmiDetailsProperties
			// 
			this.tsmiDetailsProperties.Name = "tsmiDetailsProperties";
			this.tsmiDetailsProperties.Size = new System.Drawing.Size(157, 22);
			this.tsmiDetailsProperties.Text = "Właściwości";
			this.tsmiDetailsProperties.Click += new System.EventHandler(this.tsmiDetailsProperties_Click);
			// 
			// WindowsExplorer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpWindowsExplorer);
			this.Name = "WindowsExplorer";
			this.Size = new System.Drawing.Size(600, 350);
			this.Load += new System.EventHandler(this.WindowsExplorer_Load);
			this.FontChanged += new System.EventHandler(this.WindowsExplorer_FontChanged);
			this.tlpWindowsExplorer.ResumeLayout(false);
			this.tlpWindowsExplorer.PerformLayout();
			this.tsPathPanel.ResumeLayout(false);
			this.tsPathPanel.PerformLayout();
			this.sc.Panel1.ResumeLayout(false);
			this.sc.Panel1.PerformLayout();
			this.sc.Panel2.ResumeLayout(false);
			this.sc.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sc)).EndInit();
			this.sc.ResumeLayout(false);
			this.tlpNavigationPane.ResumeLayout(false);
			this.tlpNavigationPane.PerformLayout();
			this.tsNavigationPanel.ResumeLayout(false);
			this.tsNavigationPanel.PerformLayout();
			this.tlpNavigationPane2.ResumeLayout(false);
			this.cmsNavigation.ResumeLayout(false);
			this.tlpExplorer.ResumeLayout(false);
			this.tlpExplorer.PerformLayout();
			this.tsExplorerPanel.ResumeLayout(false);
			this.tsExplorerPanel.PerformLayout();
			this.cmsDetails.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
