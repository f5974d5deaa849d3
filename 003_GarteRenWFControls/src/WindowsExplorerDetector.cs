/*
 * Keeps WindowsExplorer in step with the disks. FileSystemWatchers on the fixed drives and shares
 * of the tree queue what was created, deleted or renamed; MessageProcessingAsync applies the queue
 * in the background to the tree (AddNodes, RemoveNodes, RenameNodes) and refreshes the list when
 * its folder or the Recycle Bin changed. A hidden top-level window receives WM_DEVICECHANGE, so
 * that drives that come or go are added to or removed from the tree.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarteRen.WF.Controls.Win32;
using GarteRen.WF.IO;

namespace GarteRen.WF.Controls
{
    internal class WindowsExplorerDetector : IDisposable
    {
        /// <summary>
        /// GetRecycleBinType matches this ordinally against a lowercased path, so it must stay
        /// lowercase; "C:\$Recycle.Bin" becomes "c:\$recycle.bin" and contains "\$recycle.bin".
        /// </summary>
        private const string RECYCLE_BIN_FOLDER = "$recycle.bin";

        /// <summary>
        /// Milliseconds that a change waits in the queue, so that a copy or delete of many items is
        /// applied at once.
        /// </summary>
        private const int PROCESSING_DELAY = 300;

        /// <summary>
        /// Shared by all instances and filled on first use by CurrentUserSid, then reused for the
        /// life of the process.
        /// </summary>
        private static string _currentUserSid;

        private WindowsExplorer _explorer;
        /// <summary>
        /// Keyed by the root with an ending separator, lowercased, so roots that differ only in
        /// case map to one watcher.
        /// </summary>
        private readonly ConcurrentDictionary<string, FileSystemWatcher> _watchers = new ConcurrentDictionary<string, FileSystemWatcher>();
        /// <summary>
        /// Watcher threads fill it through Enqueue, ProcessMessages drains it on a pool thread, and
        /// DeviceStop empties it.
        /// </summary>
        private readonly ConcurrentQueue<WindowsExplorerProcessingData> _messages = new ConcurrentQueue<WindowsExplorerProcessingData>();
        private DeviceWindow _deviceWindow;
        /// <summary>
        /// 0 while no run is scheduled, 1 while one waits or runs; it is changed only through
        /// Interlocked, so a burst of watcher events starts one run.
        /// </summary>
        private int _processing;

        internal WindowsExplorerDetector(WindowsExplorer explorer)
        {
            // Nothing is watched until Add and DeviceStart are called; Dispose sets this to null,
            // which stops new watchers and further runs.
            _explorer = explorer;
        }

        #region Recycle bin

        private static string CurrentUserSid
        {
            get
            {
                if (_currentUserSid == null)
                {
                    using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                    {
                        // Lowercased because GetRecycleBinType compares it with a part of a
                        // lowercased path.
                        _currentUserSid = identity.User.Value.ToLower();
                    }
                }
                return _currentUserSid;
            }
        }

        /// <summary>
        /// Where the path lies relative to the "$Recycle.Bin" folders: outside (Default), the
        /// folder itself or another user's folder in it (Root), or the current user's folder and
        /// below (RecycleBinCurrentUser).
        /// </summary>
        internal static RecycleBinCatalogs GetRecycleBinType(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return RecycleBinCatalogs.Default;
            }
            // Example: "C:\$Recycle.Bin\" loses its separator and becomes "c:\$recycle.bin", so
            // index is 2.
            string lowerPath = PathEx.RemoveEndingSeparator(path).ToLower();
            int index = lowerPath.IndexOf("\\" + RECYCLE_BIN_FOLDER, StringComparison.Ordinal);
            if (index < 0)
            {
                return RecycleBinCatalogs.Default;
            }
            // The extra 1 skips the leading backslash of the match; for
            // "c:\$recycle.bin\<sid>\a.txt" rest is "\<sid>\a.txt", and for the folder itself rest
            // is empty.
            string rest = lowerPath.Substring(index + RECYCLE_BIN_FOLDER.Length + 1);
            if (rest.Length > 0 && rest[0] != '\\')
            {
                // A folder that only begins with the name, e.g. "$Recycle.Bin2".
                return RecycleBinCatalogs.Default;
            }
            // Empty entries are dropped, so parts[0] is the first folder below the bin; an empty
            // rest gives no parts and ends as Root.
            string[] parts = rest.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 0 && parts[0] == CurrentUserSid)
            {
                return RecycleBinCatalogs.RecycleBinCurrentUser;
            }
            return RecycleBinCatalogs.Root;
        }

        #endregion

        #region Watchers

        /// <summary>
        /// Watches the folders and files of the drive or share root.
        /// </summary>
        internal void Add(string root)
        {
            // Built the same way as in Remove, so a root passed to either finds the same entry.
            string key = PathEx.AddEndingSeparator(root).ToLower();
            if (_explorer == null || _watchers.ContainsKey(key))
            {
                return;
            }
            try
            {
                FileSystemWatcher watcher = new FileSystemWatcher(root);
                watcher.IncludeSubdirectories = true;
                // Only file and folder names are watched, so writes to contents and attribute
                // changes raise no events.
                watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
                watcher.Created += this.Watcher_Changed;
                watcher.Deleted += this.Watcher_Changed;
                watcher.Renamed += this.Watcher_Renamed;
                watcher.EnableRaisingEvents = true;
                // Another thread may add the same key between ContainsKey and here; the losing
                // watcher is disposed, so only one watcher per root raises events.
                if (!_watchers.TryAdd(key, watcher))
                {
                    watcher.Dispose();
                }
            }
            catch (ArgumentException)
            {
                // A drive that is not ready cannot be watched.
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Does nothing when the root has no watcher.
        /// </summary>
        private void Remove(string root)
        {
            FileSystemWatcher watcher;
            if (_watchers.TryRemove(PathEx.AddEndingSeparator(root).ToLower(), out watcher))
            {
                DisposeWatcher(watcher);
            }
        }

        private void DisposeWatcher(FileSystemWatcher watcher)
        {
            // Raising is turned off and the handlers detached before Dispose, so no further event
            // reaches Enqueue.
            watcher.EnableRaisingEvents = false;
            watcher.Created -= this.Watcher_Changed;
            watcher.Deleted -= this.Watcher_Changed;
            watcher.Renamed -= this.Watcher_Renamed;
            watcher.Dispose();
        }

        /// <summary>
        /// Runs on a watcher's background thread, not on the explorer's thread.
        /// </summary>
        private void Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            Enqueue(e.ChangeType, e.FullPath, null);
        }

        private void Watcher_Renamed(object sender, RenamedEventArgs e)
        {
            Enqueue(e.ChangeType, e.FullPath, e.OldFullPath);
        }

        private void Enqueue(WatcherChangeTypes changeType, string fullPath, string oldFullPath)
        {
            WindowsExplorerProcessingData data = new WindowsExplorerProcessingData();
            data.ChangeType = changeType;
            // The parent folder decides in ProcessMessages whether the change is in the loaded
            // folder or in the current user's Recycle Bin; a new "D:\Docs\a.txt" gives the parent
            // of that path.
            data.ExplorerPath = PathEx.GetParent(fullPath, false);
            switch (changeType)
            {
                case WatcherChangeTypes.Created:
                    data.ExplorerAction = ExplorerActions.AddNodes;
                    data.AddedOrRemovedNodePathes = new string[] { fullPath };
                    break;
                case WatcherChangeTypes.Deleted:
                    data.ExplorerAction = ExplorerActions.RemoveNodes;
                    data.AddedOrRemovedNodePathes = new string[] { fullPath };
                    break;
                case WatcherChangeTypes.Renamed:
                    data.ExplorerAction = ExplorerActions.RenameNodes;
                    // The pair holds the old path first and the new path second.
                    data.RenamedNodePathes = new KeyValuePair<string, string>[] { new KeyValuePair<string, string>(oldFullPath, fullPath) };
                    break;
            }
            // What lands in or leaves a recycle bin folder shows in the Recycle Bin, not in the
            // drive's own tree.
            RecycleBinCatalogs catalog = GetRecycleBinType(fullPath);
            if (catalog == RecycleBinCatalogs.Root)
            {
                data.ExplorerAction = ExplorerActions.RefreshRecycleBin;
            }
            _messages.Enqueue(data);
            // While a run is pending this returns at once, so all events within the delay are
            // applied together.
            MessageProcessingAsync();
        }

        #endregion

        #region Processing

        /// <summary>
        /// Applies the queued changes in the background after a short delay; a call while a run is
        /// waiting joins that run.
        /// </summary>
        internal void MessageProcessingAsync()
        {
            // Sets the flag to 1 only when it is 0; every other caller returns.
            if (Interlocked.CompareExchange(ref _processing, 1, 0) != 0)
            {
                return;
            }
            Task.Run(async () =>
            {
                try
                {
                    await Task.Delay(PROCESSING_DELAY);
                    ProcessMessages();
                }
                catch (ObjectDisposedException)
                {
                }
                catch (InvalidOperationException)
                {
                    // The explorer was closed meanwhile.
                }
                finally
                {
                    // Reset before the queue is checked: an event queued during ProcessMessages
                    // found the flag set and returned, so the check here starts its run; an event
                    // after the reset starts one itself.
                    Interlocked.Exchange(ref _processing, 0);
                    // After Dispose _explorer is null, so no further run is started.
                    if (!_messages.IsEmpty && _explorer != null)
                    {
                        MessageProcessingAsync();
                    }
                }
            });
        }

        private void ProcessMessages()
        {
            WindowsExplorer explorer = _explorer;
            // The queue is left as it is, so the finally in MessageProcessingAsync schedules
            // another run after the next delay.
            if (explorer == null || explorer.IsDisposed || !explorer.IsHandleCreated)
            {
                return;
            }

            // Changes are grouped so that each explorer method is called at most once per kind in
            // a run.
            List<string> added = new List<string>(), addedRecycleBin = new List<string>();
            List<string> removed = new List<string>(), removedRecycleBin = new List<string>();
            List<KeyValuePair<string, string>> renamed = new List<KeyValuePair<string, string>>();
            bool refreshDetails = false, refreshRecycleBin = false;
            string currentPath = PathEx.RemoveEndingSeparator(explorer.LoadedPath);

            WindowsExplorerProcessingData data;
            while (_messages.TryDequeue(out data))
            {
                // Chosen by the parent folder, so an item that appears in the current user's bin
                // folder or below goes to the Recycle Bin lists.
                bool recycleBin = GetRecycleBinType(data.ExplorerPath) == RecycleBinCatalogs.RecycleBinCurrentUser;
                switch (data.ExplorerAction)
                {
                    case ExplorerActions.AddNodes:
                        (recycleBin ? addedRecycleBin : added).AddRange(data.AddedOrRemovedNodePathes);
                        break;
                    case ExplorerActions.RemoveNodes:
                        (recycleBin ? removedRecycleBin : removed).AddRange(data.AddedOrRemovedNodePathes);
                        break;
                    // Renames are not split by bin and go to RenameNodes as one list.
                    case ExplorerActions.RenameNodes:
                        renamed.AddRange(data.RenamedNodePathes);
                        break;
                }
                // RefreshRecycleBin messages have no case above; they only set this flag.
                refreshRecycleBin |= recycleBin || data.ExplorerAction == ExplorerActions.RefreshRecycleBin;
                // Set when the change's parent is the folder shown in the list, compared without
                // case as Windows paths are.
                refreshDetails |= string.Equals(PathEx.RemoveEndingSeparator(data.ExplorerPath), currentPath, StringComparison.OrdinalIgnoreCase);
            }

            // The lists are applied as removals, then additions, then renames, whatever their
            // order in the queue.
            if (removed.Count > 0)
                explorer.RemoveNodes(removed.ToArray(), false);
            if (removedRecycleBin.Count > 0)
                explorer.RemoveNodes(removedRecycleBin.ToArray(), true);
            if (added.Count > 0)
                explorer.AddNodes(added.ToArray(), false);
            if (addedRecycleBin.Count > 0)
                explorer.AddNodes(addedRecycleBin.ToArray(), true);
            if (renamed.Count > 0)
                explorer.RenameNodes(renamed.ToArray());

            // Invoke runs the refresh on the explorer's thread and waits for it; refreshing the
            // loaded folder takes precedence, so a run refreshes at most once. If the control is
            // closed meanwhile, Invoke throws one of the exceptions caught in
            // MessageProcessingAsync.
            if (refreshDetails)
                explorer.Invoke(new Action(explorer.RefreshExplorerDetails));
            else if (refreshRecycleBin)
                explorer.Invoke(new Action(explorer.RefreshExplorerDetailsRecycleBin));
        }

        #endregion

        #region Devices

        /// <summary>
        /// Starts listening for drives that come or go; call on the thread of the explorer.
        /// </summary>
        internal void DeviceStart()
        {
            // Repeated calls create at most one window.
            if (_deviceWindow == null && _explorer != null)
            {
                _deviceWindow = new DeviceWindow(this);
            }
        }

        /// <summary>
        /// Stops listening for drives and stops all watchers; the tree adds them again as it loads.
        /// </summary>
        internal void DeviceStop()
        {
            if (_deviceWindow != null)
            {
                // Destroying the handle ends the WM_DEVICECHANGE messages.
                _deviceWindow.DestroyHandle();
                _deviceWindow = null;
            }
            // ConcurrentDictionary allows removing entries while its keys are enumerated.
            foreach (string key in _watchers.Keys)
            {
                Remove(key);
            }
            WindowsExplorerProcessingData data;
            // Pending changes are dropped, so a run still waiting finds nothing to apply.
            while (_messages.TryDequeue(out data))
            {
            }
        }

        private void OnVolumeChanged(int unitMask, DeviceEventType eventType)
        {
            WindowsExplorer explorer = _explorer;
            if (explorer == null || explorer.IsDisposed)
            {
                return;
            }
            // Bit 0 is drive A and bit 25 drive Z; a mask of 0x10 sets bit 4 and gives "E:\".
            for (int i = 0; i < 26; i++)
            {
                if ((unitMask & (1 << i)) != 0)
                {
                    string driveName = (char)('A' + i) + ":\\";
                    if (eventType == DeviceEventType.Removed)
                    {
                        // No watcher is added here for an inserted drive.
                        Remove(driveName);
                    }
                    explorer.AddOrRemoveDrive(driveName, eventType);
                }
            }
        }

        /// <summary>
        /// A hidden top-level window, which receives the WM_DEVICECHANGE broadcasts.
        /// </summary>
        private sealed class DeviceWindow : NativeWindow
        {
            private readonly WindowsExplorerDetector _detector;

            internal DeviceWindow(WindowsExplorerDetector detector)
            {
                _detector = detector;
                // The handle belongs to the calling thread, whose message loop then calls WndProc;
                // this is why DeviceStart must run on the explorer's thread.
                CreateHandle(new CreateParams());
            }

            protected override void WndProc(ref Message m)
            {
                // Arrival and removal carry a structure in LParam, so a zero LParam is skipped
                // before it is read.
                if (m.Msg == NativeMethods.WM_DEVICECHANGE && m.LParam != IntPtr.Zero)
                {
                    int eventCode = m.WParam.ToInt32();
                    if (eventCode == NativeMethods.DBT_DEVICEARRIVAL || eventCode == NativeMethods.DBT_DEVICEREMOVECOMPLETE)
                    {
                        var volume = (NativeMethods.DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(NativeMethods.DEV_BROADCAST_VOLUME));
                        // The structure is read as a volume before its type is known; only a
                        // volume type is acted on, and other devices are ignored.
                        if (volume.dbcv_devicetype == NativeMethods.DBT_DEVTYP_VOLUME)
                        {
                            _detector.OnVolumeChanged(volume.dbcv_unitmask,
                                eventCode == NativeMethods.DBT_DEVICEARRIVAL ? DeviceEventType.Inserted : DeviceEventType.Removed);
                        }
                    }
                }
                // Every message, handled or not, goes on to the default handling.
                base.WndProc(ref m);
            }
        }

        #endregion

        public void Dispose()
        {
            // Stopping first and clearing _explorer afterwards makes a run still waiting find an
            // empty queue and start no further run.
            DeviceStop();
            _explorer = null;
        }
    }
}
