/*
 * Gives ShellItem objects for the desktop, for special folders and for parsing paths, lists the
 * subfolders of a path, and runs context-menu verbs, all through the Windows Shell COM interfaces.
 * The static constructor binds the desktop IShellFolder and PIDL once into _shellDesktop. Every
 * other method parses paths and binds child folders through that desktop folder, so nothing here
 * works unless the constructor succeeded. Item id lists handed back by the shell are freed with
 * ILFree or FreeCoTaskMem once they have been copied or used. The desktop PIDL is kept for the
 * life of the process, because other items are built on top of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using GarteRen.WF.Runtime.InteropServices;
using GarteRen.WF.Controls.IO;
using GarteRen.WF.Controls.IO.Packaging;
using ShellProvider = GarteRen.WF.Runtime.InteropServices.ShellProvider;

namespace GarteRen.WF.Controls.Runtime.InteropServices
{
    static class ShellExplorer
    {
        /// <summary>
        /// Shared desktop item, filled once by the static constructor; GetShell(Desktop) and
        /// GetShellDesktop hand out this same instance rather than a new one.
        /// </summary>
        static ShellItem _shellDesktop = null;

        /// <summary>
        /// Runs once, before the first member is used; if either shell call throws here, every
        /// later use of the class fails with a TypeInitializationException.
        /// </summary>
        static ShellExplorer()
        {
            ShellProvider.IShellFolder pShellFolder;
            int hr = ShellProvider.Shell32.SHGetDesktopFolder(out pShellFolder);
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
                return;
            }

            //Get Desktop PIDL - Must be release by CoTaskMemFree();
            IntPtr pidlDesktop = IntPtr.Zero;
            // Folder id 0 is asked for here, and the item built below records it as
            // SpecialFolder.Desktop.
            hr = ShellProvider.Shell32.SHGetSpecialFolderLocation(IntPtr.Zero, 0, ref pidlDesktop);
            if (hr != 0)
            {
                // The folder is not stored anywhere yet, so it is released before the throw.
                Marshal.ReleaseComObject(pShellFolder);
                Marshal.ThrowExceptionForHR(hr);
                return;
            }

            _shellDesktop = new ShellItem();
            _shellDesktop.PIDL = pidlDesktop;
            _shellDesktop.ShellFolder = pShellFolder;
            _shellDesktop.CSIDL = EnvironmentEx.SpecialFolder.Desktop;
            // The desktop describes itself: its own folder acts as parent with a zero relative id,
            // and its icon index is always loaded.
            _shellDesktop.FillProperties(pShellFolder, IntPtr.Zero, SFGAO.NONE, true, false, false);

            pShellFolder = null;

            //I don't release the pidlDesktop  as it will be used by other shell items

        }

        /// <summary>
        /// Adds one entry for each child that the shell enumerates as a folder, hidden and
        /// super-hidden ones included. Ids are fetched one at a time and each is freed after
        /// GetSimpleInfo has read it. Children that GetSimpleInfo rejects are still added, with an
        /// empty path and false.
        /// </summary>
        static void EnumSubFoldersSimpleInfo(ShellProvider.IShellFolder parentShellFolder, List<SimpleInfoHasSubFolder> infoSubFolders)
        {
            ShellProvider.IEnumIDList pEnumIDList = null;
            try
            {
                SHCONTF shcontf = SHCONTF.FOLDERS | SHCONTF.INCLUDEHIDDEN | SHCONTF.INCLUDESUPERHIDDEN;
                // Any non-zero result, including the success code S_FALSE, ends the method with
                // nothing added.
                if (parentShellFolder.EnumObjects(IntPtr.Zero, shcontf, out pEnumIDList) != 0)
                {
                    try
                    {
                        // The exception built from the last Win32 error is caught and dropped, so
                        // the caller only sees an empty list.
                        Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                    }
                    catch (Exception)
                    {
                    }
                    return;
                }

                //get information
                IntPtr pidlFetched = IntPtr.Zero;
                Int32 fetched = 0;
                pEnumIDList.Next(1, out pidlFetched, out fetched);
                // The loop runs while Next still yields exactly one id; at the end of the list
                // fetched comes back 0.
                if (pidlFetched != IntPtr.Zero && fetched == 1)
                {
                    do
                    {
                        string fullPath;
                        bool hasSubFolder;
                        GetSimpleInfo(parentShellFolder, pidlFetched, out fullPath, out hasSubFolder);
                        infoSubFolders.Add(new SimpleInfoHasSubFolder(fullPath, hasSubFolder));

                        // Each fetched id belongs to the caller. It is reset to zero after
                        // freeing, so the loop test cannot see a freed pointer if Next leaves it
                        // unset.
                        Marshal.FreeCoTaskMem(pidlFetched);
                        pidlFetched = IntPtr.Zero;
                        fetched = 0;
                        pEnumIDList.Next(1, out pidlFetched, out fetched);
                    } while (pidlFetched != IntPtr.Zero && fetched == 1);
                }
            }
            finally
            {
                // Runs even when GetSimpleInfo throws, so the enumerator is always released.
                if (pEnumIDList != null)
                {
                    Marshal.ReleaseComObject(pEnumIDList);
                }
            }
        }

        /// <summary>
        /// Reports the parsing name and subfolder flag of one child, given by its id relative to
        /// parentShellFolder. The outs stay empty and false for non-folders, and for items that are
        /// both stream and folder with subfolders.
        /// </summary>
        static void GetSimpleInfo(ShellProvider.IShellFolder parentShellFolder, IntPtr pidlFetched, out string fullPath, out bool hasSubFolder)
        {
            fullPath = "";
            hasSubFolder = false;

            // The mask goes in as the attributes asked for and comes back narrowed to those the
            // item has.
            SFGAO sfgao = unchecked((SFGAO)0xA0400100);
            parentShellFolder.GetAttributesOf(1, ref pidlFetched, ref sfgao);

            if ((sfgao & SFGAO.FOLDER) == 0)
            {
                return;
            }

            // Trace: FOLDER, STREAM and HASSUBFOLDER all set returns here; FOLDER and HASSUBFOLDER
            // without STREAM goes on with hasSubFolder true.
            if ((sfgao & SFGAO.STREAM) != 0 && (sfgao & SFGAO.HASSUBFOLDER) != 0)
            {
                return;
            }

            hasSubFolder = (sfgao & SFGAO.HASSUBFOLDER) != 0;

            ShellProvider.STRRET strret;
            // FORPARSING yields the full parsing name, such as a file-system path, which the
            // desktop's ParseDisplayName can take back.
            parentShellFolder.GetDisplayNameOf(pidlFetched, SHGDN.FORPARSING, out strret);
            ShellProvider.Shell32.StrRetToBSTR(ref strret, IntPtr.Zero, out fullPath);
        }

        /// <summary>
        /// Returns a new item on each call for any folder but the desktop. The folder's id relative
        /// to the desktop is bound to an IShellFolder and combined with the desktop id into the
        /// item's own PIDL. It is then used for FillProperties and freed.
        /// </summary>
        public static ShellItem GetShell(EnvironmentEx.SpecialFolder specialFolder, bool loadIconIndex)
        {
            if (specialFolder == EnvironmentEx.SpecialFolder.Desktop)
            {
                return _shellDesktop;
            }

            //Get requested PIDL - Must be release by ILFree();
            IntPtr pidlSpecialFolder = IntPtr.Zero;
            int hr = ShellProvider.Shell32.SHGetSpecialFolderLocation(IntPtr.Zero, (int)specialFolder, ref pidlSpecialFolder);
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
                return null;
            }

            Object specialFolderObj;
            // On bind failure the relative id is freed before throwing, since no item holds it.
            hr = _shellDesktop.ShellFolder.BindToObject(pidlSpecialFolder, IntPtr.Zero, ref IdGuid.IID_IShellFolder, out specialFolderObj);
            if (hr != 0)
            {
                ShellProvider.Shell32.ILFree(pidlSpecialFolder);
                Marshal.ThrowExceptionForHR(hr);
                return null;
            }

            ShellProvider.IShellFolder pShellFolder = (ShellProvider.IShellFolder)specialFolderObj;

            ShellItem shell = new ShellItem();
            // ILCombine allocates a fresh list, so the item owns its copy and the relative id can
            // be freed below.
            shell.PIDL = ShellProvider.Shell32.ILCombine(_shellDesktop.PIDL, pidlSpecialFolder); //this must be freed
            shell.ShellFolder = pShellFolder;
            shell.CSIDL = specialFolder;
            // Must run before the ILFree below, because it reads pidlSpecialFolder relative to the
            // desktop folder.
            shell.FillProperties(_shellDesktop.ShellFolder, pidlSpecialFolder, SFGAO.NONE, loadIconIndex, false, false);

            pShellFolder = null;

            ShellProvider.Shell32.ILFree(pidlSpecialFolder);

            return shell;
        }

        public static ShellItem GetShell(EnvironmentEx.SpecialFolder specialFolder)
        {
            return (GetShell(specialFolder, true));
        }

        public static ShellItem GetShellDesktop()
        {
            return _shellDesktop;
        }

        public static ShellItem GetShellMyComputer()
        {
            return GetShell(EnvironmentEx.SpecialFolder.MyComputer, true);
        }

        public static ShellItem GetShellMyComputer(bool loadIconIndex)
        {
            return GetShell(EnvironmentEx.SpecialFolder.MyComputer, loadIconIndex);
        }

        public static ShellItem GetShellNetworkFolder()
        {
            return GetShell(EnvironmentEx.SpecialFolder.NetworkFolder, true);
        }

        public static ShellItem GetShellNetworkFolder(bool loadIconIndex)
        {
            return GetShell(EnvironmentEx.SpecialFolder.NetworkFolder, loadIconIndex);
        }

        /// <summary>
        /// The out list is always created. A path the desktop cannot parse leaves the list empty
        /// without an error, while a parsed path that cannot be bound as a folder throws.
        /// </summary>
        internal static void GetSubFoldersSimpleInfo(string path, out List<SimpleInfoHasSubFolder> infoSubFolders)
        {
            infoSubFolders = new List<SimpleInfoHasSubFolder>();

            uint charsEaten;
            uint attributes=0;
            IntPtr pidl2;

            // An id parsed by the desktop folder is relative to the desktop, so BindToObject on
            // the desktop can open it.
            if (_shellDesktop.ShellFolder.ParseDisplayName(IntPtr.Zero, IntPtr.Zero, path, out charsEaten, out pidl2, ref attributes) != 0) //pidl is returned from the function and this must be freed
            {
                return;
            }

            Object specialFolderObj;
            int hr = _shellDesktop.ShellFolder.BindToObject(pidl2, IntPtr.Zero, ref IdGuid.IID_IShellFolder, out specialFolderObj);
            if (hr != 0)
            {
                ShellProvider.Shell32.ILFree(pidl2);
                Marshal.ThrowExceptionForHR(hr);
                return;
            }

            ShellProvider.IShellFolder pShellFolder = (ShellProvider.IShellFolder)specialFolderObj;
            ShellProvider.Shell32.ILFree(pidl2);


            EnumSubFoldersSimpleInfo(pShellFolder, infoSubFolders);

            // The folder was bound only for this enumeration and is released here.
            Marshal.ReleaseComObject(pShellFolder);

        }

        /// <summary>
        /// The shell item of a parsing path (a folder, a drive, "\\server" or "::{CLSID}"), with
        /// its folder bound when it is one; the caller disposes it. Throws when the shell does not
        /// know the path.
        /// </summary>
        internal static ShellItem GetShell(string path)
        {
            uint charsEaten;
            uint attributes = 0;
            IntPtr pidl;
            int hr = _shellDesktop.ShellFolder.ParseDisplayName(IntPtr.Zero, IntPtr.Zero, path, out charsEaten, out pidl, ref attributes);
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }

            ShellItem shell = new ShellItem();
            // The parsed id is relative to the desktop and so already absolute; the item takes it
            // directly, without ILCombine.
            shell.PIDL = pidl;
            // Every item built from a path is tagged Desktop, whatever the path names.
            shell.CSIDL = EnvironmentEx.SpecialFolder.Desktop;
            shell.FillProperties(_shellDesktop.ShellFolder, pidl, SFGAO.NONE, true, true, false);
            Object folderObj;
            // Binding is tried only for folders; when it fails, or the item is not a folder,
            // ShellFolder stays unset and the item is still returned.
            if (shell.IsFolder && _shellDesktop.ShellFolder.BindToObject(pidl, IntPtr.Zero, ref IdGuid.IID_IShellFolder, out folderObj) == 0)
            {
                shell.ShellFolder = (ShellProvider.IShellFolder)folderObj;
            }
            return shell;
        }

        /// <summary>
        /// Runs a verb of the shell's context menu ("properties", "undelete", ...) on the items of
        /// folder whose parsing paths are in itemPaths; does nothing when none of them is there.
        /// </summary>
        internal static void ExecuteCommand(string command, ShellItem folder, string[] itemPaths, IntPtr handle)
        {
            // Every child of the folder is loaded, and all of them are disposed in the finally
            // block, whether they matched or not and even if the command threw.
            List<ShellItem> items = folder.GetItems(SFGAO.NONE, false);
            try
            {
                // Paths are compared ordinally ignoring case, so C:\A\x.txt selects an item whose
                // Path is c:\a\X.TXT. ILFindLastID points into each item's own PIDL rather than
                // copying it, so the items must stay alive until the command has run.
                IntPtr[] pidls = items.Where(item => itemPaths.Any(p => string.Equals(p, item.Path, StringComparison.OrdinalIgnoreCase)))
                                      .Select(item => ShellProvider.Shell32.ILFindLastID(item.PIDL))
                                      .ToArray();
                if (pidls.Length > 0)
                {
                    SysContextMenu.ExecuteCommand(command, folder.ShellFolder, pidls, handle);
                }
            }
            finally
            {
                foreach (ShellItem item in items)
                {
                    item.Dispose();
                }
            }
        }
    }
}
