/*
 * shell32 and shlwapi functions for shell items: the desktop folder, special folder locations,
 * item ID lists, file information (type name, icon), display names, the recent documents list,
 * emptying the recycle bin and file operations (copy, move, delete with the shell's dialogs).
 */
using System;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Runtime.InteropServices.ShellProvider
{
    internal static class Shell32
    {
        /// <summary>
        /// SHARD_PATHW: the item passed to SHAddToRecentDocs is a null-terminated Unicode path.
        /// </summary>
        private const uint SHARD_PATHW = 0x00000003;

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SHGetFileInfo(IntPtr pidl, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("shell32.dll", EntryPoint = "SHAddToRecentDocs", CharSet = CharSet.Unicode)]
        private static extern void SHAddToRecentDocs(uint uFlags, string pv);

        /// <summary>
        /// Adds the file to the user's list of recently used documents.
        /// </summary>
        internal static void SHAddToRecentDocs(string path)
        {
            SHAddToRecentDocs(SHARD_PATHW, path);
        }

        [DllImport("shell32.dll")]
        internal static extern int SHGetDesktopFolder([MarshalAs(UnmanagedType.Interface)] out IShellFolder ppshf);

        [DllImport("shell32.dll")]
        internal static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, int nFolder, ref IntPtr ppidl);

        [DllImport("shell32.dll")]
        internal static extern IntPtr ILCombine(IntPtr pidl1, IntPtr pidl2);

        [DllImport("shell32.dll")]
        internal static extern void ILFree(IntPtr pidl);

        /// <summary>
        /// The last item ID of an ID list: the item relative to its parent folder.
        /// </summary>
        [DllImport("shell32.dll")]
        internal static extern IntPtr ILFindLastID(IntPtr pidl);

        /// <summary>
        /// Empties the recycle bins of all drives (pszRootPath null), asking the user first when
        /// dwFlags is 0.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        internal static extern int SHEmptyRecycleBin(IntPtr hwnd, string pszRootPath, uint dwFlags);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        internal static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        internal static extern int SHFileOperation(ref SHFILEOPSTRUCT32 lpFileOp);

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        internal static extern int StrRetToBSTR(ref STRRET pstr, IntPtr pidl, [MarshalAs(UnmanagedType.BStr)] out string pbstr);
    }
}
