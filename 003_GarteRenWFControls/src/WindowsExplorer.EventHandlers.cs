/*
 * Handles the WindowsExplorer control's UI events: the tree and list context menus, the path and
 * search toolbar, tree navigation, label editing and dragging out of the tree. Nearly every
 * handler passes its work to a helper in a try block. IOException and UnauthorizedAccessException
 * are shown to the user through MessageService.ShowError, and any other exception is shown
 * together with the current method. Handlers that change the location also call RevertPath after a
 * path error. The handlers share the current Path, the tree tv, the list lvf with its parallel
 * _fileDirInfo and _cacheItems lists, the clipboard and file operations in _managerElements, the
 * change watcher _detector and the back/forward history in _undoManager.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GarteRen.WF.Controls.IO;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.Controls.Runtime.InteropServices;
using GarteRen.WF.Controls.Runtime.InteropServices.ComTypes;
using GarteRen.WF.Windows.Forms;
using GarteRen.WF.Runtime.InteropServices;
using GarteRen.WF.IO;

namespace GarteRen.WF.Controls
{
    public partial class WindowsExplorer : UserControlBase, IWindowsExplorer, IWindowsExplorerLanguage, IWindowsExplorerVisible, IWindowsExplorerMenuImage
    {
        #region Context Menu Navigation - Event Handlers
        /// <summary>
        /// Starts in-place editing of the selected tree node. tv_BeforeLabelEdit may still cancel
        /// it, and tv_AfterLabelEdit applies the new name. If no node is selected, the
        /// NullReferenceException falls to the last catch.
        /// </summary>
        private void tsmiNavigationRename_Click(object sender, EventArgs e)
        {
            try
            {
                // _edit begins if a valid directory shown on the TreeView is selected
                tv.SelectedNode.BeginEdit();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiNavigationProperties_Click(object sender, EventArgs e)
        {
            try
            {
                // A node's Name holds its path: tv_NodeMouseClick compares it with Path and
                // tv_KeyDown assigns it to Path.
                string target = tv.SelectedNode.Name;

                ShowDialogProperties(target);
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        } 
        #endregion


        #region Context Menu Details - Event Handlers
        private void cmsDetails_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // The event args are passed on so that CmsDetailsOpening can set Cancel and keep
                // the menu from opening.
                CmsDetailsOpening(e);
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the selected folder or runs the selected program. A failure here can leave
                // the location half changed, so the I/O catches also call RevertPath.
                OpenFolderOrRunApps();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the current folder's listing. As with opening, an I/O or access error is
                // followed by RevertPath.
                RefreshExplorerDetails();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsEmptyRecycleBin_Click(object sender, EventArgs e)
        {
            try
            {
                EmptyRecycleBin();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // Restores items from the recycle bin; null is passed as the argument as it
                // stands.
                RecycleBinRestore(null);
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // The paste target is the current folder by default.
                string targetPath = Path;
                // The recycle-bin check is made on the current folder, before targetPath may be
                // replaced by a subfolder.
                bool isRecycleBin = GetItemType(targetPath) == ExplorerItemTypes.RecycleBin;
                // With exactly one selected item that is a directory, the paste goes into it. For
                // example, if Path is C:\Work and the selected item is the folder C:\Work\Docs,
                // the files land in C:\Work\Docs. A selected file, or several selected items,
                // leaves the target at C:\Work.
                if (lvf.SelectedIndices.Count == 1)
                {
                    // _fileDirInfo is indexed in step with the list's items, so a selected index
                    // picks that item's path.
                    if (!this._fileDirInfo[lvf.SelectedIndices[0]].IsFile)
                    {
                        targetPath = _fileDirInfo[lvf.SelectedIndices[0]].FullPath;
                    }
                }
                _managerElements.PasteFromClipboardAsync(targetPath, isRecycleBin);
                // Once the asynchronous paste has started, the change watcher is asked to process
                // pending messages, so that the list can catch up with the new files.
                _detector.MessageProcessingAsync();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsCut_Click(object sender, EventArgs e)
        {
            try
            {
                // Puts the selected paths on the clipboard with the Move effect, so that a later
                // paste moves them.
                StringCollection sources = GetSelectedItemsPathes(null);
                _managerElements.ClipboardSetData(sources, DragDropEffects.Move);
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsCopy_Click(object sender, EventArgs e)
        {
            try
            {
                StringCollection sources = GetSelectedItemsPathes(null);
                // Copy also allows Link, which lets the pasting side create shortcuts as well as
                // copies.
                _managerElements.ClipboardSetData(sources, DragDropEffects.Copy | DragDropEffects.Link);
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsNewFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes true to CreateNewFolder, the same argument as the toolbar button.
                CreateNewFolder(true);
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsNewTextDocument_Click(object sender, EventArgs e)
        {
            try
            {
                CreateNewTextDocument();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsCreateShortcut_Click(object sender, EventArgs e)
        {
            try
            {
                StringCollection sources = GetSelectedItemsPathes(null);
                // With no selection nothing happens, which also keeps sources[0] below in range.
                if (sources.Count > 0)
                {
                    DriveInfo driveInfo = new DriveInfo(Path);
                    // On a fixed drive, the change watcher is trusted to pick up the new
                    // shortcuts. On any other drive type, the view is refreshed by hand.
                    bool refreshFirst = driveInfo.DriveType == DriveType.Fixed;

                    _managerElements.CreateShortcutDetails(sources, null);

                    if (!refreshFirst)
                    {
                        RefreshExplorerDetails();
                        // Only the first source's parent folder is refreshed in the tree. For
                        // example, for C:\Data\a.txt the parent C:\Data is turned into node keys
                        // and looked up ignoring case. If that node has not been loaded, FindNode
                        // returns null and the tree is left alone.
                        string parentPath = PathEx.GetParent(sources[0], true);
                        string[] keyPath = ConvertPathToNodeKeys(parentPath, false);
                        TreeNode tn = TreeViewEx.FindNode(tv, keyPath, true);
                        if (tn != null)
                        {
                            RefreshNode(tn);
                        }
                    }
                    else
                    {
                        // Fixed drive: the change watcher updates the view instead of a manual
                        // refresh.
                        _detector.MessageProcessingAsync();
                    }
                }
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletes the selected list items through the same helper as the toolbar Delete
                // button.
                DeleteExplorerDetails();
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsRename_Click(object sender, EventArgs e)
        {
            try
            {
                // Renaming only works on a single selection. _cacheItems holds the ListViewItem
                // objects at the same indices as the list.
                if (lvf.SelectedIndices.Count == 1)
                {
                    _cacheItems[lvf.SelectedIndices[0]].BeginEdit();
                }
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsmiDetailsProperties_Click(object sender, EventArgs e)
        {
            try
            {
                // One selected item shows the properties for its path, and several show them for
                // all the selected paths. With nothing selected, nothing is shown.
                if (lvf.SelectedIndices.Count == 1)
                {
                    string target = _fileDirInfo[lvf.SelectedIndices[0]].FullPath;

                    ShowDialogProperties(target);
                }
                else if (lvf.SelectedIndices.Count > 1)
                {
                    StringCollection targets = GetSelectedItemsPathes(null);

                    ShowDialogProperties(targets);
                }
            }
            catch (IOException ex) { MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        } 
        #endregion


        #region Form Controls - Event Handlers
        private void tsPathPanel_Layout(object sender, LayoutEventArgs e)
        {
            // Runs on every layout of the strip, so the path box is resized again each time the
            // strip resizes or its items change.
            try
            {
                // Spring ComboBox to workaround Dock=Fill or Anchor=Right
                ToolStripEx.SpringItem(tsPathPanel, tscboPath);
            }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsbBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The current path is captured before Path changes, because it becomes the entry
                // the Forward button returns to.
                string sourcePath = Path;

                // go back to the previous path from _undoManager
                string oldPath; // invalid paths have been discarded.
                // The UndoCount check avoids calling TryUndo on an empty history. When TryUndo
                // fails, nothing changes.
                if (_undoManager.UndoCount > 0 && _undoManager.TryUndo(out oldPath))
                {
                    // Turned off so that setting Path below does not clear the redo list. The
                    // finally block turns it back on even if an exception is thrown.
                    _undoManager.CanClearRedo = false;

                    // setting Path changes the state of undo/redo
                    Path = oldPath;

                    // Runs after Path is set, so that the path just left ends up on the redo list.
                    _undoManager.PushRedo(sourcePath);

                    UndoExact(sourcePath);

                    // The buttons are updated only after both history lists have changed. For
                    // example, with one undo entry, Back leaves UndoCount 0 and RedoCount 1, so
                    // Back is disabled and Forward enabled.
                    tsbBack.Enabled = _undoManager.UndoCount > 0;
                    tsbForward.Enabled = _undoManager.RedoCount > 0;

                    // Selects the item for the path that was just left.
                    SelectItem(sourcePath, true);
                }
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
            finally { _undoManager.CanClearRedo = true; }
        }

        private void tsbForward_Click(object sender, EventArgs e)
        {
            try
            {
                string sourcePath = Path;

                // advance to the next path from _undoManager
                string newPath; // invalid paths have been discarded.
                if (_undoManager.RedoCount > 0 && _undoManager.TryRedo(out newPath))
                {
                    // The redo list has to survive setting Path here, or the later steps of
                    // Forward would be lost.
                    _undoManager.CanClearRedo = false;

                    // setting Path helps discard any invalid paths from undo/redo
                    Path = newPath;

                    // The path being left goes back on the undo list, so that Back can return to
                    // it.
                    PushUndo(sourcePath, false);

                    // Peeks at the next forward entry, without taking it, and selects that item.
                    if (_undoManager.RedoCount > 0 && _undoManager.TryRedoPeek(out newPath)) SelectItem(newPath, true);
                }
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
            finally { _undoManager.CanClearRedo = true; }
        }

        private void tsbDeleteRecentPath_Click(object sender, EventArgs e)
        {
            try
            {
                // An access error while removing the recent path calls RevertPath, like the other
                // path handlers.
                DeleteRecentPath();
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tscboPath_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // pressing Enter changes path
                if (e.KeyData == Keys.Enter)
                {
                    // This will append initial backslash to the path
                    if (tscboPath.Text.EndsWith(":")) tscboPath.Text += @"\";

                    string newPath;
                    ShellItem newShell;
                    // The typed text is resolved to a file system path or to a shell item, and
                    // LoadExplorerDetails receives both outputs.
                    GetPathOrShell(tscboPath.Text, out newPath, out newShell);
                    LoadExplorerDetails(newPath, newShell);
                }
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tscboPath_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Loads the current Path rather than the combo box's text, with no shell item.
                LoadExplorerDetails(Path, null);
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tscboPath_KeyPress(object sender, KeyPressEventArgs e)
        {
            // to avoid buep sound
            try
            {
                // 13 is the carriage return of the Enter key, which tscboPath_KeyDown already
                // handles. Marking it handled keeps it from being processed further.
                if (e.KeyChar == 13) { e.Handled = true; }
            }
            catch (Exception ex) { MessageService.ShowError(this, ex); }
        }

        private void tscboPath_Leave(object sender, EventArgs e)
        {
            try
            {
                // When focus leaves the path box, RevertPath runs so that unconfirmed text is not
                // left in it.
                RevertPath();
            }
            catch (Exception ex) { MessageService.ShowError(this, ex); }
        }

        private void tstbSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any edit of the search text starts the next search from the first item again.
                _searchStartIndex = 0;
            }
            catch (Exception ex) { MessageService.ShowError(this, ex); }
        }

        private void tstbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Enter)
                {
                    // Enter searches from _searchStartIndex, which was reset to 0 by the last text
                    // change.
                    SearchExplorerDetails(tstbSearch.Text, false, _searchStartIndex, true);
                }
            }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsbNewFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Creates a folder with the same argument as the context menu command.
                CreateNewFolder(true);
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsbNewTextDocument_Click(object sender, EventArgs e)
        {
            try
            {
                // Creates a text document through the same helper as the context menu.
                CreateNewTextDocument();
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsbDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletes through the same helper as the context menu Delete.
                DeleteExplorerDetails();
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsbUpPath_Click(object sender, EventArgs e)
        {
            try
            {
                // Goes to the parent location; an access error calls RevertPath.
                UpPath();
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the current listing; an access error calls RevertPath.
                RefreshExplorerDetails();
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); RevertPath(); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tsbGroupBy_Click(object sender, EventArgs e)
        {
            try
            {
                // The ShowGroups property takes the button's checked state as it is after the
                // click.
                ShowGroups = tsbGroupBy.Checked;
            }
            catch (Exception ex) { MessageService.ShowError(this, ex); }
        }
        #endregion


        #region TreeView Navigation - Event Handlers
        private void tv_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Child nodes are loaded lazily. A node that has not been loaded holds one
                // placeholder child with an empty Name, and only such a node is filled here.
                // Expanding it again later skips this block.
                TreeNode dummy = e.Node.FirstNode;
                if (dummy != null && dummy.Name.Length == 0)
                {
                    // Don't expand an Lnk node contained in itself
                    if (e.Node.Parent != null &&
                        e.Node.Parent.Name == e.Node.Name &&
                        e.Node.Text.ToLower().EndsWith(".lnk"))
                    {
                        e.Node.Nodes.Clear();
                        return;
                    }

                    tv.Cursor = Cursors.WaitCursor;
                    // The placeholder is removed before AddNodes adds the real children, so it
                    // never shows as an empty entry.
                    e.Node.Nodes.Clear();
                    AddNodes(e.Node, (string)null);
                }
            }
            catch (IOException ex) { tv.Cursor = Cursors.Default; MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { tv.Cursor = Cursors.Default; MessageService.ShowError(this, ex); }
            catch (Exception ex) { tv.Cursor = Cursors.Default; MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
            finally { tv.Cursor = Cursors.Default; }
        }

        private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                // right-clicked node should be selected
                if (e.Button == MouseButtons.Right)
                {
                    // A right-click otherwise leaves the selection alone, and the context menu
                    // would then act on the wrong node.
                    tv.SelectedNode = e.Node;
                }

                // Navigates only when the node's path differs from Path, ignoring case. For nodes
                // whose Tag is not a ShellItem, null is passed.
                if (e.Node.Name.ToLower() != Path.ToLower())
                {
                    tv.Cursor = Cursors.WaitCursor;
                    // A tag of the Desktop node is ShellItem.
                    ChangeExplorerPath(e.Node.Name, e.Node.Tag as ShellItem);
                }
            }
            catch (IOException ex) { tv.Cursor = Cursors.Default; MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { tv.Cursor = Cursors.Default; MessageService.ShowError(this, ex); }
            catch (Exception ex) { tv.Cursor = Cursors.Default; MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
            finally { tv.Cursor = Cursors.Default; }
        }

        private void tv_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    tv.Cursor = Cursors.WaitCursor;
                    // Enter goes to the selected node's path by setting Path, and the focus is
                    // then put back on the tree.
                    Path = tv.SelectedNode.Name;
                    this.tv.Focus();
                }
                else if (e.KeyCode == Keys.Space)
                {
                    // Space toggles the selected node. Expanding it runs tv_BeforeExpand, which
                    // may load its children.
                    if (tv.SelectedNode.IsExpanded) tv.SelectedNode.Collapse();
                    else tv.SelectedNode.Expand();
                }
            }
            catch (IOException ex) { tv.Cursor = Cursors.Default; MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { tv.Cursor = Cursors.Default; MessageService.ShowError(this, ex); }
            catch (Exception ex) { tv.Cursor = Cursors.Default; MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
            finally { tv.Cursor = Cursors.Default; }
        }

        private void tv_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            try
            {
                // Names ending in .lnk can't be edited.
                if (e.Node.Text.ToLower().EndsWith(".lnk"))
                {
                    e.CancelEdit = true;
                }

                // _contextMenuNavigation_Opening can determine the availability.
                CmsNavigationOpening(new CancelEventArgs(false));
                // CmsNavigationOpening is run with a fresh CancelEventArgs only to update whether
                // the rename item is available. The OR keeps the earlier .lnk cancel, so either
                // reason cancels the edit.
                e.CancelEdit |= !this.tsmiNavigationRename.Available;
            }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tv_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Context Navigator rename
            try
            {
                // On any error, CancelEdit is set so that the node keeps its old label.
                RenameNavigatorDetail(e);
            }
            catch (IOException ex) { e.CancelEdit = true; MessageService.ShowError(this, ex); }
            catch (System.UnauthorizedAccessException ex) { e.CancelEdit = true; MessageService.ShowError(this, ex); }
            catch (Exception ex) { e.CancelEdit = true; MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }
        #endregion


        #region TreeView Drag and Drop - Event Handlers
        private void tv_ItemDrag(object sender, ItemDragEventArgs e)
        {
            try
            {
                // Only a left-button drag starts a drag out of the tree.
                if (e.Button == MouseButtons.Left)
                {
                    TreeNode tn = (TreeNode)e.Item;
                    string tnText = tn.Text;

                    // Don't drag out files from recycle bin
                    if (tn.Parent != null &&
                        tn.Parent.Tag != null)
                    {
                        // This cast assumes every parent Tag is a ShellItem. Any other type
                        // throws, and the exception is shown by the last catch. Children of the
                        // recycle bin are never dragged.
                        ShellItem shl = (ShellItem)tn.Parent.Tag;
                        if (shl.CSIDL == EnvironmentEx.SpecialFolder.RecycleBinFolder)
                        { return; }
                    }

                    // Don't drag files in Lnk
                    if (!tnText.ToLower().EndsWith(".lnk"))
                    {
                        // Only directory nodes are dragged, and shortcut nodes were already
                        // excluded above. The drag data allows both Copy and Move.
                        ExplorerItemTypes type = GetItemType(tn.Name);
                        if (type == ExplorerItemTypes.Directory)
                        {
                            StringCollection sources = GetSelectedItemsPathes(e);
                            if (sources.Count > 0)
                            {
                                DataObject dao = _managerElements.CreateDataObject(sources, DragDropEffects.Copy | DragDropEffects.Move);
                                tv.DoDragDrop(dao, DragDropEffects.Copy | DragDropEffects.Move);
                            }
                        }
                    }
                }
            }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }

        private void tv_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the tree is given the Move effect, whatever the data or the keys
            // held.
            try { e.Effect = DragDropEffects.Move; }
            catch (System.UnauthorizedAccessException ex) { MessageService.ShowError(this, ex); }
            catch (Exception ex) { MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod()); }
        }
        #endregion
    }
}
