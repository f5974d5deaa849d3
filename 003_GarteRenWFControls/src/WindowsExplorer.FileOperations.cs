/*
 * Runs the file operations behind the explorer's list, tree and clipboard through SHFileSystem,
 * with the shell's own progress and error dialogs. The WindowsExplorer part deletes on a worker
 * task and then marshals back to the UI thread with Invoke to update the list and the tree.
 * WindowsExplorerManagerElements turns a drop or a paste into a move, copy, copy under a new name,
 * shortcut or recycle, chosen from the drag key state and the two paths' roots. It also writes and
 * reads the "Preferred DropEffect" entry that travels next to the file list on the clipboard or in
 * a drag. WindowsExplorerProcessingData describes one change: its kind, the action it calls for, a
 * path and the node paths added, removed or renamed.
 */
using GarteRen.WF.Controls.Globalization;
using GarteRen.WF.Controls.IO;
using GarteRen.WF.Controls.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarteRen.WF.Windows.Forms;
using GarteRen.WF.Globalization;
using GarteRen.WF.IO;

namespace GarteRen.WF.Controls
{
    #region Classes ///////////////////////////////////////////////////////////////////////////////////////////////

    public partial class WindowsExplorer : UserControlBase, IWindowsExplorer, IWindowsExplorerLanguage, IWindowsExplorerVisible, IWindowsExplorerMenuImage
    {
        /// <summary>
        /// Default images for the menu items and toolbar buttons; being static readonly, they are
        /// read from the resources once and shared by every instance of the control.
        /// </summary>
        private static readonly Image DEFAULT_MENU_ITEM_REFRESH_IMAGE = Properties.Resources.refresh_16x16;
        private static readonly Image DEFAULT_MENU_ITEM_PASTE_IMAGE = Properties.Resources.paste_16x16;
        private static readonly Image DEFAULT_MENU_ITEM_CUT_IMAGE = Properties.Resources.cut_16x16;
        private static readonly Image DEFAULT_MENU_ITEM_COPY_IMAGE = Properties.Resources.copy_16x16;
        private static readonly Image DEFAULT_MENU_ITEM_FOLDER_CLOSE_IMAGE = Properties.Resources.folder_close_16x16;
        private static readonly Image DEFAULT_MENU_ITEM_TEXT_DOCUMENT_IMAGE = Properties.Resources.file_16x16;
        private static readonly Image DEFAULT_MENU_ITEM_CREATE_SHORTCUT_IMAGE = Properties.Resources.shortcut_16x16;
        private static readonly Image DEFAULT_MENU_ITEM_DELETE_IMAGE = Properties.Resources.remove_16x16;
        private static readonly Image DEFAULT_MENU_ITEM_RENAME_CLOSE_IMAGE = Properties.Resources.rename_16x16;
        private static readonly Image DEFAULT_BUTTON_BACK_IMAGE = Properties.Resources.back_silver_16x16;
        private static readonly Image DEFAULT_BUTTON_FORWARD_IMAGE = Properties.Resources.forward_silver_16x16;
        private static readonly Image DEFAULT_BUTTON_DELETE_RECENT_PATH_IMAGE = Properties.Resources.remove_16x16;
        private static readonly Image DEFAULT_BUTTON_NEW_FOLDER_IMAGE = Properties.Resources.folder_24x24;
        private static readonly Image DEFAULT_BUTTON_NEW_TEXT_DOCUMENT_IMAGE = Properties.Resources.file_plus_24x24;
        private static readonly Image DEFAULT_BUTTON_DELETE_IMAGE = Properties.Resources.remove_24x24;
        private static readonly Image DEFAULT_BUTTON_UP_PATH_IMAGE = Properties.Resources.folder_up_24x24;
        private static readonly Image DEFAULT_BUTTON_REFRESH_IMAGE = Properties.Resources.refresh_24x24;
        private static readonly Image DEFAULT_BUTTON_GROUP_BY_IMAGE = Properties.Resources.group_24x24;
        /// <summary>
        /// Image-list indexes of the fallback icons shown until an item's own icon arrives; -1
        /// until LoadDefaultIcons fills them, and static, so each call of LoadDefaultIcons
        /// overwrites them for every instance.
        /// </summary>
        private static int DEFAULT_SMALL_ICON_INDEX_EXE = -1;
        private static int DEFAULT_SMALL_ICON_INDEX_OTHER = -1;
        private static int DEFAULT_SMALL_ICON_INDEX_FOLDER = -1;
        /// <summary>
        /// CreateListViewItem draws hidden and system items gray and all others black.
        /// </summary>
        private static readonly Color FORE_COLOR_ITEM_ATTRIBUTE_NORMAL = Color.Black;
        private static readonly Color FORE_COLOR_ITEM_ATTRIBUTE_HIDDEN_SYSTEM = Color.Gray;
        /// <summary>
        /// Files with these extensions never register their extension in
        /// _fileExtensionsDynamicAsync, so CreateListViewItem starts an icon worker for each such
        /// file instead of sharing one loaded icon per extension.
        /// </summary>
        private static string[] _fileExtensionsAlwaysAsync = new string[] { ".exe", ".zip", ".rar", ".xml" };

