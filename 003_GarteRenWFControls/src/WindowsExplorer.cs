/*
 * A Windows Forms user control that browses folders, with a navigation tree of shell roots (My
 * Computer, network, recycle bin) beside a virtual list of the current folder's entries grouped by
 * file type. The constructor finishes the designer components, assigns default images, builds the
 * list columns and creates an element manager, a device detector and two system icon managers, one
 * bound to the tree and one that caches type names for group headers. LoadNavigatorRoots stops the
 * detector, rebuilds the three roots and restarts it; the AddNodes overloads fill a tree node
 * either from shell subfolders or from a file-system enumeration, and the shell path registers
 * fixed drives and shares with the detector. CreateGroups partitions _fileDirInfo by extension key
 * and stores each group's item Ids in _mapIndexesGroupsElements, in the same order the groups were
 * added to the list.
 */
namespace GarteRen.WF.Controls {
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using GarteRen.WF.Controls.Collections;
    using GarteRen.WF.Controls.Data;
    using GarteRen.WF.Controls.Drawing;
    using GarteRen.WF.Controls.Globalization;
    using GarteRen.WF.Controls.IO;
    using GarteRen.WF.Controls.Properties;
    using GarteRen.WF.Controls.Runtime.InteropServices;
    using GarteRen.WF.Globalization;
    using GarteRen.WF.Runtime.InteropServices;
    using GarteRen.WF.Data;
    using GarteRen.WF.IO;

    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(WindowsExplorer), "Resources.windows_explorer_16x16.png")]
    public partial class WindowsExplorer : UserControlBase, IWindowsExplorer, 
        IWindowsExplorerLanguage, 
        IWindowsExplorerVisible, 
        IWindowsExplorerMenuImage {

        private const bool DRAW_DEFAULT = true;
        private const bool SORT_GROUPS = true;

        private const string DEFAULT_PATH = @"C:\";

        /// <summary>
        /// Used twice: as the initial splitter distance of the navigation pane and as the width of
        /// the Name column, so both start at 200 pixels.
        /// </summary>
        private const int NAVIGATION_PANE_WIDTH = 200;

        #region Componentes

        private ColumnHeader lvcName;
        private ColumnHeader lvcDateModified;
        private ColumnHeader lvcType;
        private ColumnHeader lvcSize;
        private ColumnHeader lvcAttributes;

        /// <summary>
        /// The list manager's TypeNames dictionary, keyed by extension key, supplies the group
        /// header text in CreateGroups and is rewritten by CheckGroupNameUnidentified; the tree
        /// manager is attached to the TreeView's image list in the constructor and resolves icons
        /// for link nodes.
        /// </summary>
        private SysIconManager _listViewIconManager;
        private SysIconManager _treeViewIconManager;

        /// <summary>
        /// One array per list group holding the Ids of the FileDirInfo entries in that group;
        /// element i belongs to the i-th group passed to AddVirtualGroup, so the two must be built
        /// in the same order.
        /// </summary>
        private int[][] _mapIndexesGroupsElements;

        private bool _sortingWithGroupingDisabled;
        private int _searchStartIndex;

        private WindowsExplorerManagerElements _managerElements;
        private WindowsExplorerDetector _detector;

        /// <summary>
        /// Set by LoadNavigatorRoots; these become the Tag of the three root nodes, and the My
        /// Computer path is also the base of the device prefixes.
        /// </summary>
        private ShellItem _shellMyComputer;
        private ShellItem _shellNetworkFolder;
        private ShellItem _shellRecycleBinFolder;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpWindowsExplorer;
        private System.Windows.Forms.ToolStrip tsPathPanel;
        private System.Windows.Forms.ToolStripComboBox tscboPath;
        private System.Windows.Forms.SplitContainer sc;
        private System.Windows.Forms.TableLayoutPanel tlpExplorer;
        private System.Windows.Forms.ToolStrip tsExplorerPanel;
        private System.Windows.Forms.ToolStripButton tsbNewFolder;
        private System.Windows.Forms.ToolStripButton tsbNewTextDocument;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripSeparator tsSepDelete;
        private System.Windows.Forms.ToolStripButton tsbUpPath;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripLabel tslElements;
        private System.Windows.Forms.ToolStripButton tsbGroupBy;
        private ListViewFresh lvf;
        private System.Windows.Forms.TableLayoutPanel tlpNavigationPane;
        private System.Windows.Forms.ToolStrip tsNavigationPanel;
        private System.Windows.Forms.ToolStripLabel tslNavigator;
        private TableLayoutPanelFresh tlpNavigationPane2;
        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.ToolStripTextBox tstbSearch;
        private System.Windows.Forms.ToolStripSeparator tsSepPath;
        private System.Windows.Forms.ToolStripLabel tslElementsCount;
        private System.Windows.Forms.ToolStripButton tsbBack;
        private System.Windows.Forms.ToolStripButton tsbForward;
        private System.Windows.Forms.ToolStripButton tsbDeleteRecentPath;
        private System.Windows.Forms.ContextMenuStrip cmsDetails;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsRefresh;
        private System.Windows.Forms.ToolStripSeparator tsSepDetailsRefresh;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsCut;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsCopy;
        private System.Windows.Forms.ToolStripSeparator tsSepDetailsPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsNewFolder;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsNewTextDocument;
        private System.Windows.Forms.ToolStripSeparator tsSepDetailsNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsCreateShortcut;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsRename;
        private System.Windows.Forms.ToolStripSeparator tsSepDetailsRename;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsProperties;
        private System.Windows.Forms.ContextMenuStrip cmsNavigation;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationExpand;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationCollapse;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationRefresh;
        private System.Windows.Forms.ToolStripSeparator tsSepNavigationRefresh;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationNewFolder;
        private System.Windows.Forms.ToolStripSeparator tsSepNavigationNew;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationRename;
        private System.Windows.Forms.ToolStripSeparator tsSepNavigationRename;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationProperties;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsDeleteShift;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationEmptyRecycleBin;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationRestore;
        private System.Windows.Forms.ToolStripSeparator tsSepNavigationRestore;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsRestore;
        private System.Windows.Forms.ToolStripSeparator tsSepDetailsRestore;
        private System.Windows.Forms.ToolStripMenuItem tsmiDetailsEmptyRecycleBin;
        private System.Windows.Forms.ToolStripMenuItem tsmiNavigationPaste;
        private System.Windows.Forms.ToolStripSeparator tsSepNavigationPaste;

        #endregion

        #region Eventos

        #region PathChanged

        [SRDescription("GarteRen_WF_Controls_WindowsExplorer_PathChanged_SUMMARY")]
        [Category("Property Changed")]
        public event EventHandler<WindowsExplorerEventArgs> PathChanged;

        #endregion

        #region BeginStartProcess

        [SRDescription("GarteRen_WF_Controls_WindowsExplorer_BeginStartProcess_SUMMARY")]
        [Category("Behavior")]
        public event EventHandler<ProcessEventArgs> BeginStartProcess;

        #endregion

        #endregion

        #region Propiedades

        private bool _visibleAttributesColumn = true;
        /// <summary>
        /// Localizable texts default to the current resource strings; the column texts are read
        /// once by CreateColumns during construction.
        /// </summary>
        private string _columnHeaderNameText = ResourcesLang.IWindowsExplorerLanguage_ColumnHeaderNameText;
        private string _columnHeaderDateModifiedText = ResourcesLang.IWindowsExplorerLanguage_ColumnHeaderDateModifiedText;
        private string _columnHeaderTypeText = ResourcesLang.IWindowsExplorerLanguage_ColumnHeaderTypeText;
        private string _columnHeaderSizeText = ResourcesLang.IWindowsExplorerLanguage_ColumnHeaderSizeText;
        private string _columnHeaderAttributesText = ResourcesLang.IWindowsExplorerLanguage_ColumnHeaderAttributesText;
        private string _columnHeaderFreeSpaceText = ResourcesLang.IWindowsExplorerLanguage_ColumnHeaderFreeSpaceText;
        private string _defaultNameNewFolder = ResourcesLang.IWindowsExplorerLanguage_DefaultNameForNewFolder;
        private string _defaultNameNewTextDocument = ResourcesLang.IWindowsExplorerLanguage_DefaultNameForNewTextDocument;
        private string _groupNameUnidentified = ResourcesLang.IWindowsExplorerLanguage_GroupNameUnidentified;
        private string _groupNameNetworkComputer = ResourcesLang.IWindowsExplorerLanguage_GroupNameNetworkComputer;

        #endregion

        #region Eventos

        private object _syncLoadExplorerDetails = new object();
        /// <summary>
        /// AddNodes(TreeNode, string) holds this lock for its whole run, so two expansions cannot
        /// enumerate into the tree at once.
        /// </summary>
        private object _syncLoadNavigatorDetails = new object();
        private object _syncCreateCacheVirtualItems = new object();
        private object _syncAddNodesInternal = new object();
        private object _syncRemoveNodesInternal = new object();
        private object _syncRenameNodesInternal = new object();
        
        /// <summary>
        /// Entries of the folder shown in the list; CreateGroups groups them and stores their Id
        /// values, not their positions, in the group map.
        /// </summary>
        private List<FileDirInfo> _fileDirInfo = new List<FileDirInfo>();
        private ConcurrentDictionary<int, ListViewItem> _cacheItems = new ConcurrentDictionary<int, ListViewItem>();
        private List<RecentItem> _recentTargets = new List<RecentItem>();
        private UndoManager<string> _undoManager = new UndoManager<string>();
        
        private ConcurrentDictionary<string, int> _fileExtensionsDynamicAsync = new ConcurrentDictionary<string, int>();
        private ConcurrentDictionary<string, ManualResetEvent> _manualResetEvents = new ConcurrentDictionary<string, ManualResetEvent>();
        private ConcurrentBag<string> _mainThreadExtensions = new ConcurrentBag<string>(new string[] { ".xml" });

        private bool _dragUseDefaultCursors = true;

        /// <summary>
        /// Empty until LoadNavigatorRoots fills them; both are lower-cased and built from the My
        /// Computer shell path.
        /// </summary>
        private string _mediaDevicePrefix = "";
        private string _usbDevicePrefix = "";

        private int _startTick = int.MaxValue;

        /// <summary>
        /// InitializeComponent must run first, because every later step sets properties on
        /// designer-created components or, through tv.Handle, forces the tree's window handle to
        /// exist so its image list can be attached.
        /// </summary>
        public WindowsExplorer()
            : base(typeof(IWindowsExplorerLanguage)) {
            InitializeComponent();

            MenuItemRefreshImage = DEFAULT_MENU_ITEM_REFRESH_IMAGE;
            MenuItemPasteImage = DEFAULT_MENU_ITEM_PASTE_IMAGE;
            MenuItemCutImage = DEFAULT_MENU_ITEM_CUT_IMAGE;
            MenuItemCopyImage = DEFAULT_MENU_ITEM_COPY_IMAGE;
            MenuItemFolderImage = DEFAULT_MENU_ITEM_FOLDER_CLOSE_IMAGE;
            MenuItemTextDocumentImage = DEFAULT_MENU_ITEM_TEXT_DOCUMENT_IMAGE;
            MenuItemCreateShortcutImage = DEFAULT_MENU_ITEM_CREATE_SHORTCUT_IMAGE;
            MenuItemDeleteImage = DEFAULT_MENU_ITEM_DELETE_IMAGE;
            MenuItemRenameImage = DEFAULT_MENU_ITEM_RENAME_CLOSE_IMAGE;
            ButtonBackImage = DEFAULT_BUTTON_BACK_IMAGE;
            ButtonForwardImage = DEFAULT_BUTTON_FORWARD_IMAGE;
            ButtonDeleteRecentPathImage = DEFAULT_BUTTON_DELETE_RECENT_PATH_IMAGE;
            ButtonNewFolderImage = DEFAULT_BUTTON_NEW_FOLDER_IMAGE;
            ButtonNewTextDocumentImage = DEFAULT_BUTTON_NEW_TEXT_DOCUMENT_IMAGE;
            ButtonDeleteImage = DEFAULT_BUTTON_DELETE_IMAGE;
            ButtonUpPathImage = DEFAULT_BUTTON_UP_PATH_IMAGE;
            ButtonRefreshImage = DEFAULT_BUTTON_REFRESH_IMAGE;
            ButtonGroupByImage = DEFAULT_BUTTON_GROUP_BY_IMAGE;

            // Matching the Name column width keeps the tree pane and the first list column the
            // same width at startup.
            sc.SplitterDistance = NAVIGATION_PANE_WIDTH;
            CreateColumns();

            this.Disposed += new EventHandler(WindowsExplorer_Disposed);

            new ComboBoxChild(tscboPath.ComboBox, ComboBoxElements.List);

            _managerElements = new WindowsExplorerManagerElements(this);
            _detector = new WindowsExplorerDetector(this);
            _treeViewIconManager = new SysIconManager(ImageListSize.Small);
            // Reading tv.Handle creates the TreeView handle if it does not exist yet, which the
            // native image list assignment needs.
            _treeViewIconManager.SetImageList<TreeView>(tv.Handle, false);

            _listViewIconManager = new SysIconManager(ImageListSize.Small);

            LoadDefaultIcons();
        }

        /// <summary>
        /// The Conditional attribute removes every call to this method from builds without the
        /// DEBUG symbol, and its body is empty.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private void PrintUndoRedo() {
        }

        /// <summary>
        /// The separator is shown only when at least one item on each side of it is visible; e.g.
        /// Back visible and Search visible shows it, but hiding both Delete Recent Path and Search
        /// hides it even if Back is shown.
        /// </summary>
        private void VisiblePathPanelSeparators() {
            tsSepPath.Visible = (tsbBack.Visible || tsbForward.Visible || tscboPath.Visible)
                && (tsbDeleteRecentPath.Visible || tstbSearch.Visible);
        }

        private void VisibleNavigationPanelSeparators() { }

        /// <summary>
        /// Same rule for the explorer toolbar: one of Delete, New Text Document or New Folder and
        /// one of Up Path or Refresh must be visible.
        /// </summary>
        private void VisibleExplorerPanelSeparators() {
            tsSepDelete.Visible = (tsbDelete.Visible || tsbNewTextDocument.Visible || tsbNewFolder.Visible)
                && (tsbUpPath.Visible || tsbRefresh.Visible);
        }

        /// <summary>
        /// Columns are created in code, not by the designer; the order fixes the subitem indexes as
        /// Name 0, Date Modified 1, Type 2, Size 3 and, when present, Attributes 4.
        /// </summary>
        private void CreateColumns() {
            lvcName = new ColumnHeader();
            lvcDateModified = new ColumnHeader();
            lvcType = new ColumnHeader();
            lvcSize = new ColumnHeader();
            lvcAttributes = new ColumnHeader();

            lvcName.Name = "lvcName";
            lvcName.Text = ColumnHeaderNameText;
            lvcName.Width = NAVIGATION_PANE_WIDTH;

            lvcDateModified.Name = "lvcDateModified";
            lvcDateModified.Text = ColumnHeaderDateModifiedText;
            lvcDateModified.Width = 130;

            lvcType.Name = "lvcType";
            lvcType.Text = ColumnHeaderTypeText;
            lvcType.Width = 100;

            lvcSize.Name = "lvcSize";
            lvcSize.Text = ColumnHeaderSizeText;
            lvcSize.TextAlign = HorizontalAlignment.Right;
            lvcSize.Width = 90;

            lvcAttributes.Name = "lvcAttributes";
            lvcAttributes.Text = ColumnHeaderAttributesText;
            lvcAttributes.Width = 90;

            lvf.Columns.AddRange(new ColumnHeader[] { lvcName, lvcDateModified, lvcType, lvcSize });
            // Evaluated once during construction, so the Attributes column is appended only if
            // VisibleAttributesColumn is true at that moment.
            if (VisibleAttributesColumn) {
                lvf.Columns.Add(lvcAttributes);
            }
        }

        /// <summary>
        /// Builds list groups from the current _fileDirInfo, one per extension key from
        /// FileDirInfoSorter.GetKeyExtension. A type name missing from the icon manager's cache is
        /// looked up once through the group's first entry, then the header becomes "name (count)".
        /// With sort true the groups are ordered by header text; otherwise they keep the grouping
        /// order, which LINQ group-by takes from the first appearance of each key.
        /// </summary>
        private void CreateGroups(bool sort) {
            string groupHeader = "";
            string keyExtension;
            FileDirInfo item = null;

            var grouping = from x in _fileDirInfo
                           group x by FileDirInfoSorter.GetKeyExtension(x);
            if (sort) {
                SortedList<string, int[]> groups = new SortedList<string, int[]>();
                SortedList<string, string> groups2 = new SortedList<string, string>();
                foreach (var groupElement in grouping) {
                    keyExtension = groupElement.Key;
                    if (!_listViewIconManager.TypeNames.ContainsKey(keyExtension)) {
                        item = groupElement.First();
                        _listViewIconManager.GetTypeName(item);
                    }
                    CheckGroupNameUnidentified(keyExtension, item);
                    groupHeader = string.Format("{0} ({1})", _listViewIconManager.TypeNames[keyExtension], groupElement.Count());
                    // The key joins the header and the extension key with a NUL so two groups with
                    // the same header text stay distinct; each extension key appears once in the
                    // grouping, so SortedList.Add never meets a duplicate.
                    groups2.Add(groupHeader + "\0" + keyExtension, keyExtension);
                    groups.Add(groupHeader + "\0" + keyExtension, groupElement.Select(_ => _.Id).ToArray());
                }
                // groups and groups2 share identical keys, so their enumeration orders match and
                // group i added here lines up with _mapIndexesGroupsElements[i] set below.
                foreach (var item2 in groups2) {
                    // Strips the NUL and the extension from the key; e.g. key "Text Document
                    // (3)\0.txt" (length 22) with value ".txt" (length 4) gives Substring(0, 22 -
                    // 4 - 1) = "Text Document (3)".
                    var group = new ListViewGroup(item2.Key.Substring(0, item2.Key.Length - item2.Value.Length - 1), HorizontalAlignment.Left);
                    // The group Name keeps the raw extension key so a group can be found by
                    // extension, while the Header shows the type name and count.
                    group.Name = item2.Value;
                    lvf.AddVirtualGroup(group);
                }

                _mapIndexesGroupsElements = groups.Values.ToArray();
            } else {
                List<int[]> groups = new List<int[]>();
                foreach (var groupElement in grouping) {
                    keyExtension = groupElement.Key;
                    if (!_listViewIconManager.TypeNames.ContainsKey(keyExtension)) {
                        item = groupElement.First();
                        _listViewIconManager.GetTypeName(item);
                    }
                    CheckGroupNameUnidentified(keyExtension, item);
                    groupHeader = string.Format("{0} ({1})", _listViewIconManager.TypeNames[keyExtension], groupElement.Count());
                    ListViewGroup group = new ListViewGroup(groupHeader, HorizontalAlignment.Left);
                    group.Name = keyExtension;
                    lvf.AddVirtualGroup(group);
                    groups.Add(groupElement.Select(_ => _.Id).ToArray());
                }
                _mapIndexesGroupsElements = groups.ToArray();
            }
        }

        /// <summary>
        /// When the cached type name equals the localized Undefined text, it is replaced in the
        /// shared TypeNames dictionary by the network-computer or the unidentified group name,
        /// depending on the entry; after the rewrite later lookups for that key no longer match
        /// Undefined and keep the new name.
        /// </summary>
        private void CheckGroupNameUnidentified(string keyExtension, FileDirInfo fdi) {
            if (_listViewIconManager.TypeNames[keyExtension] == ResourcesLanguage.GetString(ResourcesLanguage.Undefined)) {
                if (fdi.IsNetworkComputer) {
                    _listViewIconManager.TypeNames[keyExtension] = GroupNameNetworkComputer;
                } else {
                    _listViewIconManager.TypeNames[keyExtension] = GroupNameUnidentified;
                }
            }
        }

        /// <summary>
        /// The detector is stopped before the tree is cleared and restarted only after all three
        /// roots exist, since building the My Computer root already registers its fixed drives
        /// through _detector.Add.
        /// </summary>
        private void LoadNavigatorRoots() {
            //detener hilos de validacion no validos
            _detector.DeviceStop();

            tv.Nodes.Clear();

            //ShellItems
            _shellMyComputer = ShellExplorer.GetShell(EnvironmentEx.SpecialFolder.MyComputer);
            _shellNetworkFolder = ShellExplorer.GetShell(EnvironmentEx.SpecialFolder.NetworkFolder);
            _shellRecycleBinFolder = ShellExplorer.GetShell(EnvironmentEx.SpecialFolder.RecycleBinFolder);

            //Prefijos dispositivos Media-USB
            _mediaDevicePrefix = _shellMyComputer.Path.ToLower() + "\\uuid:";
            // Both prefixes are the lower-cased My Computer path followed by a fixed suffix, so
            // any path compared with them has to be lower-cased too.
            _usbDevicePrefix = _shellMyComputer.Path.ToLower() + "\\\\\\?\\usb#";

            // Only My Computer loads its children now; the network and recycle bin roots get a
            // placeholder child instead.
            TreeNode treeNodeMyComputer = CreateRootNode(_shellMyComputer, true);
            TreeNode treeNodeNetwork = CreateRootNode(_shellNetworkFolder, false);
            TreeNode treeNodeRecycleBin = CreateRootNode(_shellRecycleBinFolder, false);

            //Agregando nodo anticipado y cargándolo en segundo plano
            //lo cual evita lentitud al desplegar el árbol porque carga
            //cuando es invocado
            treeNodeNetwork.Nodes.Add("none");
            treeNodeRecycleBin.Nodes.Add("none");

            // Expanding before the root is added to the TreeView shows the drives immediately
            // without an extra expand event on the first display.
            treeNodeMyComputer.Expand();

            tv.Nodes.Add(treeNodeMyComputer);
            tv.Nodes.Add(treeNodeNetwork);
            tv.Nodes.Add(treeNodeRecycleBin);

            //iniciar hilos de validacion
            _detector.DeviceStart();
        }

        /// <summary>
        /// Root nodes keep their ShellItem in Tag; a non-null ShellItem Tag is what makes
        /// AddNodes(TreeNode, string) enumerate through the shell instead of the file system.
        /// </summary>
        private TreeNode CreateRootNode(ShellItem shellItem, bool loadChildren) {
            TreeNode node = new TreeNode(shellItem.DisplayName, shellItem.IconIndex, shellItem.IconIndex);
            node.Name = shellItem.Path;
            node.Tag = shellItem;
            if (loadChildren) {
                // The cast picks the string overload; a bare null would be ambiguous with the
                // List<FileDirInfo> overload.
                AddNodes(node, (string)null);
            }
            return node;
        }

        /// <summary>
        /// Fills parentNode with child folders. A parent tagged with a ShellItem is read through
        /// shell subfolders; any other parent is enumerated from its path and handed to the list
        /// overload. A non-empty onlyThisName adds at most the one child whose path equals it
        /// ignoring case. The wait cursor is reset and a full garbage collection runs in the
        /// finally block after every call, even when an exception escapes.
        /// </summary>
        private void AddNodes(TreeNode parentNode, string onlyThisName) {
            lock (_syncLoadNavigatorDetails) {
                try {
                    tv.Cursor = Cursors.WaitCursor;
                    ShellItem shellParentItem = parentNode.Tag as ShellItem;
                    string path = null;
                    string pathLink = null;
                    bool hasSubFolder = false;
                    // onlyThisName is lower-cased once here and compared against lower-cased node
                    // names below.
                    bool onlyExpand = !string.IsNullOrEmpty(onlyThisName);
                    if (onlyExpand) {
                        onlyThisName = onlyThisName.ToLower();
                    }
                    if (shellParentItem != null) {
                        List<ShellItem> shellItems = shellParentItem.GetSubFolders(SFGAO.NONE, true, true, true);
                        int count = shellItems.Count;
                        if (count > 0) {
                            ShellItem shellItem = null;
                            TreeNode node = null;
                            List<TreeNode> nodes = new List<TreeNode>();
                            List<string> drives = new List<string>();
                            for (int i = 0; i < count; i++) {
                                hasSubFolder = false;
                                shellItem = shellItems[i];
                                path = shellItem.Path;

                                //Enlaces como carpetas
                                //Recycle Bin no es soportado, sin embargo los accesos directos
                                //a esta carpeta no es detectado como folder
                                if (shellItem.IsLink) {
                                    // Links inside the recycle bin are dropped, and every skipped
                                    // item disposes its ShellItem before continue.
                                    if (shellParentItem.CSIDL == EnvironmentEx.SpecialFolder.RecycleBinFolder) {
                                        shellItem.Dispose();
                                        continue;
                                    }
                                    // A link is followed to its directory target; a link without
                                    // one is skipped, and from here on path is the target, which
                                    // becomes the node name.
                                    pathLink = FileSystemInfoEx.GetLinkTargetPathToDirectory(path);
                                    if (String.IsNullOrEmpty(pathLink)) {
                                        shellItem.Dispose();
                                        continue;
                                    }
                                    path = pathLink;
                                    // FTP targets are marked as having subfolders without probing;
                                    // other targets are checked with DirectoryInfoEx.HasDirectory.
                                    if (pathLink.ToLower().StartsWith("ftp:")) {
                                        hasSubFolder = true;
                                    } else {
                                        hasSubFolder = DirectoryInfoEx.HasDirectory(pathLink);
                                    }
                                }

                                //Verificar los tipos correctamente y manejando enlaces
                                var type = GetItemType(path);
                                // Items typed None, MediaDevice, UsbDevice or ShareFtp never get a
                                // node.
                                switch (type) {
                                    case ExplorerItemTypes.None: shellItem.Dispose(); continue;
                                    case ExplorerItemTypes.MediaDevice: shellItem.Dispose(); continue;
                                }
                                if (type == ExplorerItemTypes.UsbDevice || type == ExplorerItemTypes.ShareFtp) {
                                    shellItem.Dispose();
                                    continue;
                                }
                                // These shell-only types keep their ShellItem in Tag so a later
                                // expansion can use the shell branch again; every other node has
                                // no Tag and is expanded through the file system.
                                if (type == ExplorerItemTypes.Computer
                                    || type == ExplorerItemTypes.Nework
                                    || type == ExplorerItemTypes.NeworkComputer
                                    || type == ExplorerItemTypes.RecycleBin) {
                                    //Estos elementos shell tienen asociado su propio path de tipo clsid
                                    //Asignando guid en el key para su posterior selección en el path cuando es expandido el nodo
                                    node = new TreeNode(shellItem.DisplayName, shellItem.IconIndex, shellItem.IconIndex);
                                    node.Name = path;
                                    node.Tag = shellItem;
                                } else {
                                    string pathText = shellItem.DisplayName;
                                    if (type == ExplorerItemTypes.Share) {
                                        // Share display text is cut at the first parenthesis, e.g.
                                        // "Public (Server)" becomes "Public".
                                        int indexStatus = pathText.IndexOf('(');
                                        if (indexStatus > -1) {
                                            pathText = pathText.Substring(0, indexStatus).TrimEnd();
                                        }
                                    }
                                    node = new TreeNode(pathText, shellItem.IconIndex, shellItem.IconIndex);
                                    node.Name = path;
                                }
                                // Since && binds tighter than ||, this reads (folder with
                                // subfolders) or (link whose target has subfolders); the "none"
                                // child gives the node an expand sign.
                                if (shellItem.IsFolder && shellItem.HasSubFolder || shellItem.IsLink && hasSubFolder) {
                                    node.Nodes.Add("none");
                                }
                                // Untagged nodes do not need the ShellItem, so it is disposed
                                // here; tagged ones keep it alive through the node.
                                if (node.Tag == null) {
                                    shellItem.Dispose();
                                }

                                // When restricted to one name, only the matching node can add a
                                // drive; local drives count only if DriveInfo reports
                                // DriveType.Fixed, shares always count.
                                if (!onlyExpand || (onlyExpand && onlyThisName == node.Name.ToLower())) {
                                    if (type == ExplorerItemTypes.Drive) {
                                        DriveInfo d = new DriveInfo(node.Name);
                                        if (d.DriveType == DriveType.Fixed) {
                                            drives.Add(node.Name);
                                        }
                                    } else if (type == ExplorerItemTypes.Share) {
                                        drives.Add(node.Name);
                                    }
                                }

                                // On a match the node is kept, the remaining ShellItems are
                                // disposed and the loop stops; on a mismatch a tagged item is
                                // disposed here, since an untagged one was already disposed above,
                                // so each rejected item is disposed once.
                                if (onlyExpand) {
                                    if (onlyThisName == node.Name.ToLower()) {
                                        nodes.Add(node);
                                        node = null;
                                        shellItem = null;
                                        for (int j = i + 1; j < count; j++) {
                                            shellItems[j].Dispose();
                                        }
                                        break;
                                    } else {
                                        if (node.Tag != null) {
                                            shellItem.Dispose();
                                        }
                                        continue;
                                    }
                                }

                                nodes.Add(node);
                                node = null;
                                shellItem = null;
                            }
                            // Drives are registered with the detector only after their nodes are
                            // in the tree, and only if at least one node was added.
                            if (nodes.Count > 0) {
                                parentNode.Nodes.AddRange(nodes.ToArray());

                                foreach (var item in drives) {
                                    _detector.Add(item);
                                }
                            }

                            drives.Clear();
                            drives = null;
                            nodes.Clear();
                            nodes = null;
                            shellItems.Clear();
                            shellItems = null;
                        }
                    } else {
                        // Keeps directories and links and drops plain files, e.g. a folder, a .lnk
                        // and a .txt yield the folder and the .lnk.
                        List<FileDirInfo> fdis = DirectoryInfoEx.EnumsFast(parentNode.Name, "*", true)
                            .Where(item => !item.IsFile || item.IsLink)
                            .ToList();
                        if (onlyExpand) {
                            // With a name filter the enumeration is still full; everything except
                            // the entry whose lower-cased full path equals onlyThisName is removed
                            // afterwards.
                            fdis.RemoveAll(item => item.FullPath.ToLower() != onlyThisName);
                        }
                        AddNodes(parentNode, fdis);
                        fdis.Clear();
                        fdis = null;
                    }
                } finally {
                    GC.Collect();
                    tv.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Builds tree nodes from enumerated entries. Links are kept only when
        /// WindowsExplorerDetector.GetRecycleBinType reports the parent as Root and the link
        /// resolves to a directory; their node name is the target and their icon comes from the
        /// tree icon manager, while plain folders use the default folder icon. Each node gets a
        /// "none" child, so every folder shows an expand sign until it is loaded.
        /// </summary>
        private void AddNodes(TreeNode parentNode, List<FileDirInfo> items) {
            string path = null;
            int iconIndex = -1;
            string pathLink = null;
            int count = items.Count;
            if (count > 0) {
                FileDirInfo item = null;
                TreeNode node = null;

                List<TreeNode> nodes = new List<TreeNode>();
                List<TreeNode> linkNodes = new List<TreeNode>();

                RecycleBinCatalogs recycleBinCatalog = WindowsExplorerDetector.GetRecycleBinType(parentNode.Name);

                for (int i = 0; i < count; i++) {
                    item = items[i];
                    path = item.FullPath;
                    if (item.IsLink) {
                        if (recycleBinCatalog != RecycleBinCatalogs.Root) {
                            //skiping
                            continue;
                        }
                        pathLink = FileSystemInfoEx.GetLinkTargetPathToDirectory(path);
                        if (string.IsNullOrEmpty(pathLink)) {
                            //skip
                            continue;
                        }
                        path = pathLink;
                        //Obtener el ícono de la carpeta original mediante shell32/comctl32
                        //el ícono del enlace se obtiene automáticamente
                        iconIndex = _treeViewIconManager.GetIconIndex(item.FullPath, item.IsFile);
                    } else {
                        iconIndex = DEFAULT_SMALL_ICON_INDEX_FOLDER;
                    }
                    node = new TreeNode(item.Name, iconIndex, iconIndex);
                    node.Name = path;
                    //Es necesario que cada nodo tenga un nodo en blanco (none)
                    //para mostrar el signo más
                    node.Nodes.Add("none");
                    nodes.Add(node);
                    if (item.IsLink) {
                        linkNodes.Add(node);
                    }
                    node = null;
                    //Liberar de la memoria
                    item = null;
                }
                if (nodes.Count > 0) {
                    // Invoke runs the delegate on the control's thread and blocks until it
                    // returns, so the Clear calls below happen only after the nodes were added and
                    // passed on.
                    Invoke(new Action(() => {
                        parentNode.Nodes.AddRange(nodes.ToArray());
                        //Filtrar los nodos que serán cargados por el hilo letal
                        for (int i = 0; i < linkNodes.Count; i++) {
                            nodes.Remove(linkNodes[i]);
                        }
                        StartCheckSubFoldersAndLoadIcon(nodes);
                    }));
                }
                linkNodes.Clear();
                linkNodes = null;
                nodes.Clear();
                nodes = null;
            }
        }

        /// <summary>
        /// Divide la cantidad total en rangos (desde, cantidad)
        /// </summary>
        /// <param name="count">Cantidad total</param>
        /// <param name="partCount">Cantidad de elementos por grupo o rango</param>
        /// <returns></returns>
        private List<Range> CreateRanges(int count, int partCount) {
            // An empty list is returned when count is 0 because the loop never runs.
            List<Range> ranges = new List<Range>();
            int position = 0;
            int partCountThisOnly = count < partCount ? count : partCount;
            // Each range starts at position and covers partCount items, except the last, which
            // takes what remains; e.g. count 10 and partCount 4 give (0,4), (4,4), (8,2), and
            // count 3 with partCount 4 gives the single range (0,3).
            while (position < count) {
                ranges.Add(new Range(position, partCountThisOnly));
                position += partCount;
                partCountThisOnly = position + partCount < count ? partCount : count - position;
            }
            return ranges;
        }

        #endregion
    }
}
