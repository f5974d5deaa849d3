/*
 * Provides extension and static helpers for file system entries: reading Win32 attribute data
 * without throwing, checking whether files, directories or drive roots exist, changing attributes
 * and deleting, and asking the shell for icons, type names, shortcut targets and recent-document
 * entries. FillAttributeInfo drives the fast path, and FileDirExists and GetFileDirInfoFast
 * classify its result with IsFile and IsDir. Most FileSystemInfo overloads just pass FullName to a
 * string-path overload. Link helpers release each COM FolderItem from PathEx after reading it.
 * Shell icon handles are copied into managed icons by TakeIcon and then destroyed.
 */
using Microsoft.VisualBasic.Logging;
using Microsoft.Win32;
using GarteRen.WF.Controls.Drawing;
using GarteRen.WF.Controls.Runtime.Interop;
using GarteRen.WF.Controls.Runtime.InteropServices.ShellProvider;
using GarteRen.WF.Controls.Win32;
using GarteRen.WF.Controls.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace GarteRen.WF.Controls.IO
{
    internal static class FileSystemInfoEx
    {
        /// <summary>
        /// Tests the Win32 directory attribute bit (16). It excludes the "." and ".." entries that
        /// a find search returns for a directory itself and its parent, so those entries never
        /// count as directories.
        /// </summary>
        internal static bool IsDir(NativeMethods.WIN32_FIND_DATA data)
        {
            return (data.dwFileAttributes & 16) != 0
                && !data.cFileName.Equals(".")
                && !data.cFileName.Equals("..");
        }
        /// <summary>
        /// Attribute data carries no file name, so only the directory bit is tested here.
        /// </summary>
        internal static bool IsDir(NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data)
        {
            return (data.fileAttributes & 16) != 0;
        }
        /// <summary>
        /// Any attribute value without the directory bit counts as a file. Callers must pass
        /// attributes from a successful read, because error values are not checked here.
        /// </summary>
        internal static bool IsFile(int attributes)
        {
            return (attributes & (int)FileAttributes.Directory) == 0;
        }
        /// <summary>
        /// Returns 0 on success or a Win32 error code. When tryagain is false it uses
        /// GetFileAttributesEx, and on most failures it retries once through FindFirstFile. The
        /// retry passes true, so the recursion is at most one level deep.
        /// </summary>
        internal static int FillAttributeInfo(string path, ref NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data, bool tryagain)
        {
            int num = 0;
            if (tryagain)
            {
                NativeMethods.WIN32_FIND_DATA win32_FIND_DATA = new NativeMethods.WIN32_FIND_DATA();
                // A trailing separator would make FindFirstFile fail for a directory, so
                // "C:\Temp\" is searched as "C:\Temp".
                string path2 = path.TrimEnd(new char[]
                {
                        Path.DirectorySeparatorChar,
                        Path.AltDirectorySeparatorChar
                });
                // Error mode 1 (SEM_FAILCRITICALERRORS) stops Windows from showing a
                // critical-error dialog, for example for an empty removable drive. The previous
                // mode is restored in the finally block.
                int errorMode = NativeMethods.SetErrorMode(1);
                int result;
                try
                {
                    bool flag = false;
                    SafeFindHandle safeFindHandle = NativeMethods.FindFirstFile(path2, win32_FIND_DATA);
                    try
                    {
                        // For an invalid handle the last error is captured and returned at once,
                        // and the flag marks this case for the cleanup below.
                        if (safeFindHandle.IsInvalid)
                        {
                            flag = true;
                            num = Marshal.GetLastWin32Error();
                            result = num;
                            return result;
                        }
                    }
                    finally
                    {
                        // An exception from Close goes to __Error.WinIOError only when the search
                        // handle was valid. For an invalid handle it is swallowed, so the error
                        // code still reaches the caller.
                        try
                        {
                            safeFindHandle.Close();
                        }
                        catch
                        {
                            if (!flag)
                            {
                                __Error.WinIOError();
                            }
                        }
                    }
                }
                finally
                {
                    // Runs on the early return as well, so the process error mode is never left
                    // changed.
                    NativeMethods.SetErrorMode(errorMode);
                }
                // This is reached only after a valid search, so num is still 0 and the caller gets
                // success with the copied find data.
                data.PopulateFrom(win32_FIND_DATA);
            }
            else
            {
                bool flag2 = false;
                int errorMode = NativeMethods.SetErrorMode(1);
                try
                {
                    // Info level 0 is GetFileExInfoStandard, which fills the
                    // WIN32_FILE_ATTRIBUTE_DATA passed by reference.
                    flag2 = NativeMethods.GetFileAttributesEx(path, 0, ref data);
                }
                finally
                {
                    NativeMethods.SetErrorMode(errorMode);
                }
                if (!flag2)
                {
                    num = Marshal.GetLastWin32Error();
                    // Errors 2, 3 and 21 (file not found, path not found, device not ready) are
                    // returned directly as a definite "not there". Any other error, such as 5 or
                    // 32, goes to the FindFirstFile retry.
                    if (num != 2 && num != 3 && num != 21)
                    {
                        return FileSystemInfoEx.FillAttributeInfo(path, ref data, true);
                    }
                }
            }
            return num;
        }
        /// <summary>
        /// Returns true only when the entry exists and the operation completes. A missing entry, an
        /// exception from the setter, or an unknown operation gives false, because the
        /// NotSupportedException is thrown inside the try and caught.
        /// </summary>
        public static bool TryChangeAttribute(this FileSystemInfo fsi, FileAttributes attribute, AttributeOperations operation)
        {
            try
            {
                if (fsi.Exists)
                {
                    switch (operation)
                    {
                        case AttributeOperations.Add:
                            // The setter is skipped only when every bit of the mask is already
                            // set. With mask ReadOnly|Hidden and only ReadOnly set, the OR still
                            // runs.
                            if ((fsi.Attributes & attribute) != attribute)
                            {
                                fsi.Attributes |= attribute;
                            }
                            break;

                        case AttributeOperations.Remove:
                            // Bits are cleared only when every bit of the mask is set. With mask
                            // ReadOnly|Hidden and only ReadOnly set, nothing is removed.
                            if ((fsi.Attributes & attribute) == attribute)
                            {
                                fsi.Attributes = (FileAttributes)((int)fsi.Attributes & ~((int)attribute));
                            }
                            break;

                        case AttributeOperations.Overwrite:
                            // Replaces the whole attribute set, so bits not in attribute are
                            // cleared.
                            fsi.Attributes = attribute;
                            break;

                        default:
                            throw new NotSupportedException();
                    }
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
        public static bool TryDelete(this FileSystemInfo fsi)
        {
            // Defaults to recursive, so a directory is removed together with its contents.
            return fsi.TryDelete(true);
        }
        /// <summary>
        /// Returns false for a missing entry or any exception. ReadOnly is cleared on the entry
        /// itself first, because deleting a read-only file throws.
        /// </summary>
        public static bool TryDelete(this FileSystemInfo fsi, bool recursive)
        {
            try
            {
                if (fsi.Exists)
                {
                    fsi.TryChangeAttribute(FileAttributes.ReadOnly, AttributeOperations.Remove);
                    if ((fsi is FileInfo))
                    {
                        fsi.Delete();
                        return true;
                    }
                    // Every FileSystemInfo that is not a FileInfo is treated as a DirectoryInfo.
                    if (!(fsi is FileInfo))
                    {
                        ((DirectoryInfo)fsi).Delete(recursive);
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// A plain type test that does not touch the disk.
        /// </summary>
        public static bool IsFile(this FileSystemInfo fsi)
        {
            return fsi is FileInfo;
        }
        public static string GetTypeName(this FileSystemInfo fsi)
        {
            return FileSystemInfoEx.GetTypeName(fsi.FullName);
        }
        /// <summary>
        /// Flag 1024 is SHGFI_TYPENAME. The return value is not checked, so a failed lookup yields
        /// whatever szTypeName holds in the default struct.
        /// </summary>
        public static string GetTypeName(string path)
        {
            SHFILEINFO sHFILEINFO = default(SHFILEINFO);
            Shell32.SHGetFileInfo(path, 0u, ref sHFILEINFO, (uint)Marshal.SizeOf(sHFILEINFO), 1024u);
            return sHFILEINFO.szTypeName;
        }
        public static Icon GetIcon(this FileSystemInfo fsi, IconSize size)
        {
            return FileSystemInfoEx.GetIcon(fsi.FullName, size);
        }
        public static Icon GetIcon(string path, IconSize size)
        {
            SHFILEINFO sHFILEINFO = default(SHFILEINFO);
            // 0x100 is SHGFI_ICON, and the IconSize value is ORed in directly as the size flag. If
            // the shell returns no handle, an existing file falls back to its associated icon, and
            // anything else, such as a directory, gives null.
            uint num = (uint)(0x00000100 | (int)size);
            Shell32.SHGetFileInfo(path, 0u, ref sHFILEINFO, (uint)Marshal.SizeOf(sHFILEINFO), num);
            if (sHFILEINFO.hIcon != IntPtr.Zero)
            {
                return TakeIcon(sHFILEINFO.hIcon);
            }
            if (File.Exists(path))
            {
                return Icon.ExtractAssociatedIcon(path);
            }
            return null;
        }
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);
        /// <summary>
        /// Icon.FromHandle does not own the handle, so the clone gives an independent icon before
        /// DestroyIcon frees the native one. The caller owns the returned Icon.
        /// </summary>
        private static Icon TakeIcon(IntPtr hIcon)
        {
            Icon icon;
            using (Icon tmp = Icon.FromHandle(hIcon))
            {
                icon = (Icon)tmp.Clone();
            }
            DestroyIcon(hIcon);
            return icon;
        }
        public static Icon GetIconAndTypeName(this FileSystemInfo fsi, IconSize size, out string typeName)
        {
            return FileSystemInfoEx.GetIconAndTypeName(fsi.FullName, size, out typeName);
        }
        public static Icon GetIconAndTypeName(string path, IconSize size, out string typeName)
        {
            SHFILEINFO sHFILEINFO = default(SHFILEINFO);
            // Requests the icon (256) and type name (1024) in one shell call. Large adds 0 (large
            // icon), and any other size adds 1 (small icon).
            uint num = 256u | 1024u;
            // The out parameter must be set before any return, and the shell result replaces it
            // below.
            typeName = "";
            if (size == IconSize.Large)
            {
                num |= 0u;
            }
            else
            {
                num |= 1u;
            }
            Shell32.SHGetFileInfo(path, 0u, ref sHFILEINFO, (uint)Marshal.SizeOf(sHFILEINFO), num);
            typeName = sHFILEINFO.szTypeName;
            if (sHFILEINFO.hIcon != IntPtr.Zero)
            {
                return TakeIcon(sHFILEINFO.hIcon);
            }
            if (File.Exists(path))
            {
                return Icon.ExtractAssociatedIcon(path);
            }
            return null;
        }
        public static bool IsLink(this FileSystemInfo fsi)
        {
            return FileSystemInfoEx.IsLink(fsi.FullName);
        }
        /// <summary>
        /// Returns false when PathEx finds no shell item. The COM item is released as soon as
        /// IsLink has been read.
        /// </summary>
        public static bool IsLink(string path)
        {
            bool flag = false;
            Runtime.Interop.Shell32.FolderItem item = PathEx.GetItem(path);
            if (item != null)
            {
                flag = item.IsLink;
                Marshal.ReleaseComObject(item);
            }
            return flag;
        }
        public static bool IsLinkToFile(this FileSystemInfo fsi)
        {
            return FileSystemInfoEx.IsLinkToFile(fsi.FullName);
        }
        /// <summary>
        /// True only when the target is a file-system item that is not a folder. A link to a
        /// virtual shell folder fails this test but passes IsLinkToDirectory, which checks only
        /// IsFolder.
        /// </summary>
        public static bool IsLinkToFile(string path)
        {
            bool flag = false;
            Runtime.Interop.Shell32.FolderItem linkTarget = PathEx.GetLinkTarget(path);
            if (linkTarget != null)
            {
                flag = (linkTarget.IsFileSystem && !linkTarget.IsFolder);
                Marshal.ReleaseComObject(linkTarget);
            }
            return flag;
        }
        public static bool IsLinkToDirectory(this FileSystemInfo fsi)
        {
            return FileSystemInfoEx.IsLinkToDirectory(fsi.FullName);
        }
        public static bool IsLinkToDirectory(string path)
        {
            bool flag = false;
            Runtime.Interop.Shell32.FolderItem linkTarget = PathEx.GetLinkTarget(path);
            if (linkTarget != null)
            {
                flag = linkTarget.IsFolder;
                Marshal.ReleaseComObject(linkTarget);
            }
            return flag;
        }
        public static Runtime.Interop.Shell32.FolderItem GetLinkTarget(this FileSystemInfo fsi)
        {
            return FileSystemInfoEx.GetLinkTarget(fsi.FullName);
        }
        /// <summary>
        /// The caller receives the COM object and must release it with Marshal.ReleaseComObject, as
        /// the other helpers here do.
        /// </summary>
        public static Runtime.Interop.Shell32.FolderItem GetLinkTarget(string pathLink)
        {
            return PathEx.GetLinkTarget(pathLink);
        }
        public static string GetLinkTargetPath(this FileSystemInfo fsi)
        {
            return FileSystemInfoEx.GetLinkTargetPath(fsi.FullName);
        }
        /// <summary>
        /// Returns null when the link target cannot be resolved.
        /// </summary>
        public static string GetLinkTargetPath(string pathLink)
        {
            string result = null;
            Runtime.Interop.Shell32.FolderItem linkTarget = PathEx.GetLinkTarget(pathLink);
            if (linkTarget != null)
            {
                result = linkTarget.Path;
                Marshal.ReleaseComObject(linkTarget);
            }
            return result;
        }
        public static string GetLinkTargetPathToFile(this FileSystemInfo fsi)
        {
            return FileSystemInfoEx.GetLinkTargetPathToFile(fsi.FullName);
        }
        /// <summary>
        /// The link is resolved twice: once in IsLinkToFile and again in GetLinkTargetPath.
        /// </summary>
        public static string GetLinkTargetPathToFile(string pathLink)
        {
            if (FileSystemInfoEx.IsLinkToFile(pathLink))
            {
                return FileSystemInfoEx.GetLinkTargetPath(pathLink);
            }
            return null;
        }
        public static string GetLinkTargetPathToDirectory(this FileSystemInfo fsi)
        {
            return FileSystemInfoEx.GetLinkTargetPathToDirectory(fsi.FullName);
        }
        public static string GetLinkTargetPathToDirectory(string pathLink)
        {
            if (FileSystemInfoEx.IsLinkToDirectory(pathLink))
            {
                return FileSystemInfoEx.GetLinkTargetPath(pathLink);
            }
            return null;
        }
        /// <summary>
        /// With no destination directory, false is passed for the name-append flag. Naming a
        /// destination passes true.
        /// </summary>
        public static string CreateShortcut(this FileSystemInfo fsi)
        {
            return PathEx.CreateShortcut(fsi.FullName, null, false);
        }
        public static string CreateShortcut(this FileSystemInfo fsi, string destinationDirLink)
        {
            return PathEx.CreateShortcut(fsi.FullName, destinationDirLink, true);
        }
        public static string CreateShortcut(this FileSystemInfo fsi, bool appendNameShortcut)
        {
            return PathEx.CreateShortcut(fsi.FullName, null, appendNameShortcut);
        }
        public static string CreateShortcut(this FileSystemInfo fsi, string destinationDirLink, bool appendNameShortcut)
        {
            return PathEx.CreateShortcut(fsi.FullName, destinationDirLink, appendNameShortcut);
        }
        public static void AddToRecent(this FileSystemInfo fsi)
        {
            FileSystemInfoEx.AddToRecent(fsi.FullName);
        }
        /// <summary>
        /// The path is expanded against the current directory before it is passed to the shell.
        /// </summary>
        public static void AddToRecent(string path)
        {
            Shell32.SHAddToRecentDocs(Path.GetFullPath(path));
        }
        public static bool FileDirExists(string fullPath, bool checkDrive)
        {
            bool flag;
            return FileSystemInfoEx.FileDirExists(fullPath, checkDrive, out flag);
        }
        /// <summary>
        /// isFile stays false unless the attribute read succeeds and the directory bit is clear.
        /// When the read fails and checkDrive is set, a drive path is matched case-insensitively
        /// against DriveInfo.Name, so "c:\" matches "C:\" but "C:" does not.
        /// </summary>
        public static bool FileDirExists(string fullPath, bool checkDrive, out bool isFile)
        {
            isFile = false;
            NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data = default(NativeMethods.WIN32_FILE_ATTRIBUTE_DATA);
            if (FileSystemInfoEx.FillAttributeInfo(fullPath, ref data, false) == 0)
            {
                isFile = FileSystemInfoEx.IsFile(data.fileAttributes);
                if (isFile)
                {
                    return true;
                }
                if (FileSystemInfoEx.IsDir(data))
                {
                    return true;
                }
            }
            return checkDrive
                && PathEx.IsPathDrive(fullPath)
                && (
                    from d in DriveInfo.GetDrives()
                    where d.Name.ToLower() == fullPath.ToLower()
                    select d
                ).Any<DriveInfo>();
        }
        /// <summary>
        /// Returns null for a missing entry or a failed read. Unlike FileDirExists, it has no
        /// drive-root fallback.
        /// </summary>
        public static FileDirInfo GetFileDirInfoFast(string fullPath)
        {
            FileDirInfo result = null;
            NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data = default(NativeMethods.WIN32_FILE_ATTRIBUTE_DATA);
            if (FileSystemInfoEx.FillAttributeInfo(fullPath, ref data, false) == 0)
            {
                bool isFile = FileSystemInfoEx.IsFile(data.fileAttributes);
                if (isFile || FileSystemInfoEx.IsDir(data))
                {
                    result = new FileDirInfo(data, fullPath, isFile, 0);
                }
            }
            return result;
        }
    }
}
