/*
 * Keeps the navigation tree, the details list and their icons in step with the file system, and
 * handles the tree's context menu, refresh, font changes, load and dispose. AddNodes, RemoveNodes
 * and RenameNodes each hold their own lock while they change tree nodes for batches of paths, and
 * AddOrRemoveDrive does the same for drive insert and removal events. The background-worker pairs
 * split each job in two: DoWork computes results off the UI thread and packs them into an object
 * array, and RunWorkerCompleted unpacks that array by position and applies it to the controls.
 * Each completion handler then unhooks both handlers and disposes its worker, so every worker runs
 * once. List icons for files share a per-extension cache of image indexes, where -1 means still
 * pending, and a per-extension ManualResetEvent that makes later workers for that extension wait
 * for the first result. Clearing these fields in the Disposed handler also tells running tree
 * workers to stop.
 */
namespace GarteRen.WF.Controls
{
    using GarteRen.WF.Controls.IO;
    using GarteRen.WF.Controls.Runtime.InteropServices;
    using GarteRen.WF.Controls.Windows.Forms;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using GarteRen.WF.Windows.Forms;
    using GarteRen.WF.Runtime.InteropServices;
    using GarteRen.WF.IO;

    public partial class WindowsExplorer : UserControlBase, GarteRen.WF.Controls.IWindowsExplorer, GarteRen.WF.Controls.IWindowsExplorerLanguage, GarteRen.WF.Controls.IWindowsExplorerMenuImage, GarteRen.WF.Controls.IWindowsExplorerVisible
    {
        /// <summary>
        /// Gathers tree nodes to add for a batch of paths, then adds them once per parent node. A
        /// path is taken only when its own node is missing and its parent node already exists. It
        /// must also resolve to a directory, or be a link whose target is a directory; plain files
        /// never get a node. For example, "C:\a\x" and "C:\a\y" under an existing "C:\a" node
        /// become one call to the list overload with two entries.
        /// </summary>
        internal void AddNodes(string[] pathes, bool recycleBin)
        {
            // Concurrent batches run one at a time here. Without the lock, two batches for the
            // same path could both find the node missing and both add it.
            lock (this._syncAddNodesInternal)
            {
                Dictionary<FileDirInfo, TreeNode> dictionary = new Dictionary<FileDirInfo, TreeNode>();
                for (int i = 0; i < pathes.Length; i++)
                {
                    string[] keys = this.ConvertPathToNodeKeys(pathes[i], recycleBin);
                    // A path that already has a node is skipped, so a repeated change notification
                    // adds nothing.
                    if (TreeViewEx.FindNode(this.tv, keys, true) == null)
                    {
                        // Dropping the last key gives the parent's key path. When that parent node
                        // isn't in the tree, the path is ignored.
                        keys = keys.Take<string>(keys.Length - 1).ToArray<string>();
                        TreeNode parent = TreeViewEx.FindNode(this.tv, keys, true);
                        if (parent != null)
                        {
                            FileDirInfo info;
                            // Entries are de-duplicated by FullPath, so a path given twice in the
                            // array is added only once.
                            if (DirectoryInfoEx.TryGetFileDirInfoFast(pathes[i], out info) && !dictionary.Any<KeyValuePair<FileDirInfo, TreeNode>>(item => item.Key.FullPath == info.FullPath))
                            {
                                if (info.IsLink)
                                {
                                    // A link is kept only when its target resolves to a directory
                                    // path. Any other link, and every file, is left out.
                                    if (!string.IsNullOrEmpty(FileSystemInfoEx.GetLinkTargetPathToDirectory(info.FullPath)))
                                    {
                                        dictionary.Add(info, parent);
                                    }
                                }
                                else if (!info.IsFile)
                                {
                                    dictionary.Add(info, parent);
                                }
                            }
                        }
                    }
                }
                if (dictionary.Count > 0)
                {
                    // Grouping by parent node lets each parent receive all of its new children in
                    // a single call.
                    foreach (IGrouping<TreeNode, KeyValuePair<FileDirInfo, TreeNode>> grouping in from item in dictionary
                        group item by item.Value)
                    {
                        // Every pair in a group has the same parent, so the first pair's Value is
                        // the group's parent.
                        this.AddNodes(grouping.First<KeyValuePair<FileDirInfo, TreeNode>>().Value, grouping.Select<KeyValuePair<FileDirInfo, TreeNode>, FileDirInfo>(item => item.Key).ToList<FileDirInfo>());
                    }
                    dictionary.Clear();
                }
            }
        }