        /// <summary>
        /// Deletes on a thread-pool task, so the UI thread stays free while the shell shows its
        /// dialogs; the list and the tree are only touched inside Invoke. With refresh false the
        /// task only deletes and nothing is updated afterwards.
        /// </summary>
        private void DeleteElementsAsync(StringCollection pathes, RecycleOption recycle, bool refresh)
        {
            Task.Run(new Action(() =>
            {
                // DeleteElements returns true when the shell reported success, or when a single
                // path was already missing; only then are the paths' nodes taken out of the tree
                // directly.
                if (_managerElements.DeleteElements(pathes.Cast<string>().ToArray(), recycle))
                {
                    if (refresh)
                    {
                        Invoke(new Action(() =>
                        {
                            RefreshExplorerDetails();
                            // The nodes of the deleted paths are dropped from the tree without
                            // reloading their parent node.
                            RemoveNodes(pathes.Cast<string>().ToArray());
                        }));
                    }
                }
                else
                {
                    // After a cancel or an error some items may still exist, so no nodes are
                    // removed; the node of the first path's parent folder is reloaded instead,
                    // taking that folder as the parent of all paths.
                    if (refresh)
                    {
                        Invoke(new Action(() =>
                        {
                            RefreshExplorerDetails();
                            // Example: when GetParent gives C:\a for C:\a\b.txt, the keys are My
                            // Computer's path, "C:\" and "C:\a", and the node found by them is
                            // reloaded.
                            string[] nodeKeys = ConvertPathToNodeKeys(PathEx.GetParent(pathes[0], true));
                            // FindNode may give null, for instance when that folder's node is not
                            // in the tree; then no node is reloaded.
                            TreeNode frontNode = TreeViewEx.FindNode(tv, nodeKeys, true);
                            if (frontNode != null)
                            {
                                RefreshNode(frontNode);
                            }
                        }));
                    }
                }

                // Runs after either outcome and on the worker thread, unlike the list and tree
                // updates above, which go through Invoke.
                if (refresh)
                {
                    _detector.MessageProcessingAsync();
                }
            }));
        }
    }

    /// <summary>
    /// Wraps the shell file operations for one explorer; every operation takes full paths and
    /// reports errors in a message box rather than throwing.
    /// </summary>
    internal class WindowsExplorerManagerElements
    {
        private WindowsExplorer _windowsExplorer;

        internal WindowsExplorerManagerElements(WindowsExplorer windowsExplorer)
        {
            _windowsExplorer = windowsExplorer;
        }

