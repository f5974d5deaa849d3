/*
 * The navigation of WindowsExplorer: Path and the list of a folder or shell folder (My Computer,
 * Network, Recycle Bin), the tree kept in step with it, back/forward/up and the recent paths; the
 * operations of the toolbar and the context menus (new folder or text document, delete, rename,
 * shortcut, properties, open or run, empty or restore the recycle bin); the virtual list's items,
 * icons, groups, sort and drawing; drag and drop between the list, the tree and other programs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarteRen.WF.Controls.IO;
using GarteRen.WF.Controls.Runtime.InteropServices;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.IO;
using GarteRen.WF.Runtime.InteropServices;
using GarteRen.WF.Runtime.InteropServices.ShellProvider;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
    public partial class WindowsExplorer : UserControlBase, IWindowsExplorer, IWindowsExplorerLanguage, IWindowsExplorerVisible, IWindowsExplorerMenuImage
    {
        /// <summary>
        /// Column indexes in the list's column order; COLUMN_DATE_MODIFIED shows a drive's free
        /// space instead when the list shows My Computer.
        /// </summary>
        private const int COLUMN_NAME = 0;
        private const int COLUMN_DATE_MODIFIED = 1;
        private const int COLUMN_TYPE = 2;
        private const int COLUMN_SIZE = 3;
        private const int COLUMN_ATTRIBUTES = 4;

        /// <summary>
        /// Cap on the recent folders taken from the user's Recent folder; paths visited in this
        /// session are added on top of them without a cap.
        /// </summary>
        private const int MAX_RECENT_PATHES = 25;

        /// <summary>
        /// The path whose items the list shows; Path reads the path box, which the user may be
        /// editing.
        /// </summary>
        private string _currentPath = DEFAULT_PATH;
        /// <summary>
        /// _explorerDetailsLoaded turns true after the first load, so that load always counts as a
        /// path change but pushes no Back entry. _loadingExplorerDetails is set while the list
        /// loads or the path box is refilled, so re-entrant loads from the box's selection handler
        /// return at once.
        /// </summary>
        private bool _explorerDetailsLoaded;
        private bool _loadingExplorerDetails;

        /// <summary>
        /// The sort column and order are kept across folders: ShowExplorerDetails applies them on
        /// every load, lvf_ColumnSort changes them.
        /// </summary>
        private int _sortColumnIndex = COLUMN_NAME;
        private SortOrder _sortOrder = SortOrder.Ascending;

        #region Properties

        /// <summary>
        /// Gets or sets the folder that the explorer shows: a folder, a drive, a share or
        /// "\\computer", or My Computer, Network and Recycle Bin by their name or "::{CLSID}" path.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_WindowsExplorer_Path_SUMMARY")]
        [Category("WindowsExplorer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(DEFAULT_PATH)]
        public string Path
        {
            get
            {
                // The path box shows the names of the shell roots: Path gives their paths.
                if (string.IsNullOrEmpty(tscboPath.Text))
                    return _currentPath;
                // GetPathOrShell maps a shell root's display name to its "::{CLSID}" path and
                // normalizes the ending separator, so text typed but not yet loaded can differ
                // from LoadedPath.
                string path;
                ShellItem shellItem;
                GetPathOrShell(tscboPath.Text, out path, out shellItem);
                return path;
            }
            set
            {
                // Before Load the shell roots are not there yet: Load shows the path.
                if (_shellMyComputer == null)
                {
                    _currentPath = value;
                    tscboPath.Text = value;
                    return;
                }
                // After Load the path is loaded at once; if the folder can't be read,
                // LoadExplorerDetails throws before any field changes, and the list, the tree and
                // LoadedPath stay at the old folder.
                string path;
                ShellItem shellItem;
                GetPathOrShell(value, out path, out shellItem);
                LoadExplorerDetails(path, shellItem);
            }
        }

        /// <summary>
        /// The path of the items in the list, for the detector's thread.
        /// </summary>
        internal string LoadedPath
        {
            // Reads the field rather than the path box, so it doesn't touch the control from
            // another thread.
            get { return _currentPath; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the items are grouped by type.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_WindowsExplorer_ShowGroups_SUMMARY")]
        [Category("WindowsExplorer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(true)]
        public bool ShowGroups
        {
            get { return lvf.ShowGroups; }
            set
            {
                // The button follows the value even when it is unchanged; the list is rebuilt only
                // when grouping really changes, since ShowExplorerDetails rebuilds the groups and
                // the virtual size.
                tsbGroupBy.Checked = value;
                if (lvf.ShowGroups != value)
                {
                    lvf.ShowGroups = value;
                    ShowExplorerDetails();
                }
            }
        }

        /// <summary>
        /// Each image property reads and writes its toolbar button's Image directly; the control
        /// stores no image of its own.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_IWindowsExplorer_ButtonDeleteRecentPathImage_SUMMARY")]
        [Category("WindowsExplorer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image ButtonDeleteRecentPathImage { get => tsbDeleteRecentPath.Image; set => this.tsbDeleteRecentPath.Image = value; }

        [SRDescription("GarteRen_WF_Controls_IWindowsExplorer_ButtonNewFolderImage_SUMMARY")]
        [Category("WindowsExplorer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image ButtonNewFolderImage { get => tsbNewFolder.Image; set => this.tsbNewFolder.Image = value; }

        [SRDescription("GarteRen_WF_Controls_IWindowsExplorer_ButtonNewTextDocumentImage_SUMMARY")]
        [Category("WindowsExplorer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image ButtonNewTextDocumentImage { get => tsbNewTextDocument.Image; set => this.tsbNewTextDocument.Image = value; }

        [SRDescription("GarteRen_WF_Controls_IWindowsExplorer_ButtonDeleteImage_SUMMARY")]
        [Category("WindowsExplorer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image ButtonDeleteImage { get => tsbDelete.Image; set => this.tsbDelete.Image = value; }

        [SRDescription("GarteRen_WF_Controls_IWindowsExplorer_ButtonUpPathImage_SUMMARY")]
        [Category("WindowsExplorer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image ButtonUpPathImage { get => tsbUpPath.Image; set => this.tsbUpPath.Image = value; }

        [SRDescription("GarteRen_WF_Controls_IWindowsExplorer_ButtonRefreshImage_SUMMARY")]
        [Category("WindowsExplorer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image ButtonRefreshImage { get => tsbRefresh.Image; set => this.tsbRefresh.Image = value; }

        [SRDescription("GarteRen_WF_Controls_IWindowsExplorer_ButtonGroupByImage_SUMMARY")]
        [Category("WindowsExplorer")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Image ButtonGroupByImage { get => tsbGroupBy.Image; set => this.tsbGroupBy.Image = value; }

        #endregion

        #region Start

        /// <summary>
        /// Loads the roots of the tree before the Load handler selects the drive in it, then shows
        /// Path.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // LoadNavigatorRoots runs before base.OnLoad raises Load, so Load handlers find the
            // tree roots and the shell root items in place, and GetPathOrShell can recognize the
            // shell roots from here on.
            LoadNavigatorRoots();
            base.OnLoad(e);
            // Errors while showing the start path are shown in a message and don't stop the
            // control from loading.
            try
            {
                string path;
                ShellItem shellItem;
                GetPathOrShell(_currentPath, out path, out shellItem);
                // A start path that doesn't exist falls back to the nearest existing folder above
                // it; shell roots are not checked. Example: with C:\gone missing, C:\gone\deeper
                // loads C:\ when nothing in between exists.
                if (shellItem == null && !FileSystemInfoEx.FileDirExists(path, true))
                {
                    GetPathOrShell(GetFallbackPath(path), out path, out shellItem);
                }
                LoadExplorerDetails(path, shellItem);
            }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        /// <summary>
        /// The list takes the scheme of the explorer.
        /// </summary>
        protected override void RefreshAppearanceOther()
        {
            lvf.Scheme = Scheme;
        }

        /// <summary>
        /// Fills the fallback icon indexes that CreateListViewItem shows until each item's own icon
        /// arrives: a generic program, a generic file and a folder.
        /// </summary>
        private void LoadDefaultIcons()
        {
            DEFAULT_SMALL_ICON_INDEX_EXE = _listViewIconManager.GetIconIndex("file.exe", true);
            DEFAULT_SMALL_ICON_INDEX_OTHER = _listViewIconManager.GetIconIndex("file", true);
            DEFAULT_SMALL_ICON_INDEX_FOLDER = _listViewIconManager.GetIconIndex("folder", false);
        }

        #endregion

        #region Pathes

        /// <summary>
        /// Splits what the user typed into a file system path, or the shell item of My Computer,
        /// Network or Recycle Bin.
        /// </summary>
        private void GetPathOrShell(string text, out string path, out ShellItem shellItem)
        {
            // Null becomes empty and the text is trimmed. A shell root matches by its path or its
            // display name, ignoring case, and wins before any file system handling.
            path = (text ?? string.Empty).Trim();
            shellItem = null;
            // The roots are null before Load and are skipped then, so every text is taken as a
            // file system path.
            foreach (ShellItem root in new ShellItem[] { _shellMyComputer, _shellNetworkFolder, _shellRecycleBinFolder })
            {
                if (root != null && (string.Equals(path, root.Path, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(path, root.DisplayName, StringComparison.OrdinalIgnoreCase)))
                {
                    path = root.Path;
                    shellItem = root;
                    return;
                }
            }
            // A drive keeps its ending separator while other paths lose it, so "C:\a\" becomes
            // "C:\a" and the later comparisons by path match.
            path = PathEx.IsPathDrive(path) ? PathEx.AddEndingSeparator(path) : PathEx.RemoveEndingSeparator(path);
        }

        /// <summary>
        /// What the path stands for: one of the shell roots, a device of My Computer, a drive, a
        /// network computer or share, an FTP location or a folder.
        /// </summary>
        private ExplorerItemTypes GetItemType(string path)
        {
            // The order of the tests matters: shell roots first, then device prefixes, FTP, other
            // "::" shell paths and drives; UNC paths are told apart by their number of parts, and
            // whatever is left counts as a folder.
            if (string.IsNullOrEmpty(path))
                return ExplorerItemTypes.None;
            if (_shellMyComputer != null && string.Equals(path, _shellMyComputer.Path, StringComparison.OrdinalIgnoreCase))
                return ExplorerItemTypes.Computer;
            if (_shellNetworkFolder != null && string.Equals(path, _shellNetworkFolder.Path, StringComparison.OrdinalIgnoreCase))
                return ExplorerItemTypes.Nework;
            if (_shellRecycleBinFolder != null && string.Equals(path, _shellRecycleBinFolder.Path, StringComparison.OrdinalIgnoreCase))
                return ExplorerItemTypes.RecycleBin;

            // The prefixes are compared with the lowered path, so they must be lower case
            // themselves; an empty prefix is skipped, as StartsWith("") would match every path.
            string lowerPath = path.ToLower();
            if (_mediaDevicePrefix.Length > 0 && lowerPath.StartsWith(_mediaDevicePrefix))
                return ExplorerItemTypes.MediaDevice;
            if (_usbDevicePrefix.Length > 0 && lowerPath.StartsWith(_usbDevicePrefix))
                return ExplorerItemTypes.UsbDevice;
            if (lowerPath.StartsWith("ftp:"))
                return ExplorerItemTypes.ShareFtp;
            // A "::" path that isn't one of the three roots is None, which GetExplorerItems leaves
            // out of shell folder listings.
            if (lowerPath.StartsWith("::"))
                return ExplorerItemTypes.None;
            if (PathEx.IsPathDrive(path))
                return ExplorerItemTypes.Drive;
            if (lowerPath.StartsWith("\\\\"))
            {
                // Example: "\\srv" has one part, a network computer; "\\srv\share" has two, a
                // share; "\\srv\share\dir" has three and counts as a Directory.
                int parts = path.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries).Length;
                if (parts == 1)
                    return ExplorerItemTypes.NeworkComputer;
                if (parts == 2)
                    return ExplorerItemTypes.Share;
            }
            return ExplorerItemTypes.Directory;
        }

        /// <summary>
        /// Keys for the ordinary tree, outside the Recycle Bin branch.
        /// </summary>
        private string[] ConvertPathToNodeKeys(string path)
        {
            return ConvertPathToNodeKeys(path, false);
        }

        private void RemoveNodes(string[] pathes)
        {
            RemoveNodes(pathes, false);
        }

        /// <summary>
        /// The names of the tree nodes from a root down to the path: My Computer, "C:\", "C:\a",
        /// "C:\a\b"; Network, "\\srv", "\\srv\share", ...; with recycleBin, the Recycle Bin and the
        /// deleted item of the current user's recycle bin folder that holds the path.
        /// </summary>
        private string[] ConvertPathToNodeKeys(string path, bool recycleBin)
        {
            List<string> keys = new List<string>();
            ExplorerItemTypes type = GetItemType(path);
            // A shell root is its own single key, at the top of the tree.
            if (type == ExplorerItemTypes.Computer || type == ExplorerItemTypes.Nework || type == ExplorerItemTypes.RecycleBin)
            {
                keys.Add(path);
                return keys.ToArray();
            }

            // Trimmed so that "C:\a\" gives the same keys as "C:\a".
            path = PathEx.RemoveEndingSeparator(path);
            string[] parts;
            string key;
            if (recycleBin)
            {
                // "C:\$Recycle.Bin\<SID>\$RABC\x": the deleted item "$RABC" is a child of the
                // Recycle Bin node.
                keys.Add(_shellRecycleBinFolder.Path);
                parts = path.Split('\\');
                int index = Array.FindIndex(parts, part => part.ToLower() == "$recycle.bin");
                // Without a "$Recycle.Bin" part, or with nothing below the user's folder, only the
                // Recycle Bin key comes back.
                if (index < 0 || index + 2 >= parts.Length)
                    return keys.ToArray();
                // Trace: C:\$Recycle.Bin\<SID>\$RABC\x splits into C:, $Recycle.Bin, <SID>, $RABC
                // and x; index is 1, the join takes the first three parts, and the loop adds
                // "...\<SID>\$RABC" and then "...\<SID>\$RABC\x".
                key = string.Join("\\", parts, 0, index + 2);
                for (int i = index + 2; i < parts.Length; i++)
                {
                    key += "\\" + parts[i];
                    keys.Add(key);
                }
                return keys.ToArray();
            }

            // A UNC root gives the Network key, the computer "\\srv" and, when a share is present,
            // the share root; a local root gives My Computer and the drive with its ending
            // separator, as the tree names drive nodes.
            string root = DirectoryInfoEx.GetRoot(path);
            if (root.StartsWith("\\\\"))
            {
                keys.Add(_shellNetworkFolder.Path);
                string[] server = root.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                keys.Add("\\\\" + server[0]);
                if (server.Length > 1)
                    keys.Add(root);
            }
            else
            {
                keys.Add(_shellMyComputer.Path);
                root = PathEx.AddEndingSeparator(root);
                keys.Add(root);
            }
            // Each folder below the root adds one key without an ending separator: C:\a\b gives My
            // Computer, "C:\", "C:\a" and "C:\a\b". Math.Min keeps Substring in range when the
            // trimmed path is shorter than the root.
            key = PathEx.RemoveEndingSeparator(root);
            parts = path.Substring(Math.Min(root.Length, path.Length)).Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                key += "\\" + part;
                keys.Add(key);
            }
            return keys.ToArray();
        }

        /// <summary>
        /// The nearest folder above a path that is gone; C:\ or My Computer at last.
        /// </summary>
        private string GetFallbackPath(string path)
        {
            // Climbs only while the path is a plain folder, and the first existing parent wins.
            string parent = path;
            while (!string.IsNullOrEmpty(parent) && GetItemType(parent) == ExplorerItemTypes.Directory)
            {
                string next = PathEx.GetParent(parent, false);
                // Stops when GetParent gives the same path again, so a path with no higher folder
                // can't loop forever.
                if (string.Equals(next, parent, StringComparison.OrdinalIgnoreCase))
                    break;
                parent = next;
                if (FileSystemInfoEx.FileDirExists(parent, true))
                    return parent;
            }
            // When climbing ended on a drive, share or computer that exists, that is used;
            // otherwise DEFAULT_PATH when it exists, else My Computer.
            if (!string.IsNullOrEmpty(parent) && GetItemType(parent) != ExplorerItemTypes.Directory && FileSystemInfoEx.FileDirExists(parent, true))
                return parent;
            return FileSystemInfoEx.FileDirExists(DEFAULT_PATH, true) ? DEFAULT_PATH : _shellMyComputer.Path;
        }

        /// <summary>
        /// The folder above the path: the parent folder, the drive's My Computer, the share's
        /// computer, the computer's Network; null above a shell root.
        /// </summary>
        private string GetUpPath(string path)
        {
            // Examples: C:\a\b goes to C:\a; C:\a to "C:\", the drive getting its separator back;
            // "C:\" to My Computer; \\srv\share to \\srv; \\srv to Network. My Computer, Network,
            // Recycle Bin and other types give null, which disables the Up button.
            switch (GetItemType(path))
            {
                case ExplorerItemTypes.Drive:
                    return _shellMyComputer.Path;
                case ExplorerItemTypes.NeworkComputer:
                    return _shellNetworkFolder.Path;
                case ExplorerItemTypes.Share:
                    return "\\\\" + path.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries)[0];
                case ExplorerItemTypes.Directory:
                    // When the path is the current user's folder inside a recycle bin and its
                    // parent is the recycle bin's root, Up leads to the Recycle Bin shell folder
                    // instead of the folder on disk.
                    if (WindowsExplorerDetector.GetRecycleBinType(path) == RecycleBinCatalogs.RecycleBinCurrentUser
                        && WindowsExplorerDetector.GetRecycleBinType(PathEx.GetParent(path, false)) == RecycleBinCatalogs.Root)
                        return _shellRecycleBinFolder.Path;
                    string parent = PathEx.GetParent(path, false);
                    return PathEx.IsPathDrive(parent) ? PathEx.AddEndingSeparator(parent) : parent;
                default:
                    return null;
            }
        }

        private void UpPath()
        {
            string sourcePath = _currentPath;
            string upPath = GetUpPath(sourcePath);
            if (upPath != null)
            {
                Path = upPath;
                // The folder just left is selected in the parent's list; the Path setter throws
                // when the parent can't be read, and the callers' handlers show the error.
                SelectItem(sourcePath, true);
            }
        }

        /// <summary>
        /// Puts the path box back to the path of the list.
        /// </summary>
        private void RevertPath()
        {
            tscboPath.Text = GetPathText(_currentPath);
        }

        /// <summary>
        /// The path as the path box shows it: the name of My Computer, Network and Recycle Bin
        /// instead of their "::{CLSID}" path.
        /// </summary>
        private string GetPathText(string path)
        {
            foreach (ShellItem root in new ShellItem[] { _shellMyComputer, _shellNetworkFolder, _shellRecycleBinFolder })
            {
                if (root != null && string.Equals(path, root.Path, StringComparison.OrdinalIgnoreCase))
                    return root.DisplayName;
            }
            return path;
        }

        private void ChangeExplorerPath(string path, ShellItem shellItem)
        {
            LoadExplorerDetails(path, shellItem);
        }

        #endregion

        #region Undo, redo and recent pathes

        /// <summary>
        /// Remembers the path for Back, unless it is on top already.
        /// </summary>
        private void PushUndo(string path, bool clearRedo)
        {
            // Only the top is compared, so pushing C:\a twice in a row stores it once, while C:\a,
            // C:\b, C:\a all stay on the stack. clearRedo goes to the manager unchanged; Back and
            // Forward follow the counts after every push.
            string top;
            if (!string.IsNullOrEmpty(path) && !(_undoManager.TryUndoPeek(out top) && string.Equals(top, path, StringComparison.OrdinalIgnoreCase)))
            {
                _undoManager.PushUndo(path, Keys.None, clearRedo);
            }
            tsbBack.Enabled = _undoManager.UndoCount > 0;
            tsbForward.Enabled = _undoManager.RedoCount > 0;
            PrintUndoRedo();
        }

        /// <summary>
        /// Takes the path off the top of Back, where going back put it.
        /// </summary>
        private void UndoExact(string path)
        {
            // Pops only when the top equals the path ignoring case; otherwise the stack stays as
            // it is.
            string top;
            if (_undoManager.TryUndoPeek(out top) && string.Equals(top, path, StringComparison.OrdinalIgnoreCase))
            {
                _undoManager.TryUndo();
            }
            PrintUndoRedo();
        }

        /// <summary>
        /// Reads the recent folders in the background.
        /// </summary>
        private void LoadRecentPathes()
        {
            // Each call makes its own worker, which the completion handler unhooks and disposes;
            // the combo box is the worker's argument, and DoWork runs on a thread-pool thread.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(this.bwRecent_DoWork);
            worker.RunWorkerCompleted += delegate (object sender, RunWorkerCompletedEventArgs e)
            {
                worker.DoWork -= new DoWorkEventHandler(this.bwRecent_DoWork);
                worker.Dispose();
            };
            worker.RunWorkerAsync(tscboPath.ComboBox);
        }

        /// <summary>
        /// Fills the combo box with the folders that the shortcuts of the user's Recent folder
        /// point to, the latest first.
        /// </summary>
        private void LoadRecentPathes(ComboBox comboBox)
        {
            // Runs off the UI thread: the Recent folder is read here, and the controls are touched
            // only inside Invoke.
            List<RecentItem> items = new List<RecentItem>();
            string recentFolder = Environment.GetFolderPath(Environment.SpecialFolder.Recent);
            if (Directory.Exists(recentFolder))
            {
                // Each shortcut is resolved to a target; shortcuts without one, or that fail with
                // an IO or access error, are skipped.
                foreach (string link in Directory.GetFiles(recentFolder, "*.lnk"))
                {
                    try
                    {
                        string target = FileSystemInfoEx.GetLinkTargetPathToDirectory(link);
                        if (!string.IsNullOrEmpty(target))
                            items.Add(new RecentItem(target, link, File.GetLastWriteTime(link)));
                    }
                    catch (IOException) { }
                    catch (UnauthorizedAccessException) { }
                }
            }
            // Newest first, one entry per target ignoring case, so of two shortcuts to the same
            // folder the newer one's time is kept; at most MAX_RECENT_PATHES remain.
            items = items.OrderByDescending(item => item.Time)
                         .GroupBy(item => item.Path.ToLower()).Select(group => group.First())
                         .Take(MAX_RECENT_PATHES).ToList();
            // The control may be disposed or have no handle by the time the folder was read, and
            // Invoke would throw then.
            if (IsDisposed || !comboBox.IsHandleCreated)
                return;
            comboBox.Invoke(new Action(() =>
            {
                // With no list yet or a load in progress the results are dropped and the box keeps
                // its items.
                if (_recentTargets == null || _loadingExplorerDetails)
                    return;
                // Paths added in this session have no shortcut; those the Recent folder didn't
                // list are kept at the top.
                foreach (RecentItem item in _recentTargets.Where(item => item.LinkPath == null))
                {
                    if (!items.Any(i => string.Equals(i.Path, item.Path, StringComparison.OrdinalIgnoreCase)))
                        items.Insert(0, item);
                }
                _recentTargets.Clear();
                _recentTargets.AddRange(items);
                // Keeps the selection handler from loading the path box's path again.
                _loadingExplorerDetails = true;
                try
                {
                    // Clearing the items clears the text as well, so the text is saved and put
                    // back.
                    string text = comboBox.Text;
                    comboBox.Items.Clear();
                    comboBox.Items.AddRange(items.ToArray());
                    comboBox.Text = text;
                }
                finally
                {
                    _loadingExplorerDetails = false;
                }
            }));
        }

        /// <summary>
        /// Puts the path on top of the recent paths, and into the user's Recent folder.
        /// </summary>
        private void AddRecentPath(string path, ShellItem shellItem)
        {
            if (_recentTargets == null)
                return;
            // The display text is stored, so shell roots appear by name; an existing entry moves
            // to the top instead of being duplicated, and a new one has no shortcut and the
            // current time.
            path = GetPathText(path);
            RecentItem item = _recentTargets.FirstOrDefault(i => string.Equals(i.Path, path, StringComparison.OrdinalIgnoreCase));
            if (item != null)
            {
                _recentTargets.Remove(item);
                tscboPath.Items.Remove(item);
            }
            else
            {
                item = new RecentItem(path, null, DateTime.Now);
            }
            _recentTargets.Insert(0, item);
            tscboPath.Items.Insert(0, item);
            tscboPath.Text = path;
            // Only ordinary folders outside the recycle bins are written to the user's Recent
            // folder, and a failure there is ignored.
            if (shellItem == null && GetItemType(path) == ExplorerItemTypes.Directory && WindowsExplorerDetector.GetRecycleBinType(path) == RecycleBinCatalogs.Default)
            {
                try { FileSystemInfoEx.AddToRecent(path); }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Takes the path of the path box off the recent paths, with its shortcuts in the user's
        /// Recent folder.
        /// </summary>
        private void DeleteRecentPath()
        {
            // Every entry whose path equals the box text ignoring case is removed; ToList copies
            // the matches first, as the loop removes from _recentTargets.
            string path = tscboPath.Text;
            foreach (RecentItem item in _recentTargets.Where(i => string.Equals(i.Path, path, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                // An IO or access error from File.Delete ends the loop and reaches the caller,
                // leaving that entry and the later ones in place.
                if (item.LinkPath != null && File.Exists(item.LinkPath))
                    File.Delete(item.LinkPath);
                _recentTargets.Remove(item);
                tscboPath.Items.Remove(item);
            }
            // The box then shows the loaded path again.
            RevertPath();
        }

        #endregion

        #region Explorer details

        /// <summary>
        /// Shows the items of the folder or shell folder in the list, and makes it the path of the
        /// explorer: the path box, Back, the recent paths and the tree follow, and PathChanged is
        /// raised. Throws when the folder cannot be read.
        /// </summary>
        private void LoadExplorerDetails(string path, ShellItem shellItem)
        {
            // Re-entrant calls, such as from the path box's selection handler while its text is
            // set below, return at once without loading.
            if (_loadingExplorerDetails)
                return;
            bool pathChanged = false;
            // The lock serializes loads from different threads; it is re-entrant on the same
            // thread, which is why the flag above stops re-entry instead.
            lock (_syncLoadExplorerDetails)
            {
                // Setting the path box selects a recent path, whose handler would load it again.
                _loadingExplorerDetails = true;
                Cursor cursor = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (shellItem == null)
                    {
                        string normalized;
                        // Callers that pass no shell item get the text normalized and matched
                        // against the shell roots, so the Recycle Bin's display name loads the
                        // shell folder.
                        GetPathOrShell(path, out normalized, out shellItem);
                        path = normalized;
                    }

                    // The items are read before any field changes; if this throws, _currentPath,
                    // the list and the tree stay at the previous folder.
                    List<FileDirInfo> items = GetExplorerItems(path, shellItem);
                    string previousPath = _currentPath;
                    // The first load always counts as a change; after that only a different path,
                    // ignoring case. Reloading the same folder leaves Back, the recent paths and
                    // the tree alone and only puts the path box back.
                    pathChanged = !_explorerDetailsLoaded || !string.Equals(previousPath, path, StringComparison.OrdinalIgnoreCase);
                    ExplorerItemTypes type = GetItemType(path);

                    _currentPath = path;
                    _fileDirInfo = items;
                    // My Computer's list shows free space in the date column, as
                    // CreateListViewItem does for drives, so the header text follows.
                    lvcDateModified.Text = type == ExplorerItemTypes.Computer ? ColumnHeaderFreeSpaceText : ColumnHeaderDateModifiedText;
                    ShowExplorerDetails();

                    // New folder and new text document only where items can be made on disk: a
                    // folder, drive or share that is no shell item and lies outside the recycle
                    // bins.
                    bool isFolder = shellItem == null && (type == ExplorerItemTypes.Directory || type == ExplorerItemTypes.Drive || type == ExplorerItemTypes.Share)
                        && WindowsExplorerDetector.GetRecycleBinType(path) == RecycleBinCatalogs.Default;
                    tsbNewFolder.Enabled = tsbNewTextDocument.Enabled = isFolder;
                    // Up is enabled only where GetUpPath finds a folder above.
                    tsbUpPath.Enabled = GetUpPath(path) != null;

                    if (pathChanged)
                    {
                        // A new folder restarts the search at its first item.
                        _searchStartIndex = 0;
                        // Back receives the folder being left, not the new one, and the very first
                        // load pushes nothing.
                        if (_explorerDetailsLoaded)
                            PushUndo(previousPath, true);
                        _explorerDetailsLoaded = true;
                        AddRecentPath(path, shellItem);
                        SelectNode(path);
                    }
                    else
                    {
                        RevertPath();
                    }
                }
                finally
                {
                    _loadingExplorerDetails = false;
                    Cursor.Current = cursor;
                }
            }
            // PathChanged is raised after the lock is released and the flag cleared, so a handler
            // may set Path again.
            if (pathChanged && PathChanged != null)
                PathChanged(this, new WindowsExplorerEventArgs(path));
        }

        /// <summary>
        /// The items of a shell folder through the shell, of a network computer (its shares)
        /// through its shell item, of a folder through the file system.
        /// </summary>
        private List<FileDirInfo> GetExplorerItems(string path, ShellItem shellItem)
        {
            // A network computer's shares come from a shell item made here and disposed in
            // finally; a shell item passed in belongs to the caller and stays open.
            List<FileDirInfo> result = new List<FileDirInfo>();
            ShellItem ownShellItem = null;
            if (shellItem == null && GetItemType(path) == ExplorerItemTypes.NeworkComputer)
            {
                shellItem = ownShellItem = ShellExplorer.GetShell(path);
            }
            try
            {
                if (shellItem != null)
                {
                    // The Recycle Bin's items come from GetItems and are all kept; other shell
                    // folders list their subfolders without None paths and media or USB devices.
                    bool isRecycleBin = shellItem.CSIDL == EnvironmentEx.SpecialFolder.RecycleBinFolder;
                    List<ShellItem> shellItems = isRecycleBin ? shellItem.GetItems(SFGAO.NONE, false) : shellItem.GetSubFolders(SFGAO.NONE, false, false, false);
                    foreach (ShellItem item in shellItems)
                    {
                        ExplorerItemTypes type = GetItemType(item.Path);
                        if (isRecycleBin || (type != ExplorerItemTypes.None && type != ExplorerItemTypes.MediaDevice && type != ExplorerItemTypes.UsbDevice))
                            result.Add(new FileDirInfo(item, isRecycleBin, result.Count));
                        item.Dispose();
                    }
                }
                else
                {
                    // Folders on disk are read through DirectoryInfoEx with the "*" pattern.
                    result = DirectoryInfoEx.EnumsFast(path, "*", true);
                }
            }
            finally
            {
                if (ownShellItem != null)
                    ownShellItem.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Sorts the items, makes their groups and hands their number to the virtual list.
        /// </summary>
        private void ShowExplorerDetails()
        {
            // Nothing to show before the first load.
            if (_fileDirInfo == null)
                return;
            // The type names, which the type column, its sort and the groups show.
            foreach (FileDirInfo item in _fileDirInfo.GroupBy(FileDirInfoSorter.GetKeyExtension).Select(group => group.First()))
            {
                // One lookup per extension key: a folder of 200 .txt files asks for the type name
                // once, which TypeNames then holds for every item with that key.
                _listViewIconManager.GetTypeName(item);
                CheckGroupNameUnidentified(FileDirInfoSorter.GetKeyExtension(item), item);
            }
            // Sorting by type needs the type names filled above.
            _fileDirInfo.Sort(new FileDirInfoSorter(_sortColumnIndex, _sortOrder, _listViewIconManager.TypeNames));
            // Ids are renumbered after the sort, so each item's Id equals its index in the list.
            for (int i = 0; i < _fileDirInfo.Count; i++)
                _fileDirInfo[i].Id = i;

            lvf.BeginUpdate();
            try
            {
                lvf.SelectedIndices.Clear();
                // The cache and the group map are emptied and the size set to 0 before the groups
                // change, so the list asks for every item anew instead of showing cached items in
                // the old order.
                _cacheItems.Clear();
                lvf.RemoveVirtualGroups();
                _mapIndexesGroupsElements = new int[0][];
                lvf.VirtualListSize = 0;
                // Groups only when they are shown and there are items; CreateGroups runs before
                // the real size is set.
                if (lvf.ShowGroups && _fileDirInfo.Count > 0)
                    CreateGroups(SORT_GROUPS);
                lvf.VirtualListSize = _fileDirInfo.Count;
            }
            finally
            {
                lvf.EndUpdate();
            }
            tslElementsCount.Text = _fileDirInfo.Count.ToString(CultureInfo.CurrentCulture);
            lvf.Invalidate();
        }

        /// <summary>
        /// Selects the item of the path in the list, or nothing when it is not there.
        /// </summary>
        private void SelectItem(string path, bool ensureVisible)
        {
            // Matches by full path, ignoring case and the ending separator, so "C:\a\" finds the
            // item "C:\a".
            string fullPath = PathEx.RemoveEndingSeparator(path ?? string.Empty);
            int index = _fileDirInfo.FindIndex(item => string.Equals(PathEx.RemoveEndingSeparator(item.FullPath), fullPath, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                return;
            lvf.SelectedIndices.Clear();
            // On a virtual list lvf.Items[index] goes through RetrieveVirtualItem and so through
            // the item cache; clearing first leaves this item as the only selection.
            ListViewItem lvi = lvf.Items[index];
            lvi.Selected = true;
            lvi.Focused = true;
            if (ensureVisible)
                lvf.EnsureVisible(index);
        }

        /// <summary>
        /// The index of the next item, from startIndex round to it, whose name begins with the text
        /// (prefix) or holds it; -1 when none.
        /// </summary>
        private int FindItemIndex(string text, bool prefix, int startIndex)
        {
            // Returns -1 for empty text or an empty list.
            if (string.IsNullOrEmpty(text) || _fileDirInfo.Count == 0)
                return -1;
            for (int n = 0; n < _fileDirInfo.Count; n++)
            {
                // Wraps around: with 5 items and startIndex 3 the order is 3, 4, 0, 1, 2; a
                // negative start counts as 0, and a start past the end wraps through the modulo,
                // so 7 starts at 2.
                int i = (Math.Max(startIndex, 0) + n) % _fileDirInfo.Count;
                string name = _fileDirInfo[i].Name;
                if (prefix ? name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase)
                           : name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Selects the next item whose name holds the text (or begins with it); the next search
        /// goes on after it.
        /// </summary>
        private void SearchExplorerDetails(string text, bool prefix, int startIndex, bool ensureVisible)
        {
            // With no match the system beeps and _searchStartIndex stays, so the next search
            // starts at the same place.
            int index = FindItemIndex(text, prefix, startIndex);
            if (index < 0)
            {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            SelectItem(_fileDirInfo[index].FullPath, ensureVisible);
            // index + 1 may equal the item count; FindItemIndex wraps it back to 0.
            _searchStartIndex = index + 1;
            lvf.Focus();
        }

        /// <summary>
        /// The paths of the node of a tree drag, or of the selected items of the list.
        /// </summary>
        private StringCollection GetSelectedItemsPathes(ItemDragEventArgs e)
        {
            // A tree drag gives the dragged node's Name, which is its path as
            // ConvertPathToNodeKeys builds it; null means the list's selection.
            StringCollection result = new StringCollection();
            TreeNode node = e == null ? null : e.Item as TreeNode;
            if (node != null)
            {
                result.Add(node.Name);
                return result;
            }
            foreach (int index in lvf.SelectedIndices)
            {
                // Selected indexes at or past the item count are skipped.
                if (index < _fileDirInfo.Count)
                    result.Add(_fileDirInfo[index].FullPath);
            }
            return result;
        }

        /// <summary>
        /// Whether the list shows the Recycle Bin or a folder in it.
        /// </summary>
        private bool IsRecycleBinPath(string path)
        {
            // Both the Recycle Bin shell folder and any path on disk that GetRecycleBinType places
            // in a recycle bin count.
            return GetItemType(path) == ExplorerItemTypes.RecycleBin || WindowsExplorerDetector.GetRecycleBinType(path) != RecycleBinCatalogs.Default;
        }

        /// <summary>
        /// Opens the selected folder, or the folder a shortcut points to; runs or opens a file
        /// with its program unless a BeginStartProcess handler cancels.
        /// </summary>
        private void OpenFolderOrRunApps()
        {
            // Only the first selected item is used.
            if (lvf.SelectedIndices.Count == 0)
                return;
            FileDirInfo fdi = _fileDirInfo[lvf.SelectedIndices[0]];
            // Inside a recycle bin nothing is opened or run; the item's Properties dialog shows
            // instead.
            if (IsRecycleBinPath(_currentPath))
            {
                ShowDialogProperties(fdi.FullPath);
                return;
            }
            // Folders, drives, shares and computers load through Path, so Back and the tree
            // follow.
            if (!fdi.IsFile)
            {
                Path = fdi.FullPath;
                return;
            }
            // A shortcut whose target resolves is followed as a folder; an empty target lets it
            // start like any file.
            if (fdi.IsLink)
            {
                string target = FileSystemInfoEx.GetLinkTargetPathToDirectory(fdi.FullPath);
                if (!string.IsNullOrEmpty(target))
                {
                    Path = target;
                    return;
                }
            }
            // Handlers see the path first, and Cancel stops the start.
            ProcessEventArgs args = new ProcessEventArgs(fdi.FullPath);
            if (BeginStartProcess != null)
                BeginStartProcess(this, args);
            if (args.Cancel)
                return;
            ProcessStartInfo startInfo = new ProcessStartInfo(fdi.FullPath);
            // UseShellExecute lets the shell open documents with their program as well as run
            // programs; the working directory is the file's folder.
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = PathEx.GetParent(fdi.FullPath, false);
            Process.Start(startInfo);
            // Added to Recent only after a start; Process.Start throws when it fails, and the
            // callers' handlers show that.
            FileSystemInfoEx.AddToRecent(fdi.FullPath);
        }

        #endregion

        #region Operations

        /// <summary>
        /// Makes a new folder in the list's folder (inDetails) or in the selected node's folder and
        /// starts editing its name.
        /// </summary>
        private void CreateNewFolder(bool inDetails)
        {
            // The tree variant uses the selected node's Name, its path, and does nothing without a
            // selected node.
            TreeNode node = tv.SelectedNode;
            string directory = inDetails ? _currentPath : node == null ? null : node.Name;
            if (directory == null)
                return;
            // The default name is passed through GenerateSequentialFolderName before the folder is
            // made.
            string newPath = PathEx.GenerateSequentialFolderName(System.IO.Path.Combine(directory, DefaultNameForNewFolder));
            DirectoryInfoEx.CreateDirectory(newPath);

            // The parent's node is reloaded for the list variant too, so the tree shows the new
            // folder either way.
            TreeNode parentNode = TreeViewEx.FindNode(tv, ConvertPathToNodeKeys(directory), true);
            if (parentNode != null)
                RefreshNode(parentNode);
            if (inDetails)
            {
                RefreshExplorerDetails();
                SelectItem(newPath, true);
                // The name edit starts only when SelectItem found the folder, which leaves exactly
                // one item selected.
                if (lvf.SelectedIndices.Count == 1)
                    lvf.Items[lvf.SelectedIndices[0]].BeginEdit();
            }
            else if (parentNode != null)
            {
                // Expanded first so the new child node can be found and is visible when its label
                // edit begins.
                parentNode.Expand();
                TreeNode newNode = TreeViewEx.FindNode(tv, ConvertPathToNodeKeys(newPath), true);
                if (newNode != null)
                {
                    tv.SelectedNode = newNode;
                    newNode.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Makes a new empty text document in the list's folder and starts editing its name.
        /// </summary>
        private void CreateNewTextDocument()
        {
            // Always made in the list's folder; LoadExplorerDetails disables the button where that
            // isn't a folder on disk.
            string newPath = PathEx.GenerateSequentialFileName(System.IO.Path.Combine(_currentPath, DefaultNameForNewTextDocument + ".txt"));
            // File.Create returns an open stream, disposed at once so the empty file isn't held
            // open while it is renamed.
            File.Create(newPath).Dispose();
            RefreshExplorerDetails();
            SelectItem(newPath, true);
            if (lvf.SelectedIndices.Count == 1)
                lvf.Items[lvf.SelectedIndices[0]].BeginEdit();
        }

        /// <summary>
        /// Deletes the selected items: to the recycle bin, or for good with Shift held and inside
        /// the Recycle Bin.
        /// </summary>
        private void DeleteExplorerDetails()
        {
            // Nothing is deleted from the lists of My Computer and Network, which show drives,
            // computers and shares.
            StringCollection pathes = GetSelectedItemsPathes(null);
            if (pathes.Count == 0 || GetItemType(_currentPath) == ExplorerItemTypes.Computer || GetItemType(_currentPath) == ExplorerItemTypes.Nework)
                return;
            // Examples: Delete in C:\a recycles; Shift+Delete in C:\a deletes permanently; Delete
            // in the Recycle Bin deletes permanently. The deletion runs on a task, and the list
            // and tree refresh when it ends.
            RecycleOption recycle = (Control.ModifierKeys & Keys.Shift) == Keys.Shift || IsRecycleBinPath(_currentPath)
                ? RecycleOption.DeletePermanently : RecycleOption.SendToRecycleBin;
            DeleteElementsAsync(pathes, recycle, true);
        }

        /// <summary>
        /// Deletes the folder of the selected node.
        /// </summary>
        private void DeleteNavigatorDetails()
        {
            // Only plain folder nodes; drive, share, computer and shell root nodes return.
            TreeNode node = tv.SelectedNode;
            if (node == null || GetItemType(node.Name) != ExplorerItemTypes.Directory)
                return;
            RecycleOption recycle = (Control.ModifierKeys & Keys.Shift) == Keys.Shift || IsRecycleBinPath(node.Name)
                ? RecycleOption.DeletePermanently : RecycleOption.SendToRecycleBin;
            DeleteElementsAsync(new StringCollection { node.Name }, recycle, true);
        }

        /// <summary>
        /// Renames the folder of a node after its label was edited.
        /// </summary>
        private void RenameNavigatorDetail(NodeLabelEditEventArgs e)
        {
            // An empty or unchanged label cancels the edit and touches nothing on disk.
            if (string.IsNullOrEmpty(e.Label) || e.Label == e.Node.Text)
            {
                e.CancelEdit = true;
                return;
            }
            string oldPath = e.Node.Name;
            // Example: renaming C:\a\old to "new" moves it to C:\a\new; Directory.Move throws when
            // the target exists, before the node or the list change.
            string newPath = System.IO.Path.Combine(PathEx.GetParent(oldPath, false), e.Label);
            Directory.Move(oldPath, newPath);
            // The node's Name is its path and must follow, since lookups by keys compare Names.
            e.Node.Name = newPath;
            // The names of the loaded subfolders hold the old path: load them again on expanding.
            bool expanded = e.Node.IsExpanded;
            e.Node.Nodes.Clear();
            // A single "none" child stands in for the cleared children, so the node still shows an
            // expand sign.
            e.Node.Nodes.Add("none");
            if (expanded)
                BeginInvoke(new Action(e.Node.Expand));

            string current = PathEx.RemoveEndingSeparator(_currentPath);
            // When the list shows the renamed folder or one below it, its path is rewritten:
            // C:\a\old\x becomes C:\a\new\x, and the path box follows.
            if (string.Equals(current, oldPath, StringComparison.OrdinalIgnoreCase) || current.StartsWith(oldPath + "\\", StringComparison.OrdinalIgnoreCase))
            {
                _currentPath = newPath + current.Substring(oldPath.Length);
                RevertPath();
            }
            // The list is reloaded in every case, so it shows the new name when it shows the
            // renamed folder's parent.
            RefreshExplorerDetails();
        }

        /// <summary>
        /// Loads the subnodes of the node again.
        /// </summary>
        private void RefreshNode(TreeNode node)
        {
            // Null is ignored, so callers can pass FindNode's result directly; the children are
            // rebuilt through AddNodes, and the node is expanded again only when it was expanded
            // before.
            if (node == null)
                return;
            bool expanded = node.IsExpanded;
            node.Nodes.Clear();
            AddNodes(node, (string)null);
            if (expanded)
                node.Expand();
        }

        /// <summary>
        /// Expands the tree down to the path and selects its node.
        /// </summary>
        private void SelectNode(string path)
        {
            // Recycle Bin keys are used when the path lies in the current user's recycle bin
            // folder.
            string[] keys = ConvertPathToNodeKeys(path, WindowsExplorerDetector.GetRecycleBinType(path) == RecycleBinCatalogs.RecycleBinCurrentUser);
            TreeNodeCollection nodes = tv.Nodes;
            TreeNode found = null;
            // Walks one tree level per key, matching Names ignoring case and expanding every node
            // on the way but the last; it stops at the first key not found and selects the deepest
            // node found, so with C:\a gone, C:\a\b selects "C:\".
            for (int i = 0; i < keys.Length; i++)
            {
                TreeNode node = nodes.Cast<TreeNode>().FirstOrDefault(n => string.Equals(n.Name, keys[i], StringComparison.OrdinalIgnoreCase));
                if (node == null)
                    break;
                found = node;
                if (i < keys.Length - 1)
                    node.Expand();
                nodes = node.Nodes;
            }
            if (found != null)
                tv.SelectedNode = found;
        }

        /// <summary>
        /// Checks in the background which of the new nodes have subfolders, and loads their icons.
        /// </summary>
        private void StartCheckSubFoldersAndLoadIcon(List<TreeNode> nodes)
        {
            // Two workers run side by side, each over its own copy of the list, so the caller may
            // change its list afterwards.
            if (nodes.Count == 0)
                return;
            BackgroundWorker checkWorker = new BackgroundWorker();
            checkWorker.DoWork += new DoWorkEventHandler(this.bwCheckSubfoldersTreeView_DoWork);
            checkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwChekSubfoldersTreeView_RunWorkerCompleted);
            checkWorker.RunWorkerAsync(new object[] { new List<TreeNode>(nodes) });

            BackgroundWorker iconWorker = new BackgroundWorker();
            iconWorker.DoWork += new DoWorkEventHandler(this.bwLoadIconTreeView_DoWork);
            iconWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwLoadIconTreeView_RunWorkerCompleted);
            iconWorker.RunWorkerAsync(new object[] { new List<TreeNode>(nodes) });
        }

        /// <summary>
        /// Empties the recycle bins after the shell asked the user.
        /// </summary>
        private void EmptyRecycleBin()
        {
            // A null root path empties the recycle bins of all drives; with flags 0 the shell asks
            // for confirmation and shows its progress.
            Shell32.SHEmptyRecycleBin(Handle, null, 0);
            // The list and the tree's Recycle Bin node are reloaded whether or not the user
            // confirmed.
            RefreshExplorerDetailsRecycleBin();
            RefreshNode(TreeViewEx.FindNode(tv, new string[] { _shellRecycleBinFolder.Path }, true));
        }

        /// <summary>
        /// Puts the deleted items (the node of a tree action, else the selected items of the list)
        /// back where they were deleted from.
        /// </summary>
        private void RecycleBinRestore(ItemDragEventArgs e)
        {
            StringCollection pathes = GetSelectedItemsPathes(e);
            if (pathes.Count == 0)
                return;
            // The shell's "undelete" verb on the Recycle Bin folder puts the items back; then the
            // tree node, the list and the detector catch up.
            ShellExplorer.ExecuteCommand("undelete", _shellRecycleBinFolder, pathes.Cast<string>().ToArray(), Handle);
            RefreshNode(TreeViewEx.FindNode(tv, new string[] { _shellRecycleBinFolder.Path }, true));
            RefreshExplorerDetailsRecycleBin();
            _detector.MessageProcessingAsync();
        }

        private void ShowDialogProperties(string path)
        {
            ShowDialogProperties(new StringCollection { path });
        }

        /// <summary>
        /// Shows the shell's Properties dialog of the items, which lie in one folder.
        /// </summary>
        private void ShowDialogProperties(StringCollection pathes)
        {
            // The shell's properties command takes items of one parent folder, so the parent is
            // chosen from the first path's type.
            if (pathes.Count == 0)
                return;
            string path = pathes[0];
            ShellItem parent = null;
            bool ownParent = false;
            // Shell roots go under the desktop, drives under My Computer, computers under Network,
            // deleted items under the Recycle Bin while the list shows it, and anything else under
            // the shell item of its Up path, so a share goes under its computer.
            switch (GetItemType(path))
            {
                case ExplorerItemTypes.Computer:
                case ExplorerItemTypes.Nework:
                case ExplorerItemTypes.RecycleBin:
                    parent = ShellExplorer.GetShellDesktop();
                    break;
                case ExplorerItemTypes.Drive:
                    parent = _shellMyComputer;
                    break;
                case ExplorerItemTypes.NeworkComputer:
                    parent = _shellNetworkFolder;
                    break;
                default:
                    // GetRecycleBinType alone isn't enough: the list must show a recycle bin too,
                    // else the folder on disk is used.
                    if (WindowsExplorerDetector.GetRecycleBinType(path) == RecycleBinCatalogs.RecycleBinCurrentUser && IsRecycleBinPath(_currentPath))
                    {
                        parent = _shellRecycleBinFolder;
                    }
                    else
                    {
                        parent = ShellExplorer.GetShell(GetUpPath(path));
                        ownParent = true;
                    }
                    break;
            }
            try
            {
                ShellExplorer.ExecuteCommand("properties", parent, pathes.Cast<string>().ToArray(), Handle);
            }
            finally
            {
                // Only a parent made here is disposed; the root items are fields of the explorer
                // and stay open.
                if (ownParent)
                    parent.Dispose();
            }
        }

        #endregion

        #region Context menus

        /// <summary>
        /// Shows the commands of the list's context menu that fit its folder and selection.
        /// </summary>
        private void CmsDetailsOpening(CancelEventArgs e)
        {
            // Computes which items show from the list's folder, the selection and Shift;
            // lvf_BeforeLabelEdit also calls it to learn whether renaming is allowed.
            ExplorerItemTypes type = GetItemType(_currentPath);
            bool isRecycleBin = IsRecycleBinPath(_currentPath);
            bool isFolder = !isRecycleBin && (type == ExplorerItemTypes.Directory || type == ExplorerItemTypes.Drive || type == ExplorerItemTypes.Share);
            int count = lvf.SelectedIndices.Count;
            // True only when something is selected and none of it is a drive, computer or share,
            // so cut, copy, delete and rename never act on those.
            bool selectedElements = count > 0 && lvf.SelectedIndices.Cast<int>().All(i => !_fileDirInfo[i].IsDrive && !_fileDirInfo[i].IsNetworkComputer && !_fileDirInfo[i].IsShare);
            bool shift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

            tsmiDetailsOpen.Available = count == 1;
            tsmiDetailsEmptyRecycleBin.Available = type == ExplorerItemTypes.RecycleBin;
            tsmiDetailsRestore.Available = isRecycleBin && count > 0;
            // A separator shows only when at least one item of its group shows.
            tsSepDetailsRestore.Available = tsmiDetailsEmptyRecycleBin.Available || tsmiDetailsRestore.Available;

            tsmiDetailsCut.Available = tsmiDetailsCopy.Available = isFolder && selectedElements;
            tsmiDetailsPaste.Available = isFolder;
            // Paste shows in folders but is disabled while the clipboard holds no file list with a
            // drop effect.
            tsmiDetailsPaste.Enabled = WindowsExplorerManagerElements.GetDragDropEffectsFromClipboard() != DragDropEffects.None;
            tsSepDetailsPaste.Available = tsmiDetailsCut.Available || tsmiDetailsPaste.Available;

            tsmiDetailsNew.Available = isFolder;
            tsSepDetailsNew.Available = isFolder;
            tsmiDetailsCreateShortcut.Available = isFolder && count > 0;
            // Shift held when the menu opens decides which of the two delete items appears.
            tsmiDetailsDelete.Available = (isFolder || isRecycleBin) && selectedElements && !shift;
            tsmiDetailsDeleteShift.Available = (isFolder || isRecycleBin) && selectedElements && shift;
            tsmiDetailsRename.Available = isFolder && selectedElements && count == 1;
            tsSepDetailsRename.Available = tsmiDetailsCreateShortcut.Available || tsmiDetailsDelete.Available || tsmiDetailsDeleteShift.Available || tsmiDetailsRename.Available;
            tsmiDetailsProperties.Available = count > 0;
            // The menu always opens.
            e.Cancel = false;
        }

        /// <summary>
        /// Shows the commands of the tree's context menu that fit the selected node.
        /// </summary>
        private void CmsNavigationOpening(CancelEventArgs e)
        {
            // With no selected node the menu doesn't open.
            TreeNode node = tv.SelectedNode;
            if (node == null)
            {
                e.Cancel = true;
                return;
            }
            ExplorerItemTypes type = GetItemType(node.Name);
            // A node counts as inside a recycle bin by its path, or when its parent's Tag is the
            // Recycle Bin's shell item.
            bool inRecycleBin = WindowsExplorerDetector.GetRecycleBinType(node.Name) != RecycleBinCatalogs.Default
                || (node.Parent != null && node.Parent.Tag is ShellItem && ((ShellItem)node.Parent.Tag).CSIDL == EnvironmentEx.SpecialFolder.RecycleBinFolder);
            bool isFolder = !inRecycleBin && (type == ExplorerItemTypes.Directory || type == ExplorerItemTypes.Drive || type == ExplorerItemTypes.Share);

            tsmiNavigationExpand.Available = node.Nodes.Count > 0 && !node.IsExpanded;
            tsmiNavigationCollapse.Available = node.IsExpanded;
            tsmiNavigationEmptyRecycleBin.Available = type == ExplorerItemTypes.RecycleBin;
            tsmiNavigationRestore.Available = inRecycleBin;
            tsSepNavigationRestore.Available = tsmiNavigationEmptyRecycleBin.Available || tsmiNavigationRestore.Available;
            // In the tree Paste appears only on the Recycle Bin node.
            tsmiNavigationPaste.Available = type == ExplorerItemTypes.RecycleBin;
            tsmiNavigationPaste.Enabled = WindowsExplorerManagerElements.GetDragDropEffectsFromClipboard() != DragDropEffects.None;
            tsSepNavigationPaste.Available = tsmiNavigationPaste.Available;
            tsmiNavigationNew.Available = tsSepNavigationNew.Available = isFolder;
            // Delete and rename only for folder nodes outside recycle bins whose Tag is null.
            tsmiNavigationDelete.Available = tsmiNavigationRename.Available = type == ExplorerItemTypes.Directory && !inRecycleBin && node.Tag == null;
            tsSepNavigationRename.Available = tsmiNavigationDelete.Available;
            tsmiNavigationProperties.Available = type != ExplorerItemTypes.None;
            e.Cancel = false;
        }

        #endregion

        #region ListView - Event Handlers

        /// <summary>
        /// The list item of an explorer item: name, date modified (free space of a drive), type,
        /// size and attributes, a default icon until the shell's icon is loaded in the background.
        /// </summary>
        private ListViewItem CreateListViewItem(int index)
        {
            // Reached only through GetListViewItem, so each index is built once per listing.
            FileDirInfo fdi = _fileDirInfo[index];
            string key = FileDirInfoSorter.GetKeyExtension(fdi);
            _listViewIconManager.GetTypeName(fdi);
            CheckGroupNameUnidentified(key, fdi);

            string dateOrFreeSpace;
            string size = string.Empty;
            if (fdi.IsDrive)
            {
                // Free space only for a ready drive; DriveInfo.AvailableFreeSpace throws for a
                // drive that isn't ready, so such a drive shows nothing.
                dateOrFreeSpace = fdi.Drive.IsReady ? fdi.Drive.AvailableFreeSpace.FormatSize() : string.Empty;
                size = fdi.Length > 0 ? fdi.Length.FormatSize() : string.Empty;
            }
            else
            {
                // Computers and shares show no date, and folders no size.
                dateOrFreeSpace = fdi.IsNetworkComputer || fdi.IsShare ? string.Empty : fdi.LastWriteTime.ToString("g", CultureInfo.CurrentCulture);
                if (fdi.IsFile)
                    size = fdi.Length.FormatSize();
            }

            // The subitems follow the column order: name, date or free space, type, size and
            // attributes.
            ListViewItem lvi = new ListViewItem(new string[] { fdi.Name, dateOrFreeSpace, _listViewIconManager.TypeNames[key], size, fdi.AttributesCodes });
            lvi.Name = fdi.FullPath;
            lvi.ForeColor = fdi.IsHidden || fdi.IsSystem ? FORE_COLOR_ITEM_ATTRIBUTE_HIDDEN_SYSTEM : FORE_COLOR_ITEM_ATTRIBUTE_NORMAL;
            // The item joins its group only when grouping is on and a group with its key exists.
            if (lvf.ShowGroups && lvf.Groups[key] != null)
                lvi.Group = lvf.Groups[key];

            int iconIndex;
            // An extension whose shared icon has been loaded, its index above -1, takes that icon
            // at once and starts no worker.
            if (fdi.IsFile && _fileExtensionsDynamicAsync.TryGetValue(fdi.Extension.ToLower(), out iconIndex) && iconIndex > -1)
            {
                lvi.ImageIndex = iconIndex;
                return lvi;
            }
            // Otherwise a default icon shows first: folder, program or other file.
            lvi.ImageIndex = !fdi.IsFile ? DEFAULT_SMALL_ICON_INDEX_FOLDER : fdi.Extension.ToLower() == ".exe" ? DEFAULT_SMALL_ICON_INDEX_EXE : DEFAULT_SMALL_ICON_INDEX_OTHER;

            // One file loads the icon of an extension for all: the first worker finds the event
            // set, resets it and loads, the others wait for its icon. The files whose icons differ
            // (programs, archives) load their own.
            string extension = fdi.Extension.ToLower();
            if (fdi.IsFile && !_fileExtensionsAlwaysAsync.Contains(extension) && !_fileExtensionsDynamicAsync.ContainsKey(extension))
            {
                // TryAdd leaves an entry that another call already added; -1 marks the extension
                // as registered but not loaded, which the test above skips.
                _manualResetEvents.TryAdd(extension, new ManualResetEvent(true));
                _fileExtensionsDynamicAsync.TryAdd(extension, -1);
            }

            // Every item not served by a loaded index starts its own worker, which gets the
            // FileDirInfo and this ListViewItem.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(this.bwLoadIconListView_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwLoadIconListView_RunWorkerCompleted);
            worker.RunWorkerAsync(new object[] { fdi, lvi });
            return lvi;
        }

        private ListViewItem GetListViewItem(int index)
        {
            // Built once per index and then served from _cacheItems until ShowExplorerDetails
            // clears it, so repaints don't start new icon workers.
            ListViewItem lvi;
            if (!_cacheItems.TryGetValue(index, out lvi))
            {
                lvi = CreateListViewItem(index);
                _cacheItems[index] = lvi;
            }
            return lvi;
        }

        private void lvf_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            try
            {
                // A virtual list must get an item for every index it asks for, so on error an
                // empty item with one slot per column is returned and the error is shown.
                e.Item = GetListViewItem(e.ItemIndex);
            }
            catch (Exception ex)
            {
                e.Item = new ListViewItem(new string[lvf.Columns.Count]);
                MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
            }
        }

        private void lvf_CacheVirtualItems(object sender, CacheVirtualItemsEventArgs e)
        {
            try
            {
                // The lock keeps two cache fills from running at once.
                lock (_syncCreateCacheVirtualItems)
                {
                    // i < _fileDirInfo.Count also stops a range that reaches past the items that
                    // exist.
                    for (int i = e.StartIndex; i <= e.EndIndex && i < _fileDirInfo.Count; i++)
                        GetListViewItem(i);
                }
            }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void lvf_SearchForVirtualItem(object sender, SearchForVirtualItemEventArgs e)
        {
            try
            {
                // Type-ahead in the list uses the same wrap-around search as
                // SearchExplorerDetails.
                e.Index = FindItemIndex(e.Text, e.IsPrefixSearch, e.StartIndex);
            }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void lvf_RetrieveVirtualMap(object sender, ListViewFreshVirtualMapEventsArgs e)
        {
            // An empty map when no groups were built.
            e.IndexesMapGroupsMembers = _mapIndexesGroupsElements ?? new int[0][];
        }

        private void lvf_ColumnSort(object sender, ListViewFreshColumnSortEventArgs e)
        {
            try
            {
                // The new column and order stay for later folders; the selected paths are saved
                // first, because the rebuild clears the selection.
                _sortColumnIndex = e.ColumnIndex;
                _sortOrder = e.SortOrder;
                StringCollection selected = GetSelectedItemsPathes(null);
                ShowExplorerDetails();
                foreach (string path in selected)
                    SelectItem(path, false);
            }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void lvf_DrawItemBackground(object sender, DrawListViewItemEventArgs e)
        {
            // A selected row shows the highlight color only while the list has focus, otherwise a
            // light gray.
            if (e.Item.Selected)
                e.Graphics.FillRectangle(lvf.Focused ? SystemBrushes.Highlight : SystemBrushes.ControlLight, e.Bounds);
            else
                e.DrawBackground();
        }

        private void lvf_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // In Details view the subitems are drawn one by one.
            if (lvf.View != View.Details)
                e.DrawDefault = DRAW_DEFAULT;
        }

        private void lvf_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // The name with the shell's icon is drawn by the control, which holds the system image
            // list.
            if (e.ColumnIndex == COLUMN_NAME)
            {
                e.DrawDefault = true;
                return;
            }
            // Text is drawn on one line with an ellipsis and "&" shown as is (NoPrefix); the
            // alignment follows the column header.
            TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
            if (e.Header.TextAlign == HorizontalAlignment.Right)
                flags |= TextFormatFlags.Right;
            else if (e.Header.TextAlign == HorizontalAlignment.Center)
                flags |= TextFormatFlags.HorizontalCenter;
            // Selected text takes the highlight text color only while focused, matching the
            // background drawn above.
            Color color = e.Item.Selected && lvf.Focused ? SystemColors.HighlightText : e.Item.ForeColor;
            // 4 pixels of padding on each side; Math.Max keeps the width at 0 or above for very
            // narrow columns.
            Rectangle bounds = new Rectangle(e.Bounds.X + 4, e.Bounds.Y, Math.Max(e.Bounds.Width - 8, 0), e.Bounds.Height);
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, lvf.Font, bounds, color, flags);
        }

        private void lvf_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                // Uses the menu's rules: an edit is allowed exactly when Rename would show in the
                // context menu, and any error cancels it.
                CmsDetailsOpening(new CancelEventArgs(false));
                e.CancelEdit = !tsmiDetailsRename.Available;
            }
            catch (Exception ex) { e.CancelEdit = true; MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void lvf_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            try
            {
                // The list shows the items of _fileDirInfo again; it keeps no label of its own.
                e.CancelEdit = true;
                // e.Item is the index in the virtual list, which equals the index in _fileDirInfo.
                FileDirInfo fdi = _fileDirInfo[e.Item];
                if (string.IsNullOrEmpty(e.Label) || e.Label == fdi.Name)
                    return;
                // Example: renaming C:\a\x.txt to "y.txt" moves it to C:\a\y.txt; File.Move and
                // Directory.Move throw when the target exists, and the handlers below show it.
                string newPath = System.IO.Path.Combine(PathEx.GetParent(fdi.FullPath, false), e.Label);
                if (fdi.IsFile)
                    File.Move(fdi.FullPath, newPath);
                else
                    Directory.Move(fdi.FullPath, newPath);
                RefreshExplorerDetails();
                SelectItem(newPath, true);
                // For folders and shortcuts the tree nodes are renamed as well, with the old and
                // new path.
                if (!fdi.IsFile || fdi.IsLink)
                    RenameNodes(new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(fdi.FullPath, newPath) });
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void lvf_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // IO and access errors show only their message and put the path box back to the loaded
            // path; other errors also name the method.
            try
            {
                if (e.Button == MouseButtons.Left)
                    OpenFolderOrRunApps();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void lvf_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        OpenFolderOrRunApps();
                        break;
                    case Keys.Back:
                        UpPath();
                        break;
                    case Keys.F5:
                        RefreshExplorerDetails();
                        break;
                    case Keys.F2:
                        if (lvf.SelectedIndices.Count == 1)
                            lvf.Items[lvf.SelectedIndices[0]].BeginEdit();
                        break;
                    case Keys.Delete:
                        DeleteExplorerDetails();
                        break;
                    case Keys.A:
                        if (e.Control)
                        {
                            // Ctrl+A adds every index to the selection one by one.
                            for (int i = 0; i < _fileDirInfo.Count; i++)
                                lvf.SelectedIndices.Add(i);
                        }
                        break;
                    case Keys.C:
                        if (e.Control)
                            tsmiDetailsCopy_Click(sender, EventArgs.Empty);
                        break;
                    case Keys.X:
                        if (e.Control)
                            tsmiDetailsCut_Click(sender, EventArgs.Empty);
                        break;
                    case Keys.V:
                        if (e.Control)
                            tsmiDetailsPaste_Click(sender, EventArgs.Empty);
                        break;
                    default:
                        // Keys not listed return before Handled is set, so the list still
                        // processes them.
                        return;
                }
                e.Handled = true;
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        #endregion

        #region Drag and drop - Event Handlers

        /// <summary>
        /// The folder that a drop at the point of the list goes to: the folder item under it, else
        /// the list's folder; null where nothing can be dropped.
        /// </summary>
        private string GetListDropTarget(int x, int y, out bool recycleBin)
        {
            recycleBin = GetItemType(_currentPath) == ExplorerItemTypes.RecycleBin;
            // DragEventArgs gives screen coordinates, hence PointToClient.
            Point point = lvf.PointToClient(new Point(x, y));
            ListViewItem lvi = lvf.GetItemAt(point.X, point.Y);
            if (lvi != null && lvi.Index < _fileDirInfo.Count && !_fileDirInfo[lvi.Index].IsFile && !recycleBin)
                return _fileDirInfo[lvi.Index].FullPath;
            ExplorerItemTypes type = GetItemType(_currentPath);
            // A folder item under the pointer takes the drop unless the list shows the Recycle
            // Bin; otherwise the list's own folder takes it when it is a folder, drive or share
            // outside the recycle bins, or the Recycle Bin itself. A folder on disk inside a
            // recycle bin takes nothing.
            if (recycleBin || (!IsRecycleBinPath(_currentPath) && (type == ExplorerItemTypes.Directory || type == ExplorerItemTypes.Drive || type == ExplorerItemTypes.Share)))
                return _currentPath;
            return null;
        }

        /// <summary>
        /// The folder that a drop at the point of the tree goes to; null where nothing can be
        /// dropped.
        /// </summary>
        private string GetTreeDropTarget(int x, int y, out bool recycleBin)
        {
            // Nodes with a Tag and nodes inside a recycle bin refuse drops, except the Recycle Bin
            // node itself.
            Point point = tv.PointToClient(new Point(x, y));
            TreeNode node = tv.GetNodeAt(point);
            recycleBin = false;
            if (node == null)
                return null;
            ExplorerItemTypes type = GetItemType(node.Name);
            recycleBin = type == ExplorerItemTypes.RecycleBin;
            // Example: a drop on the "C:\a" node goes to C:\a; a drop on My Computer, a shell
            // root, gives null.
            if (recycleBin || (WindowsExplorerDetector.GetRecycleBinType(node.Name) == RecycleBinCatalogs.Default && node.Tag == null
                && (type == ExplorerItemTypes.Directory || type == ExplorerItemTypes.Drive || type == ExplorerItemTypes.Share)))
                return node.Name;
            return null;
        }

        private static void SetDropEffect(DragEventArgs e, string target)
        {
            // Move stands for "accepted": the keys of the drop choose copy, move or shortcut.
            e.Effect = target != null && e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Move : DragDropEffects.None;
        }

        private void lvf_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                // Nothing is dragged out of a recycle bin.
                if (e.Button != MouseButtons.Left || IsRecycleBinPath(_currentPath))
                    return;
                StringCollection sources = GetSelectedItemsPathes(null);
                // Drives, computers and shares are never dragged.
                if (sources.Count > 0 && !lvf.SelectedIndices.Cast<int>().Any(i => _fileDirInfo[i].IsDrive || _fileDirInfo[i].IsNetworkComputer || _fileDirInfo[i].IsShare))
                {
                    // The data offers copy and move as its preferred effect, while the drag allows
                    // Copy, Move and Link.
                    DataObject dao = _managerElements.CreateDataObject(sources, DragDropEffects.Copy | DragDropEffects.Move);
                    lvf.DoDragDrop(dao, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link);
                }
            }
            catch (UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void lvf_DragEnter(object sender, DragEventArgs e)
        {
            // Entering uses the same check as moving over the list.
            lvf_DragOver(sender, e);
        }

        private void lvf_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                bool recycleBin;
                SetDropEffect(e, GetListDropTarget(e.X, e.Y, out recycleBin));
            }
            catch (Exception ex) { e.Effect = DragDropEffects.None; MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void lvf_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                bool recycleBin;
                string target = GetListDropTarget(e.X, e.Y, out recycleBin);
                if (target == null)
                    return;
                // The operation follows the keys held at the drop; afterwards the list reloads and
                // the detector runs, whether or not anything was transferred.
                if (recycleBin)
                    _managerElements.DragDropRecycleBin(e);
                else
                    _managerElements.DragDrop(target, e);
                // The list reloads even when the drop went into a folder item rather than the
                // list's own folder.
                RefreshExplorerDetails();
                _detector.MessageProcessingAsync();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void lvf_DragLeave(object sender, EventArgs e)
        {
        }

        private void lvf_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // _dragUseDefaultCursors decides whether the system's drag cursors are shown.
            e.UseDefaultCursors = _dragUseDefaultCursors;
        }

        private void lvf_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Escape cancels the drag.
            if (e.EscapePressed)
                e.Action = DragAction.Cancel;
        }

        private void tv_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                bool recycleBin;
                SetDropEffect(e, GetTreeDropTarget(e.X, e.Y, out recycleBin));
            }
            catch (Exception ex) { e.Effect = DragDropEffects.None; MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tv_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                bool recycleBin;
                string target = GetTreeDropTarget(e.X, e.Y, out recycleBin);
                if (target == null)
                    return;
                if (recycleBin)
                    _managerElements.DragDropRecycleBin(e);
                else
                    _managerElements.DragDrop(target, e);
                // The target node is reloaded so the tree shows what arrived there.
                RefreshNode(TreeViewEx.FindNode(tv, ConvertPathToNodeKeys(target), true));
                RefreshExplorerDetails();
                _detector.MessageProcessingAsync();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tv_DragLeave(object sender, EventArgs e)
        {
        }

        private void tv_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = _dragUseDefaultCursors;
        }

        private void tv_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (e.EscapePressed)
                e.Action = DragAction.Cancel;
        }

        #endregion
    }
}