        /// <summary>
        /// Looks for the drive's node under the computer node. On insertion, a node is added only
        /// if none exists yet. On removal, the node is removed if present, and the view leaves the
        /// drive when Path starts with driveName, ignoring case. For example, driveName "E:\" with
        /// Path "e:\docs" switches Path to "C:\".
        /// </summary>
        internal void AddOrRemoveDrive(string driveName, DeviceEventType eventType)
        {
            TreeNode node = TreeViewEx.FindNode(this.tv, new string[] { this._shellMyComputer.Path, driveName }, true);
            switch (eventType)
            {
                case DeviceEventType.Inserted:
                    if (node == null)
                    {
                        // The drive node is added under the computer node, which is looked up
                        // fresh here.
                        node = TreeViewEx.FindNode(this.tv, new string[] { this._shellMyComputer.Path }, true);
                        this.AddNodes(node, driveName);
                    }
                    break;

                case DeviceEventType.Removed:
                    if (node != null)
                    {
                        node.Parent.Nodes.RemoveAt(node.Index);
                    }
                    // This check runs even when no node was found, so the view still leaves a
                    // removed drive that had no tree node.
                    if (this.Path.ToLower().StartsWith(driveName.ToLower()))
                    {
                        this.Path = @"C:\";
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies the subfolder check: a node whose folder has no subdirectories loses all its
        /// child nodes, so the tree no longer shows it as expandable. The node list and the flag
        /// list are parallel, so flag i belongs to node i.
        /// </summary>
        private void bwChekSubfoldersTreeView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Reading e.Result when e.Error is set would throw, so failed or disposed runs are
                // dropped without touching the tree.
                if (!this.IsDisposed && (e.Error == null))
                {
                    object[] result = (object[])e.Result;
                    List<TreeNode> list = (List<TreeNode>)result[0];
                    if (list.Count > 0)
                    {
                        List<bool> hasDirectories = (List<bool>)result[1];
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (!hasDirectories[i])
                            {
                                list[i].Nodes.Clear();
                            }
                        }
                        hasDirectories.Clear();
                        hasDirectories = null;
                    }
                    list.Clear();
                    list = null;
                    result = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // This block runs whether or not applying the results threw. It unhooks both
                // handlers and disposes the worker, so each worker object is used for one run
                // only.
                BackgroundWorker worker = (BackgroundWorker)sender;
                worker.DoWork -= new DoWorkEventHandler(this.bwCheckSubfoldersTreeView_DoWork);
                worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.bwChekSubfoldersTreeView_RunWorkerCompleted);
                worker.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Runs on a worker thread. For each node it asks whether the folder named by the node's
        /// Name has any subdirectory, and collects one flag per node in order.
        /// </summary>
        private void bwCheckSubfoldersTreeView_DoWork(object sender, DoWorkEventArgs e)
        {
            int tickCount = Environment.TickCount;
            // Environment.TickCount wraps around after about 24.9 days, so it can be lower than
            // the stored start tick. In that case _startTick is pulled down to the current value.
            if (this._startTick > tickCount)
            {
                this._startTick = tickCount;
            }
            List<TreeNode> list = (List<TreeNode>)((object[])e.Argument)[0];
            List<bool> hasDirectories = new List<bool>();
            bool hasDirectory = false;
            for (int i = 0; i < list.Count; i++)
            {
                // The Disposed handler nulls _treeViewIconManager, so a worker still running after
                // the control is disposed stops at its next node.
                if (this._treeViewIconManager == null)
                {
                    break;
                }
                hasDirectory = false;
                try
                {
                    // Any failure, such as a folder that can't be read, counts as "no
                    // subdirectories". The completion handler will then clear that node's
                    // children.
                    hasDirectory = DirectoryInfoEx.HasDirectory(list[i].Name);
                }
                catch
                {
                }
                hasDirectories.Add(hasDirectory);
            }
            // The completion handler reads this array by position: index 0 holds the nodes and
            // index 1 holds the flags.
            e.Result = new object[] { list, hasDirectories };
            list = null;
            hasDirectories = null;
        }

        /// <summary>
        /// Works out the icon index for one list item. The argument array holds the FileDirInfo at
        /// index 0 and the ListViewItem at index 1. A file whose lowercased extension has a cached
        /// index other than -1 reuses that index with no icon lookup, for example ".txt" cached as
        /// 5 gives 5. An extension cached as -1 is still pending, so this worker waits on that
        /// extension's event and then reads the cache again. An extension not in the cache, and
        /// every directory, always gets its own lookup.
        /// </summary>
        private void bwLoadIconListView_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arguments = (object[])e.Argument;
            FileDirInfo info = (FileDirInfo)arguments[0];
            int result = -1;
            string key = "";
            if (info.IsFile)
            {
                key = info.Extension.ToLower();
                if (this._fileExtensionsDynamicAsync.TryGetValue(key, out result))
                {
                    ManualResetEvent resetEvent = null;
                    // -1 means another worker is still resolving this extension. Blocking on its
                    // event until that worker's completion handler sets it avoids resolving the
                    // same extension many times.
                    if (result == -1)
                    {
                        this._manualResetEvents.TryGetValue(key, out resetEvent);
                        resetEvent.WaitOne();
                        this._fileExtensionsDynamicAsync.TryGetValue(key, out result);
                    }
                    // When the cache is still -1 after the wait, the earlier worker got no index.
                    // Resetting the event makes later workers wait again, this time for the result
                    // of the lookup this worker is about to do.
                    if (result == -1)
                    {
                        resetEvent.Reset();
                    }
                    resetEvent = null;
                }
                else
                {
                    result = -1;
                }
            }
            if ((result == -1) && !this.IsDisposed)
            {
                try
                {
                    // Extensions listed in _mainThreadExtensions are resolved through Invoke on
                    // the UI thread, which blocks this worker until the lookup ends. All other
                    // items are resolved on the worker thread.
                    if (info.IsFile && this._mainThreadExtensions.Contains(key))
                    {
                        base.Invoke(new Action(() =>
                        {
                            result = this._listViewIconManager.GetIconIndex(info.FullPath, info.IsFile);
                        }));
                    }
                    else
                    {
                        result = this._listViewIconManager.GetIconIndex(info.FullPath, info.IsFile);
                    }
                }
                catch (Exception)
                {
                    // A failed lookup yields -1, and the completion handler then leaves the item's
                    // icon as it is.
                    result = -1;
                }
            }
            // The completion handler reads this array by position: info, then the ListViewItem
            // passed in, then the icon index.
            e.Result = new object[] { info, arguments[1], result };
            info = null;
            arguments = null;
        }

        /// <summary>
        /// Sets the item's image index when the index is valid. For a tracked extension whose cache
        /// entry is still -1, the first valid result is stored, and later results do not overwrite
        /// it. Waiters for that extension are released after any result from a tracked file, even
        /// -1, so workers blocked in DoWork are not left waiting.
        /// </summary>
        private void bwLoadIconListView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (!this.IsDisposed)
                {
                    bool releaseWaiters = false;
                    object[] result = (object[])e.Result;
                    FileDirInfo item = (FileDirInfo)result[0];
                    string key = item.Extension.ToLower();
                    try
                    {
                        if (e.Error == null)
                        {
                            int iconIndex = (int)result[2];
                            if (iconIndex > -1)
                            {
                                ListViewItem lvi = (ListViewItem)result[1];
                                // The index is assigned only when it differs, which avoids a
                                // needless change to the item.
                                if (lvi.ImageIndex != iconIndex)
                                {
                                    lvi.ImageIndex = iconIndex;
                                }
                                if (item.IsFile && this._fileExtensionsDynamicAsync.ContainsKey(key))
                                {
                                    if (this._fileExtensionsDynamicAsync[key] == -1)
                                    {
                                        this._fileExtensionsDynamicAsync[key] = iconIndex;
                                    }
                                    releaseWaiters = true;
                                }
                                // The rectangle is empty when the item is not on screen. Only a
                                // visible icon area is invalidated, so the list redraws just that
                                // part.
                                Rectangle itemRectangleOrEmpty = this.lvf.GetItemRectangleOrEmpty(lvi.Index, ItemBoundsPortion.Icon);
                                if ((itemRectangleOrEmpty.Width > 0) && (itemRectangleOrEmpty.Height > 0))
                                {
                                    this.lvf.Invalidate(itemRectangleOrEmpty);
                                }
                            }
                            else if (item.IsFile && this._fileExtensionsDynamicAsync.ContainsKey(key))
                            {
                                releaseWaiters = true;
                            }
                        }
                        item = null;
                        result = null;
                    }
                    finally
                    {
                        // The event is set in this inner finally so that waiting workers are woken
                        // even if updating the item threw.
                        if (releaseWaiters)
                        {
                            ManualResetEvent resetEvent;
                            this._manualResetEvents.TryGetValue(key, out resetEvent);
                            resetEvent.Set();
                            resetEvent = null;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                BackgroundWorker worker = (BackgroundWorker)sender;
                worker.DoWork -= new DoWorkEventHandler(this.bwLoadIconListView_DoWork);
                worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.bwLoadIconListView_RunWorkerCompleted);
                worker.Dispose();
            }
        }

        /// <summary>
        /// Runs on a worker thread and works out one icon index per tree node, in order. Nodes
        /// whose recycle-bin type is Default or RecycleBinCurrentUser get a fresh index from the
        /// tree icon manager, looked up by the node's Name. Every other recycle-bin catalog keeps
        /// its current ImageIndex.
        /// </summary>
        private void bwLoadIconTreeView_DoWork(object sender, DoWorkEventArgs e)
        {
            int tickCount = Environment.TickCount;
            if (this._startTick > tickCount)
            {
                this._startTick = tickCount;
            }
            List<TreeNode> list = (List<TreeNode>)((object[])e.Argument)[0];
            List<int> iconIndexes = new List<int>();
            for (int i = 0; i < list.Count; i++)
            {
                // The Disposed handler nulls _treeViewIconManager, so the loop stops once the
                // control is gone.
                if (this._treeViewIconManager == null)
                {
                    break;
                }
                RecycleBinCatalogs recycleBinType = WindowsExplorerDetector.GetRecycleBinType(list[i].Name);
                if ((recycleBinType == RecycleBinCatalogs.Default) || (recycleBinType == RecycleBinCatalogs.RecycleBinCurrentUser))
                {
                    iconIndexes.Add(this._treeViewIconManager.GetIconIndex(list[i].Name, false));
                }
                else
                {
                    iconIndexes.Add(list[i].ImageIndex);
                }
            }
            e.Result = new object[] { list, iconIndexes };
            list = null;
            iconIndexes = null;
        }

        /// <summary>
        /// Applies the tree icon indexes, which are parallel to the node list. Indexes of -1 are
        /// skipped. Both ImageIndex and SelectedImageIndex are set, so the icon stays the same when
        /// the node is selected.
        /// </summary>
        private void bwLoadIconTreeView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (!this.IsDisposed && (e.Error == null))
                {
                    object[] result = (object[])e.Result;
                    List<TreeNode> list = (List<TreeNode>)result[0];
                    if (list.Count > 0)
                    {
                        List<int> iconIndexes = (List<int>)result[1];
                        for (int i = 0; i < list.Count; i++)
                        {
                            int iconIndex = iconIndexes[i];
                            if (iconIndex > -1)
                            {
                                TreeNode node = list[i];
                                if (node.ImageIndex != iconIndex)
                                {
                                    node.ImageIndex = iconIndex;
                                    node.SelectedImageIndex = iconIndex;
                                }
                            }
                        }
                        iconIndexes.Clear();
                        iconIndexes = null;
                    }
                    list.Clear();
                    list = null;
                    result = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // As with the other workers, both handlers are unhooked and the worker is disposed
                // whether or not applying the icons threw.
                BackgroundWorker worker = (BackgroundWorker)sender;
                worker.DoWork -= new DoWorkEventHandler(this.bwLoadIconTreeView_DoWork);
                worker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(this.bwLoadIconTreeView_RunWorkerCompleted);
                worker.Dispose();
                GC.Collect();
            }
        }