        /// <summary>
        /// Copies all paths into one destination folder in a single shell call. Returns false for
        /// an empty array, after a cancel (the shell's cancel arrives as OperationCanceledException
        /// and is swallowed without a message) or after showing any other error.
        /// </summary>
        private bool CopyElements(string[] pathes, string destination)
        {
            if (pathes.Length > 0)
            {
                try
                {
                    SHFileSystem.Copy(pathes, destination, UIOption.AllDialogs, UICancelOption.ThrowException);
                    return true;
                }
                catch (OperationCanceledException) { }
                catch (Exception exception)
                {
                    MessageService.Show(exception, ResourcesLanguage.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }

            return false;
        }

        /// <summary>
        /// Copies each source to its own target path, one shell call per pair, so one failure
        /// doesn't stop the remaining pairs from being copied.
        /// </summary>
        private bool CopyElements(Dictionary<string, string> pathes)
        {
            int errors = 0;
            foreach (KeyValuePair<string, string> pair in pathes)
            {
                try
                {
                    SHFileSystem.Copy(new string[] { pair.Key }, pair.Value, UIOption.AllDialogs, UICancelOption.ThrowException);
                }
                catch (OperationCanceledException) { }
                catch (Exception exception)
                {
                    // Cancels are neither counted nor shown; every other error is counted, but the
                    // comparison happens before the increment, so only errors 0, 1 and 2 show a
                    // message. With five failures the user sees three messages and the result is
                    // false.
                    if (errors++ < 3)
                    {
                        MessageService.Show(exception, ResourcesLanguage.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            // True for an empty dictionary and when every pair was only cancelled.
            return errors == 0;
        }

        /// <summary>
        /// Same result rules as the array CopyElements: false for an empty array, after a cancel or
        /// after a shown error.
        /// </summary>
        private bool MoveElements(string[] pathes, string destination)
        {
            if (pathes.Length > 0)
            {
                try
                {
                    SHFileSystem.Move(pathes, destination, UIOption.AllDialogs, UICancelOption.ThrowException);
                    return true;
                }
                catch (OperationCanceledException) { }
                catch (Exception exception)
                {
                    MessageService.Show(exception, ResourcesLanguage.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }

            return false;
        }

        /// <summary>
        /// Splits the sources of a copy into the folder they already lie in. Each path is offered
        /// to GenerateSequentialElementName; a path it returns unchanged goes to exactlyPathes for
        /// a plain copy, otherwise changePathes maps the source to the generated target. A source
        /// listed twice makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private void RenameCopyElements(string[] pathes, out Dictionary<string, string> changePathes, out string[] exactlyPathes)
        {
            changePathes = new Dictionary<string, string>();
            // Both out parameters are assigned before the loop, so they hold empty results for an
            // empty array.
            exactlyPathes = new string[] { };

            string[] newPathes = new string[pathes.Length];
            List<string> exactlyPathesTemp = new List<string>();
            if (pathes.Length > 0)
            {
                for (int i = 0; i < pathes.Length; i++)
                {
                    // The caller's array is changed in place: its paths lose their ending
                    // separator here, which TransferElements relies on when it later reads
                    // pathes[0].
                    pathes[i] = PathEx.RemoveEndingSeparator(pathes[i]);

                    newPathes[i] = PathEx.GenerateSequentialElementName(pathes[i], true);
                    if (newPathes[i] == pathes[i])
                    {
                        exactlyPathesTemp.Add(pathes[i]);
                    }
                    else
                    {
                        changePathes.Add(pathes[i], newPathes[i]);
                    }
                }
            }

            exactlyPathes = exactlyPathesTemp.ToArray();
        }

        /// <summary>
        /// Creates a shortcut to each path in dirDestination and overwrites each array slot with
        /// what CreateShortcut returns, so the caller's array ends up holding those results instead
        /// of the sources.
        /// </summary>
        private void CreateShortcutDetails(string[] pathes, string dirDestination)
        {
            for (int i = 0; i < pathes.Length; i++)
            {
                pathes[i] = PathEx.CreateShortcut(pathes[i], dirDestination, true);
            }
        }

        /// <summary>
        /// keyState holds DragEventArgs.KeyState bits: 4 Shift, 8 Ctrl, 32 Alt. When the first
        /// source and the destination share a root, the default is a move; across roots it is a
        /// copy. Shift, Ctrl and Alt choose move, copy and shortcut. Only the first source decides
        /// the root, and callers pass at least one path.
        /// </summary>
        private void TransferElements(string[] pathes, string destinationFullDirPath, int keyState, bool clearClipboard)
        {
            // The destination is lowered so that the folder comparisons below ignore case; the
            // lowered path is also what the copy, move and shortcut calls receive.
            destinationFullDirPath = destinationFullDirPath.ToLower();
            if (Path.GetPathRoot(pathes[0]).ToLower() == DirectoryInfoEx.GetRoot(destinationFullDirPath).ToLower())
            {
                // With no key or with Shift, dropping onto the folder the items already lie in
                // does nothing: one source whose parent equals the destination ends the whole
                // transfer. Example: moving C:\a\x.txt into C:\a returns here.
                if (keyState == 0 || (keyState & 4) > 0)
                {
                    foreach (string p in pathes)
                    {
                        if (Path.GetDirectoryName(PathEx.RemoveEndingSeparator(p)).ToLower() == destinationFullDirPath)
                        {
                            return;
                        }
                    }
                }

                // Ctrl onto the sources' own folder, judged by the first source, copies under new
                // names: the renamed pairs go one by one, the unchanged paths as one batch.
                // Example: Ctrl-dropping C:\a\x.txt onto C:\a copies x.txt to the name
                // GenerateSequentialElementName gives.
                if ((keyState & 8) > 0 && Path.GetDirectoryName(PathEx.RemoveEndingSeparator(pathes[0])).ToLower() == destinationFullDirPath)
                {
                    Dictionary<string, string> changePathes;
                    string[] exactlyPathes;
                    RenameCopyElements(pathes, out changePathes, out exactlyPathes);
                    if (changePathes.Count > 0)
                    {
                        CopyElements(changePathes);
                    }

                    if (exactlyPathes.Length > 0)
                    {
                        CopyElements(exactlyPathes, destinationFullDirPath);
                    }
                }
                else
                {
                    // Same root, other folder: Ctrl copies, Alt makes shortcuts, and anything
                    // else, Shift or no key, moves.
                    if ((keyState & 8) > 0)
                    {
                        CopyElements(pathes, destinationFullDirPath);
                    }
                    else if ((keyState & 32) > 0)
                    {
                        CreateShortcutDetails(pathes, destinationFullDirPath);
                    }
                    else
                    {
                        MoveElements(pathes, destinationFullDirPath);
                        // clearClipboard lets a paste of cut files empty the clipboard once the
                        // move has run, as the listed paths no longer exist where they were.
                        if (clearClipboard)
                        {
                            Clipboard.Clear();
                        }
                    }
                }
            }
            else
            {
                // Across roots Shift is needed for a move; Ctrl copies, Alt makes shortcuts and no
                // key copies.
                if ((keyState & 4) > 0)
                {
                    MoveElements(pathes, destinationFullDirPath);
                    if (clearClipboard)
                    {
                        Clipboard.Clear();
                    }
                }
                else if ((keyState & 8) > 0)
                {
                    CopyElements(pathes, destinationFullDirPath);
                }
                else if ((keyState & 32) > 0)
                {
                    CreateShortcutDetails(pathes, destinationFullDirPath);
                }
                else
                {
                    CopyElements(pathes, destinationFullDirPath);
                }
            }
        }

        /// <summary>
        /// Returns None when the clipboard holds no file list or no "Preferred DropEffect" stream;
        /// otherwise the stream's first four bytes, read as an Int32 through BitConverter, give the
        /// effect. A stream shorter than four bytes makes BitConverter throw.
        /// </summary>
        internal static DragDropEffects GetDragDropEffectsFromClipboard()
        {
            DragDropEffects result = DragDropEffects.None;
            if (Clipboard.ContainsFileDropList())
            {
                // GetData returns the stream the copying program stored; the as-cast gives null
                // for anything else, and the using block disposes the stream after reading.
                using (MemoryStream memoryStream = Clipboard.GetData("Preferred DropEffect") as MemoryStream)
                {
                    if (memoryStream != null)
                    {
                        byte[] array = new byte[memoryStream.Length];
                        memoryStream.Read(array, 0, array.Length);
                        // Example: the bytes 2, 0, 0, 0 written by ClipboardSetData for a cut read
                        // back as 2, DragDropEffects.Move.
                        result = (DragDropEffects)BitConverter.ToInt32(array, 0);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes all paths in one shell call and returns whether they can be treated as gone.
        /// Cancels return false without a message; all other errors are shown and return false.
        /// </summary>
        internal bool DeleteElements(string[] pathes, RecycleOption recycle)
        {
            if (pathes.Length > 0)
            {
                try
                {
                    SHFileSystem.Delete(pathes, UIOption.AllDialogs, recycle, UICancelOption.ThrowException);
                    return true;
                }
                catch (OperationCanceledException) { }
                catch (FileNotFoundException exception)
                {
                    // A single path that was already missing counts as deleted, since the result
                    // the caller wants is reached; with several paths the error is shown, because
                    // the shell stopped with others possibly left.
                    if (pathes.Length == 1)
                    {
                        return true;
                    }

                    MessageService.Show(exception, ResourcesLanguage.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                catch (DirectoryNotFoundException exception)
                {
                    if (pathes.Length == 1)
                    {
                        return true;
                    }

                    MessageService.Show(exception, ResourcesLanguage.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
                catch (Exception exception)
                {
                    MessageService.Show(exception, ResourcesLanguage.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }

            return false;
        }

        /// <summary>
        /// Acts only when the drop's effect contains Move, which SetDropEffect sets to accept a
        /// drop; TransferElements then chooses the operation from e.KeyState.
        /// </summary>
        internal void DragDrop(string destinationFullDirPath, DragEventArgs e)
        {
            // Effect is reset to None after the transfer has run.
            if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
            {
                string[] pathes = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (pathes.Length > 0)
                {
                    TransferElements(pathes, destinationFullDirPath, e.KeyState, false);
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// A drop onto the Recycle Bin recycles the paths whatever keys are held.
        /// </summary>
        internal void DragDropRecycleBin(DragEventArgs e)
        {
            if ((e.Effect & DragDropEffects.Move) == DragDropEffects.Move)
            {
                string[] pathes = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (pathes.Length > 0)
                {
                    DeleteElements(pathes, RecycleOption.SendToRecycleBin);
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Clipboard calls need the STA UI thread, so the file list and its drop effect are read
        /// here and only the operation runs on a task. Pasting into the Recycle Bin recycles the
        /// paths; elsewhere ConvertEx turns the effect into key-state bits so that TransferElements
        /// chooses the operation as for a drop.
        /// </summary>
        internal void PasteFromClipboardAsync(string destinationFullDirPath, bool pasteToRecycleBin)
        {
            if (Clipboard.ContainsFileDropList())
            {
                DragDropEffects dropEffect = GetDragDropEffectsFromClipboard();
                if (dropEffect != DragDropEffects.None)
                {
                    // A clipboard file list whose "Preferred DropEffect" is missing or None is not
                    // pasted at all.
                    StringCollection pathes = Clipboard.GetFileDropList();
                    Task.Run(() =>
                    {
                        if (pathes.Count > 0)
                        {
                            if (pasteToRecycleBin)
                            {
                                DeleteElements(pathes.Cast<string>().ToArray(), RecycleOption.SendToRecycleBin);
                            }
                            else
                            {
                                // The key state is derived once from the clipboard's effect, so
                                // the real keyboard state at paste time plays no part.
                                DragEventKeyState keyState = ConvertEx.DragDropEffectsToDragEventKeyState(dropEffect);
                                TransferElements(pathes.Cast<string>().ToArray(), destinationFullDirPath, (int)keyState, false);
                            }
                        }
                    });
                    Clipboard.Clear();
                }
            }
        }

        /// <summary>
        /// Puts the paths on the clipboard with a "Preferred DropEffect" entry of four bytes, low
        /// byte first, the form GetDragDropEffectsFromClipboard reads back. Only the low byte of
        /// copyOrMove is kept, which holds Copy (1) and Move (2). An empty collection leaves the
        /// clipboard untouched.
        /// </summary>
        internal void ClipboardSetData(StringCollection pathes, DragDropEffects copyOrMove)
        {
            if (pathes.Count > 0)
            {
                byte[] bytes = new byte[] { (byte)copyOrMove, 0, 0, 0 };
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    memoryStream.Write(bytes, 0, bytes.Length);
                    DataObject dataObject = new DataObject();
                    dataObject.SetFileDropList(pathes);
                    dataObject.SetData("Preferred DropEffect", memoryStream);

                    Clipboard.Clear();
                    // The clipboard is emptied first, then SetDataObject with true keeps the data
                    // available after this program exits.
                    Clipboard.SetDataObject(dataObject, true);
                }
            }
        }

        /// <summary>
        /// Builds the same data object as ClipboardSetData, for DoDragDrop instead of the
        /// clipboard; returns null for an empty collection.
        /// </summary>
        internal DataObject CreateDataObject(StringCollection pathes, DragDropEffects copyOrMove)
        {
            DataObject result = null;
            if (pathes.Count > 0)
            {
                byte[] bytes = new byte[] { (byte)copyOrMove, 0, 0, 0 };
                MemoryStream memoryStream = new MemoryStream();
                {
                    memoryStream.Write(bytes, 0, bytes.Length);
                    result = new DataObject();
                    result.SetFileDropList(pathes);
                    result.SetData("Preferred DropEffect", memoryStream);
                }
            }

            return result;
        }

        /// <summary>
        /// Like the array overload, writes each CreateShortcut result back into the collection in
        /// place of its source path.
        /// </summary>
        internal void CreateShortcutDetails(StringCollection pathes, string destinationFullDirPath)
        {
            for (int i = 0; i < pathes.Count; i++)
            {
                pathes[i] = PathEx.CreateShortcut(pathes[i], destinationFullDirPath, true);
            }
        }
    }

    /// <summary>
    /// One change to process: ChangeType is the file system change, ExplorerAction starts as None,
    /// ExplorerPath is the path concerned, and the node paths come as a list of added or removed
    /// paths or as old/new pairs.
    /// </summary>
    internal class WindowsExplorerProcessingData
    {
        internal WindowsExplorerProcessingData()
        {
            ExplorerAction = ExplorerActions.None;
        }

        internal WatcherChangeTypes ChangeType { get; set; }
        internal ExplorerActions ExplorerAction { get; set; }
        internal string ExplorerPath { get; set; }
        internal string[] AddedOrRemovedNodePathes { get; set; }
        internal KeyValuePair<string, string>[] RenamedNodePathes { get; set; }
    }

    #endregion
}
