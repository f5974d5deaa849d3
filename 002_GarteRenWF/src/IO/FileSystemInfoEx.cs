/*
 * Extension and helper methods for paths and FileSystemInfo objects: fast existence and attribute
 * lookups, attribute changes, tolerant deletion, shell type names and icons, shortcut resolution
 * and creation, and recent-document registration. FillAttributeInfo is the shared core of the fast
 * lookups and of FileDirInfo.Refresh. It returns 0 on success or a Win32 error code, trying
 * GetFileAttributesEx first and FindFirstFile for other errors. Icons and type names come from
 * SHGetFileInfo, and link queries use COM FolderItem objects from PathEx, which each method
 * releases after reading. GetLinkTarget is the exception and hands its object to the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using GarteRen.WF.Controls.IO;
using GarteRen.WF.Drawing;
using GarteRen.WF.Runtime.Interop.Shell32;
using GarteRen.WF.Runtime.InteropServices;
using GarteRen.WF.Win32;
using GarteRen.WF.Win32.SafeHandles;

namespace GarteRen.WF.IO
{
    public static class FileSystemInfoEx
    {
        /// <summary>
        /// Shell flag values ORed into the SHGetFileInfo request.
        /// </summary>
        private const uint SHGFI_SMALLICON = 0x1;
        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_TYPENAME = 0x400;

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        #region Internal
        /// <summary>
        /// Find data also returns the "." and ".." entries, which carry the directory bit but are
        /// not counted as directories here.
        /// </summary>
        internal static bool IsDir(NativeMethods.WIN32_FIND_DATA data)
        {
            return ((data.dwFileAttributes & (int)FileAttributes.Directory) != 0) && 
                !data.cFileName.Equals(".") && 
                !data.cFileName.Equals("..");
        }

        internal static bool IsDir(NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data)
        {
            return (data.fileAttributes & (int)FileAttributes.Directory) != 0;
        }

        /// <summary>
        /// Anything without the directory bit counts as a file, including a zeroed attribute block.
        /// </summary>
        internal static bool IsFile(int attributes)
        {
            return (attributes & (int)FileAttributes.Directory) == 0;
        }

        /// <summary>
        /// Fills data for path and returns 0 on success or the Win32 error code; the FindFirstFile
        /// route selected by tryagain is entered only by recursion from the GetFileAttributesEx
        /// route.
        /// </summary>
        internal static int FillAttributeInfo(string path, ref NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data, bool tryagain)
        {
            int dataInitialised = 0;
            if (tryagain)
            {
                // someone has a handle to the file open, or other error
                NativeMethods.WIN32_FIND_DATA findData = new NativeMethods.WIN32_FIND_DATA();

                // Trailing separators are trimmed so the search names the entry itself, e.g.
                // "C:\Temp\" becomes "C:\Temp".
                string stringBuilder = path.TrimEnd(new char[]
				{
					Path.DirectorySeparatorChar, 
					Path.AltDirectorySeparatorChar
				});
                // Error mode 1 suppresses the system critical-error dialog, such as for a drive
                // with no media; the previous mode is restored in finally on every path.
                int oldMode = NativeMethods.SetErrorMode(1);
                try
                {
                    bool flag = false;
                    SafeFindHandle handle = NativeMethods.FindFirstFile(stringBuilder, findData);
                    try
                    {
                        // An invalid handle returns the last Win32 error, and the flag makes the
                        // finally block swallow any exception from closing that handle so the
                        // error code still comes back.
                        if (handle.IsInvalid)
                        {
                            flag = true;
                            dataInitialised = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                            return dataInitialised;
                        }
                    }
                    finally
                    {
                        try
                        {
                            handle.Close();
                        }
                        catch
                        {
                            if (!flag)
                                throw;
                        }
                    }
                }
                finally
                {
                    NativeMethods.SetErrorMode(oldMode);
                }
                // Reached only when the search found the entry; its find data is copied into the
                // attribute block.
                data.PopulateFrom(findData);
            }
            else
            {
                bool getDataResut = false; 
                int oldMode = NativeMethods.SetErrorMode(1);
                try
                {
                    // Level 0 asks for the standard attribute block.
                    getDataResut = NativeMethods.GetFileAttributesEx(path, 0, ref data);
                }
                finally
                {
                    NativeMethods.SetErrorMode(oldMode);
                }
                if (!getDataResut)
                {
                    dataInitialised = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                    // Errors 2, 3 and 21 are returned as they are; any other error gets exactly
                    // one retry through FindFirstFile, whose result replaces this code.
                    if (dataInitialised != 2 && dataInitialised != 3 && dataInitialised != 21)
                    {
                        return FillAttributeInfo(path, ref data, true);
                    }
                }
            }
            return dataInitialised;
        }

        #endregion
        #region Methods

        #region Attributes

        /// <summary>
        /// Returns true when the item exists and the operation finishes. A missing item or any
        /// exception gives false, including the NotSupportedException raised for an unknown
        /// operation.
        /// </summary>
        public static bool TryChangeAttribute(this FileSystemInfo fsi, FileAttributes attribute, AttributeOperations operation)
        {
            try
            {
                if (fsi.Exists)
                {
                    switch(operation)
                    {
                        case AttributeOperations.Add:
                            // Add writes only when at least one bit of attribute is missing;
                            // Remove below writes only when every bit of it is already set.
                            if((fsi.Attributes & attribute) != attribute)
                            {
                                fsi.Attributes |= attribute;
                            }
                            break;

                        case AttributeOperations.Remove:
                            if ((fsi.Attributes & attribute) == attribute)
                            {
                                fsi.Attributes = (fsi.Attributes & ~attribute);
                            }
                            break;

                        case AttributeOperations.Overwrite:
                            // Overwrite replaces every attribute, e.g. passing Hidden also clears
                            // ReadOnly and Archive.
                            fsi.Attributes = attribute;
                            break;

                        default:
                            throw new NotSupportedException();
                    }
                    return true;                   
                }
            }
            catch { }
            return false;
        }

        #endregion
        #region Delete

        public static bool TryDelete(this FileSystemInfo fsi)
        {
            return TryDelete(fsi, true);
        }

        /// <summary>
        /// Deletes the file at filePath as FileInfoEx.TryDelete does: false for an empty path, a
        /// missing file or an error.
        /// </summary>
        public static bool TryDelete(this string filePath)
        {
            return FileInfoEx.TryDelete(filePath);
        }

        /// <summary>
        /// recursive is passed to DirectoryInfo.Delete, and the one-argument overload passes true.
        /// The result is true only after a Delete call returns; missing items and exceptions give
        /// false.
        /// </summary>
        public static bool TryDelete(this FileSystemInfo fsi, bool recursive)
        {
            try
            {
                if (fsi.Exists)
                {
                    // Remove readonly, s'il y a
                    fsi.TryChangeAttribute(FileAttributes.ReadOnly, AttributeOperations.Remove);
                    // ReadOnly is removed first so a read-only file can be deleted; the file or
                    // folder branch is chosen by the object's type, not by its attributes.
                    if (fsi.IsFile())
                    {
                        // Fichier
                        (fsi as FileInfo).Delete();
                        return true;
                    }
                    else if (!fsi.IsFile())
                    {
                        // Dossier
                        (fsi as DirectoryInfo).Delete(recursive);
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        #endregion
        #region Type name

        /// <summary>
        /// Decided by the object's type only; nothing is read from disk.
        /// </summary>
        public static bool IsFile(this FileSystemInfo fsi)
        {
            return fsi is FileInfo;
        }

        public static string GetTypeName(this FileSystemInfo fsi)
        {
            return GetTypeName(fsi.FullName);
        }

        public static string GetTypeName(string path)
        {
            Runtime.InteropServices.ShellProvider.SHFILEINFO shf = new Runtime.InteropServices.ShellProvider.SHFILEINFO();
            // The shell reads the item at path, and the type name is taken straight from the
            // filled structure.
            Runtime.InteropServices.ShellProvider.Shell32.SHGetFileInfo(path, 0, ref shf, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shf), SHGFI_TYPENAME);
            return shf.szTypeName;
        }

        #endregion
        #region Icon

        public static Icon GetIcon(this FileSystemInfo fsi, IconSize size)
        {
            return GetIcon(fsi.FullName, size);
        }

        public static Icon GetIcon(string path, IconSize size)
        {
            Runtime.InteropServices.ShellProvider.SHFILEINFO shf = new Runtime.InteropServices.ShellProvider.SHFILEINFO();
            // size is ORed into the flags as its own value, unlike GetIconAndTypeName, which turns
            // any nonzero size into the small-icon flag.
            uint flags = SHGFI_ICON | (uint)size;

            Runtime.InteropServices.ShellProvider.Shell32.SHGetFileInfo(path, 0, ref shf, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shf), flags);
            if (shf.hIcon != IntPtr.Zero)
            {
                Icon icon = (Icon)Icon.FromHandle(shf.hIcon).Clone();
                DestroyIcon(shf.hIcon);
                return icon;
            }
            else if (File.Exists(path))
            {
                // When the shell returns no icon handle, an existing file falls back to its
                // associated icon; folders and missing paths get null.
                return Icon.ExtractAssociatedIcon(path);
            }
            return null;
        }

        public static Icon GetIconAndTypeName(this FileSystemInfo fsi, IconSize size, out string typeName)
        {
            return GetIconAndTypeName(fsi.FullName, size, out typeName);
        }

        public static Icon GetIconAndTypeName(string path, IconSize size, out string typeName)
        {
            Runtime.InteropServices.ShellProvider.SHFILEINFO shf = new Runtime.InteropServices.ShellProvider.SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_TYPENAME;
            typeName = "";

            // A size of 0 leaves the default large icon; any other value adds the small-icon flag.
            if ((int)size == 0)
            {
                flags |= 0;
            }
            else
            {
                flags |= SHGFI_SMALLICON;
            }

            Runtime.InteropServices.ShellProvider.Shell32.SHGetFileInfo(path, 0, ref shf, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shf), flags);
            // typeName is set even when no icon is found.
            typeName = shf.szTypeName;
            if (shf.hIcon != IntPtr.Zero)
            {
                Icon icon = (Icon)Icon.FromHandle(shf.hIcon).Clone();
                DestroyIcon(shf.hIcon);
                return icon;
            }
            else if (File.Exists(path))
            {
                return Icon.ExtractAssociatedIcon(path);
            }
            return null;
        }

        #endregion
        #region Links

        public static bool IsLink(this FileSystemInfo fsi)
        {
            return IsLink(fsi.FullName);
        }

        /// <summary>
        /// Asks the shell instead of checking the extension, and releases the COM item right after
        /// reading its link flag; a path the shell cannot resolve counts as not a link.
        /// </summary>
        public static bool IsLink(string path)
        {
            bool isLink = false;

            FolderItem fiItem = PathEx.GetItem(path);

            if (fiItem != null)
            {
                isLink = fiItem.IsLink;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(fiItem);
            }
            return isLink;
        }

        public static bool IsLinkToFile(this FileSystemInfo fsi)
        {
            return IsLinkToFile(fsi.FullName);
        }

        public static bool IsLinkToFile(string path)
        {
            bool isLink = false;

            FolderItem fiLink = PathEx.GetLinkTarget(path);

            if (fiLink != null)
            {
                // True only for targets inside the file system that are not folders; a link that
                // cannot be resolved gives false.
                isLink = fiLink.IsFileSystem && !fiLink.IsFolder;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(fiLink);
            }

            return isLink;
        }

        public static bool IsLinkToDirectory(this FileSystemInfo fsi)
        {
            return IsLinkToDirectory(fsi.FullName);
        }

        public static bool IsLinkToDirectory(string path)
        {
            bool isLink = false;

            FolderItem fiLink = PathEx.GetLinkTarget(path);

            if (fiLink != null)
            {
                // Any folder target counts here, including shell folders outside the file system.
                isLink = fiLink.IsFolder;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(fiLink);
            }

            return isLink;
        }

        public static FolderItem GetLinkTarget(this FileSystemInfo fsi)
        {
            return GetLinkTarget(fsi.FullName);
        }

        /// <summary>
        /// The COM object is not released here: the caller owns it and releases it with
        /// Marshal.ReleaseComObject, as the other link methods do.
        /// </summary>
        public static FolderItem GetLinkTarget(string pathLink)
        {
            return PathEx.GetLinkTarget(pathLink);
        }

        public static string GetLinkTargetPath(this FileSystemInfo fsi)
        {
            return GetLinkTargetPath(fsi.FullName);
        }

        /// <summary>
        /// Returns null when the target cannot be resolved.
        /// </summary>
        public static string GetLinkTargetPath(string pathLink)
        {
            string target = null;

            FolderItem fiLink = PathEx.GetLinkTarget(pathLink);

            if (fiLink != null)
            {
                target = fiLink.Path;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(fiLink);
            }

            return target;
        }

        public static string GetLinkTargetPathToFile(this FileSystemInfo fsi)
        {
            return GetLinkTargetPathToFile(fsi.FullName);
        }

        public static string GetLinkTargetPathToFile(string pathLink)
        {
            // The link is resolved twice, once for the kind test and once for the path.
            if (IsLinkToFile(pathLink))
            {
                return GetLinkTargetPath(pathLink);
            }
            return null;
        }

        public static string GetLinkTargetPathToDirectory(this FileSystemInfo fsi)
        {
            return GetLinkTargetPathToDirectory(fsi.FullName);
        }

        public static string GetLinkTargetPathToDirectory(string pathLink)
        {
            if (IsLinkToDirectory(pathLink))
            {
                return GetLinkTargetPath(pathLink);
            }
            return null;
        }

        #endregion
        #region Shortcuts

        /// <summary>
        /// Passes null and false on to PathEx.CreateShortcut for the destination and
        /// appendNameShortcut; the destination-only overload always passes true.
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

        #endregion
        #region Recents

        public static void AddToRecent(this FileSystemInfo fsi)
        {
            AddToRecent(fsi.FullName);
        }

        public static void AddToRecent(string path)
        {
            // A relative path is made absolute against the current directory before it goes to the
            // shell.
            Runtime.InteropServices.ShellProvider.Shell32.SHAddToRecentDocs(Path.GetFullPath(path));
        }

        #endregion
        #region Exists & Infos

        public static bool FileDirExists(string fullPath, bool checkDrive)
        {
            bool isFile;
            return FileDirExists(fullPath, checkDrive, out isFile);
        }

        /// <summary>
        /// isFile is true only when the lookup succeeded on a file; it stays false for folders,
        /// drives and failures.
        /// </summary>
        public static bool FileDirExists(string fullPath, bool checkDrive, out bool isFile)
        {
            isFile = false;
            NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data = new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA();
            int initialized = FillAttributeInfo(fullPath, ref data, false);
            if (initialized == 0)
            {
                isFile = IsFile(data.fileAttributes);
                if (isFile)
                {
                    return true;
                }
                else if (IsDir(data))
                {
                    return true;
                }
            }
            // Fallback for drives the attribute lookup missed: DriveInfo.Name ends with a
            // separator, so "c:\" matches drive "C:\" case-insensitively but "C:" does not.
            return (checkDrive && PathEx.IsPathDrive(fullPath) && DriveInfo.GetDrives().Any(d => d.Name.ToLower() == fullPath.ToLower()));
        }

        /// <summary>
        /// Returns null when the path is missing or cannot be read; otherwise the FileDirInfo holds
        /// the fetched attributes with Id 0 and derives its other values on demand.
        /// </summary>
        public static FileDirInfo GetFileDirInfoFast(string fullPath)
        {
            FileDirInfo fileInfo = null;
            NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data = new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA();
            int initialized = FillAttributeInfo(fullPath, ref data, false);
            if (initialized == 0)
            {
                bool isFile = IsFile(data.fileAttributes);
                if (isFile || IsDir(data))
                {
                    fileInfo = new FileDirInfo(data, fullPath, isFile, 0);
                }
            }
            return fileInfo;
        }

        #endregion

        #endregion

    }

}