        /// <summary>
        /// Fills the ComboBox passed as the worker's argument with the recent paths.
        /// </summary>
        private void bwRecent_DoWork(object sender, DoWorkEventArgs e)
        {
            this.LoadRecentPathes((ComboBox)e.Argument);
        }

        /// <summary>
        /// This handler and the menu-item handlers below all report errors the same way. IO and
        /// access errors are shown on their own, and any other exception is shown together with the
        /// current method.
        /// </summary>
        private void cmsNavigation_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                this.CmsNavigationOpening(e);
            }
            catch (IOException exception)
            {
                MessageService.ShowError(this, exception);
            }
            catch (UnauthorizedAccessException exception2)
            {
                MessageService.ShowError(this, exception2);
            }
            catch (Exception exception3)
            {
                MessageService.ShowError(this, exception3, MethodBase.GetCurrentMethod());
            }
        }

        private void tsmiNavigationCollapse_Click(object sender, EventArgs e)
        {
            try
            {
                // Collapses the node that is selected when the menu item is clicked.
                this.tv.SelectedNode.Collapse();
            }
            catch (IOException exception)
            {
                MessageService.ShowError(this, exception);
            }
            catch (UnauthorizedAccessException exception2)
            {
                MessageService.ShowError(this, exception2);
            }
            catch (Exception exception3)
            {
                MessageService.ShowError(this, exception3, MethodBase.GetCurrentMethod());
            }
        }

        private void tsmiNavigationDelete_Click(object sender, EventArgs e)
        {
            try
            {
                this.DeleteNavigatorDetails();
            }
            catch (IOException exception)
            {
                MessageService.ShowError(this, exception);
            }
            catch (UnauthorizedAccessException exception2)
            {
                MessageService.ShowError(this, exception2);
            }
            catch (Exception exception3)
            {
                MessageService.ShowError(this, exception3, MethodBase.GetCurrentMethod());
            }
        }

        private void tsmiNavigationEmptyRecycleBin_Click(object sender, EventArgs e)
        {
            try
            {
                // Empties the recycle bin through the shared method. Errors are shown by the catch
                // blocks below.
                this.EmptyRecycleBin();
            }
            catch (IOException exception)
            {
                MessageService.ShowError(this, exception);
            }
            catch (UnauthorizedAccessException exception2)
            {
                MessageService.ShowError(this, exception2);
            }
            catch (Exception exception3)
            {
                MessageService.ShowError(this, exception3, MethodBase.GetCurrentMethod());
            }
        }

        private void tsmiNavigationExpand_Click(object sender, EventArgs e)
        {
            try
            {
                this.tv.SelectedNode.Expand();
            }
            catch (IOException exception)
            {
                MessageService.ShowError(this, exception);
            }
            catch (UnauthorizedAccessException exception2)
            {
                MessageService.ShowError(this, exception2);
            }
            catch (Exception exception3)
            {
                MessageService.ShowError(this, exception3, MethodBase.GetCurrentMethod());
            }
        }

        private void tsmiNavigationNewFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // The false argument is passed through unchanged to CreateNewFolder.
                this.CreateNewFolder(false);
            }
            catch (IOException exception)
            {
                MessageService.ShowError(this, exception);
            }
            catch (UnauthorizedAccessException exception2)
            {
                MessageService.ShowError(this, exception2);
            }
            catch (Exception exception3)
            {
                MessageService.ShowError(this, exception3, MethodBase.GetCurrentMethod());
            }
        }

        private void tsmiNavigationPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // Paste does something only when the selected node is a recycle bin. It then
                // starts an asynchronous paste from the clipboard with a null target, and asks the
                // detector to process its messages asynchronously.
                if ((this.tv.SelectedNode != null) && (this.GetItemType(this.tv.SelectedNode.Name) == ExplorerItemTypes.RecycleBin))
                {
                    this._managerElements.PasteFromClipboardAsync(null, true);
                    this._detector.MessageProcessingAsync();
                }
            }
            catch (IOException exception)
            {
                MessageService.ShowError(this, exception);
            }
            catch (UnauthorizedAccessException exception2)
            {
                MessageService.ShowError(this, exception2);
            }
            catch (Exception exception3)
            {
                MessageService.ShowError(this, exception3, MethodBase.GetCurrentMethod());
            }
        }

        private void tsmiNavigationRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                this.RefreshNode(this.tv.SelectedNode);
            }
            catch (IOException exception)
            {
                MessageService.ShowError(this, exception);
            }
            catch (UnauthorizedAccessException exception2)
            {
                MessageService.ShowError(this, exception2);
            }
            catch (Exception exception3)
            {
                MessageService.ShowError(this, exception3, MethodBase.GetCurrentMethod());
            }
        }

        private void tsmiNavigationRestore_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tv.SelectedNode != null)
                {
                    // Wraps the selected node, together with the current mouse buttons, in an
                    // ItemDragEventArgs, so that the restore can reuse RecycleBinRestore, which
                    // takes drag data.
                    ItemDragEventArgs itemData = new ItemDragEventArgs(System.Windows.Forms.Control.MouseButtons, this.tv.SelectedNode);
                    this.RecycleBinRestore(itemData);
                }
            }
            catch (IOException exception)
            {
                MessageService.ShowError(this, exception);
            }
            catch (UnauthorizedAccessException exception2)
            {
                MessageService.ShowError(this, exception2);
            }
            catch (Exception exception3)
            {
                MessageService.ShowError(this, exception3, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Reloads the details list for the current Path and keeps the user's view. If Path is
        /// neither a shell item nor an existing file or folder, it switches to a fallback path
        /// instead. Otherwise it saves the selected paths and the vertical scroll position,
        /// reloads, scrolls back, and reselects each saved path that still exists.
        /// </summary>
        internal void RefreshExplorerDetails()
        {
            try
            {
                string path;
                ShellItem sIRef;
                this.GetPathOrShell(this.Path, out path, out sIRef);
                if ((sIRef == null) && !FileSystemInfoEx.FileDirExists(path, true))
                {
                    this.Path = this.GetFallbackPath(path);
                }
                else
                {
                    StringCollection saveSelectedPathes = this.GetSelectedItemsPathes(null);
                    int verticalScrollPosition = this.lvf.VScrollBarPosition;
                    // Pushing to the undo history is turned off during the reload so the refresh
                    // is not recorded as an undo step. The finally block turns it back on on every
                    // path, including the fallback branch and any exception.
                    this._undoManager.CanPushUndo = false;
                    this.LoadExplorerDetails(path, sIRef);
                    this.lvf.ScrollTo(0, verticalScrollPosition);
                    for (int i = 0; i < saveSelectedPathes.Count; i++)
                    {
                        // Matching ignores case. SingleOrDefault throws if two loaded items share
                        // a path that differs only in case.
                        FileDirInfo infoSelected = this._fileDirInfo.SingleOrDefault<FileDirInfo>(item => item.FullPath.ToLower() == saveSelectedPathes[i].ToLower());
                        if (infoSelected != null)
                        {
                            this.SelectItem(infoSelected.FullPath, false);
                        }
                    }
                }
            }
            finally
            {
                this._undoManager.CanPushUndo = true;
            }
        }

        internal void RefreshExplorerDetailsRecycleBin()
        {
            // The refresh happens only when Path is a recycle bin itself, or lies inside a
            // recycle-bin catalog other than Default.
            ExplorerItemTypes itemType = this.GetItemType(this.Path);
            RecycleBinCatalogs recycleBinType = WindowsExplorerDetector.GetRecycleBinType(this.Path);
            if ((itemType == ExplorerItemTypes.RecycleBin) || (recycleBinType != RecycleBinCatalogs.Default))
            {
                this.RefreshExplorerDetails();
            }
        }

        /// <summary>
        /// Removes the tree nodes for a batch of deleted paths. Each ShellItem tag is disposed on
        /// the calling thread first. The nodes are then detached in a single synchronous Invoke on
        /// the UI thread.
        /// </summary>
        internal void RemoveNodes(string[] pathes, bool recycleBin)
        {
            lock (this._syncRemoveNodesInternal)
            {
                List<TreeNode> nodesToRemove = new List<TreeNode>();
                for (int i = 0; i < pathes.Length; i++)
                {
                    string[] keys = this.ConvertPathToNodeKeys(pathes[i], recycleBin);
                    // A ".lnk" path, matched ignoring case, is found under its parent node by
                    // display text rather than by key.
                    bool isLink = pathes[i].ToLower().EndsWith(".lnk");
                    TreeNode parent = null;
                    if (isLink)
                    {
                        parent = TreeViewEx.FindNode(this.tv, keys.Take<string>(keys.Length - 1).ToArray<string>(), true);
                    }
                    else
                    {
                        parent = TreeViewEx.FindNode(this.tv, keys, true);
                    }
                    if (parent != null)
                    {
                        if (isLink)
                        {
                            // If the last key were "C:\a\b.lnk", the text searched for among the
                            // parent's children would be "b.lnk". A link with no matching child is
                            // skipped.
                            string text = System.IO.Path.GetFileName(keys[keys.Length - 1]);
                            parent = TreeNodeCollectionEx.FindText(parent.Nodes, text, true);
                            if (parent == null)
                            {
                                continue;
                            }
                        }
                        ShellItem tag = parent.Tag as ShellItem;
                        if (tag != null)
                        {
                            tag.Dispose();
                            tag = null;
                        }
                        nodesToRemove.Add(parent);
                    }
                }
                if (nodesToRemove.Count > 0)
                {
                    base.Invoke(new Action(() =>
                    {
                        for (int i = 0; i < nodesToRemove.Count; i++)
                        {
                            // A node with no parent is already detached and is skipped.
                            TreeNode parent = nodesToRemove[i].Parent;
                            if (parent != null)
                            {
                                parent.Nodes.RemoveAt(nodesToRemove[i].Index);
                            }
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Applies renames, where each Key is the old path and each Value is the new one. A normal
        /// node gets the new path as its Name and the file name as its Text. A ".lnk" node changes
        /// only its Text, because links are found by text under their parent.
        /// </summary>
        internal void RenameNodes(KeyValuePair<string, string>[] pathes)
        {
            lock (this._syncRenameNodesInternal)
            {
                for (int i = 0; i < pathes.Length; i++)
                {
                    string[] keys = this.ConvertPathToNodeKeys(pathes[i].Key, false);
                    bool isLink = pathes[i].Key.ToLower().EndsWith(".lnk");
                    TreeNode node = null;
                    if (isLink)
                    {
                        node = TreeViewEx.FindNode(this.tv, keys.Take<string>(keys.Length - 1).ToArray<string>(), true);
                    }
                    else
                    {
                        node = TreeViewEx.FindNode(this.tv, keys, true);
                    }
                    if (node != null)
                    {
                        if (isLink)
                        {
                            string text = System.IO.Path.GetFileName(keys[keys.Length - 1]);
                            node = TreeNodeCollectionEx.FindText(node.Nodes, text, true);
                            if (node == null)
                            {
                                continue;
                            }
                        }
                        // Invoke is synchronous, so the lambda runs before the loop moves on. The
                        // captured loop index i therefore still refers to this pair.
                        base.Invoke(new Action(() =>
                        {
                            if (!isLink)
                            {
                                node.Name = pathes[i].Value;
                            }
                            node.Text = System.IO.Path.GetFileName(pathes[i].Value);
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Releases the control's resources when it is disposed: the per-extension events, the
        /// detector, both icon managers, the shell folders and the undo manager, and it clears the
        /// item collections. Nulling _treeViewIconManager also makes running tree-icon workers
        /// stop.
        /// </summary>
        private void WindowsExplorer_Disposed(object sender, EventArgs e)
        {
            // The virtual list is emptied first, before the collections below are cleared and
            // nulled.
            this.lvf.VirtualListSize = 0;
            if (this._manualResetEvents != null)
            {
                foreach (KeyValuePair<string, ManualResetEvent> pair in this._manualResetEvents)
                {
                    pair.Value.Dispose();
                }
                this._manualResetEvents.Clear();
                this._manualResetEvents = null;
            }
            if (this._detector != null)
            {
                this._detector.Dispose();
                this._detector = null;
            }
            if (this._fileExtensionsDynamicAsync != null)
            {
                this._fileExtensionsDynamicAsync.Clear();
                this._fileExtensionsDynamicAsync = null;
            }
            if (this._listViewIconManager != null)
            {
                this._listViewIconManager.Dispose();
                this._listViewIconManager = null;
            }
            if (this._treeViewIconManager != null)
            {
                this._treeViewIconManager.Dispose();
                this._treeViewIconManager = null;
            }
            if (this._fileDirInfo != null)
            {
                this._fileDirInfo.Clear();
                this._fileDirInfo = null;
            }
            if (this._cacheItems != null)
            {
                this._cacheItems.Clear();
                this._cacheItems = null;
            }
            if (this._recentTargets != null)
            {
                this._recentTargets.Clear();
                this._recentTargets = null;
            }
            if (this._undoManager != null)
            {
                this._undoManager.Dispose();
            }
            if (this._shellMyComputer != null)
            {
                this._shellMyComputer.Dispose();
                this._shellMyComputer = null;
            }
            if (this._shellNetworkFolder != null)
            {
                this._shellNetworkFolder.Dispose();
                this._shellNetworkFolder = null;
            }
            if (this._shellRecycleBinFolder != null)
            {
                this._shellRecycleBinFolder.Dispose();
                this._shellRecycleBinFolder = null;
            }
            this._mapIndexesGroupsElements = null;
            this._managerElements = null;
        }

        /// <summary>
        /// Gives each child toolstrip, the list, its header and the tree a new Font built from all
        /// of the control's font properties, so no child shares a single Font instance with
        /// another.
        /// </summary>
        private void WindowsExplorer_FontChanged(object sender, EventArgs e)
        {
            try
            {
                this.tsPathPanel.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
                this.tscboPath.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
                this.tsNavigationPanel.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
                this.tsExplorerPanel.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
                this.lvf.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
                this.lvf.Header.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
                this.tv.Font = new Font(this.Font.FontFamily, this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
            }
            catch (Exception exception)
            {
                MessageService.ShowError(this, exception, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Reading lvf.Handle creates the list view's window if needed, so the icon manager's image
        /// list can be attached to it. After styling the tree, the node for "C:\" under the
        /// computer node is selected if it exists, and then the recent paths are loaded.
        /// </summary>
        private void WindowsExplorer_Load(object sender, EventArgs e)
        {
            try
            {
                this._listViewIconManager.SetImageList<ListView>(this.lvf.Handle, false);
                TreeViewEx.SetDoubleBuffered(this.tv, true);
                TreeViewEx.ChangeExplorerStyle(this.tv, true);
                TreeNode node = TreeViewEx.FindNode(this.tv, new string[] { this._shellMyComputer.Path, @"C:\" }, true);
                if (node != null)
                {
                    this.tv.SelectedNode = node;
                }
                this.LoadRecentPathes();
            }
            catch (Exception exception)
            {
                MessageService.ShowError(this, exception, MethodBase.GetCurrentMethod());
            }
        }
    }
}
