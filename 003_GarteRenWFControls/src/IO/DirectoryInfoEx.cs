/*
 * Extension methods and path helpers for Windows directories: they check whether a directory has
 * contents, list entries, copy trees, build zip archives, and delete or empty folders. Each public
 * copy or archive overload, sync or async, fills in default settings and calls a matching Work or
 * AsyncWork method. That method builds a ProgressHelper and calls one shared Execute routine with
 * an async flag, and the sync wrappers block on the returned task. Copy and archive both use the
 * recursive Enums list and cut each entry's source prefix at FullPath(di).Length to get relative
 * paths. During a copy, the ProgressHelper holds the shared state between steps: operation counts,
 * the last per-item exception and the Cancel flag.
 */
using GarteRen.WF.Controls.Win32;
using GarteRen.WF.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using GarteRen.WF.IO;

namespace GarteRen.WF.Controls.IO
{
    /// <summary>
    /// All members are static helpers. Most public ones are extension methods on DirectoryInfo, and
    /// a few take a raw path string instead.
    /// </summary>
    internal static class DirectoryInfoEx
    {
        /// <summary>
        /// Scans one directory level with FindFirstFile/FindNextFile and stops at the first
        /// matching entry. checkDirectory true matches a directory, false matches a file, and null
        /// matches either. Matching is done by FileSystemInfoEx.IsDir and IsFile, so their rules
        /// decide which entries count.
        /// </summary>
        public static bool HasFileDirectory(string fullPath, bool? checkDirectory)
        {
            bool result = false;
            // Appends "*" after a trailing separator, so "C:\data" becomes "C:\data\*" and every
            // entry inside the folder is listed.
            string searchPattern = PathEx.AddEndingSeparator(fullPath) + "*";
            NativeMethods.WIN32_FIND_DATA win32FindData;
            win32FindData = new NativeMethods.WIN32_FIND_DATA();
            SafeFindHandle hFindFile = NativeMethods.FindFirstFile(searchPattern, win32FindData);
            int hr;
            // An invalid handle means the first lookup failed. Not-found and no-more-files errors
            // mean there is nothing to report, so the method returns false. Any other code goes to
            // __Error.WinIOError with the path.
            if (hFindFile.IsInvalid)
            {
                hr = Marshal.GetLastWin32Error();
                hFindFile.Dispose();
                switch (hr)
                {
                    case NativeMethods.ERROR_FILE_NOT_FOUND:
                    case NativeMethods.ERROR_NO_MORE_FILES:
                    case NativeMethods.ERROR_PATH_NOT_FOUND:
                        return false;
                    default:
                        __Error.WinIOError(hr, fullPath);
                        break;
                }
            }
            // The first entry is already in win32FindData from FindFirstFile, so the loop body
            // runs before the first FindNextFile call.
            do
            {
                if (checkDirectory == true)
                {
                    if (FileSystemInfoEx.IsDir(win32FindData))
                    {
                        result = true;
                        break;
                    }
                }
                else if (checkDirectory == false)
                {
                    if (FileSystemInfoEx.IsFile(win32FindData.dwFileAttributes))
                    {
                        result = true;
                        break;
                    }
                }
                else
                {
                    if (FileSystemInfoEx.IsDir(win32FindData) || FileSystemInfoEx.IsFile(win32FindData.dwFileAttributes))
                    {
                        result = true;
                        break;
                    }
                }
            }
            while (NativeMethods.FindNextFile(hFindFile, win32FindData));
            // The error code is read right after the loop and before Dispose, because a later
            // Win32 call could overwrite it. ERROR_SUCCESS and ERROR_NO_MORE_FILES are the normal
            // ways a scan ends.
            hr = Marshal.GetLastWin32Error();
            hFindFile.Dispose();
            switch (hr)
            {

                case NativeMethods.ERROR_SUCCESS:
                case NativeMethods.ERROR_NO_MORE_FILES:
                    break;
                default:
                    __Error.WinIOError(hr, fullPath);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Recursion entry point for one directory. It lists the directory in full, and with
        /// continueError true it turns a failure into a progress notice instead of an exception.
        /// Because each subdirectory is listed through this wrapper, a failure in one subtree ends
        /// only that subtree. Entries already added stay in the list, and the parent goes on with
        /// its next sibling.
        /// </summary>
        private static void Enums(this DirectoryInfo di, List<FileSystemInfo> fsi, bool appendFiles, bool continueError, ProgressHelper progressHelper)
        {
            try
            {
                // Always recursive: the SearchOption parameter exists only on the inner overload
                // and is set to AllDirectories here.
                Enums(di, fsi, appendFiles, continueError, progressHelper, SearchOption.AllDirectories);
            }
            catch (Exception ex)
            {
                // With continueError false, the original exception is rethrown unchanged and the
                // whole enumeration stops.
                if (!continueError)
                    throw;
                if (progressHelper != null)
                {
                    // The error's message becomes the outer exception's message, and the failing
                    // directory's full path travels as the message of the inner exception.
                    progressHelper.CopyDirectoryException = new Exception(ex.Message, new Exception(di.FullName));
                    progressHelper.SendArgs();
                }
            }
        }
        /// <summary>
        /// Builds a depth-first, pre-order list: each directory is added before its contents. With
        /// files included, a directory's own files come before its subdirectories. Example: root
        /// holding a.txt and sub\b.txt yields [a.txt, sub, sub\b.txt].
        /// </summary>
        private static void Enums(this DirectoryInfo di, List<FileSystemInfo> fsi, bool appendFiles, bool continueError, ProgressHelper progressHelper, SearchOption searchOption)
        {

            // When appendFiles is false, only directories are added, but the recursion still walks
            // the whole tree.
            if (appendFiles)
            {
                foreach (FileInfo fi in di.GetFiles())
                {
                    fsi.Add(fi);
                }

                foreach (DirectoryInfo dii in di.GetDirectories())
                {
                    fsi.Add(dii);
                    // This calls the catching wrapper above, not this method directly, so
                    // continueError applies to each subdirectory separately.
                    if (searchOption == SearchOption.AllDirectories)
                        Enums(dii, fsi, appendFiles, continueError, progressHelper);
                }
            }
            else
            {
                foreach (DirectoryInfo dii in di.GetDirectories())
                {
                    fsi.Add(dii);
                    if (searchOption == SearchOption.AllDirectories)
                        Enums(dii, fsi, appendFiles, continueError, progressHelper);
                }
            }
        }
        /// <summary>
        /// Joins a folder and a pattern. If the result ends in a directory or volume separator, "*"
        /// is added so that something is still searched for. Example: "C:\data" with "sub\" gives
        /// "C:\data\sub\*". A rooted pattern replaces fullPath, as Path.Combine does.
        /// </summary>
        private static string GetFullSearchString(string fullPath, string searchPattern)
        {

            string fullSearchString = Path.Combine(fullPath, searchPattern);
            char tmpChar = fullSearchString[fullSearchString.Length - 1];
            // Reads the last character, so fullSearchString must not be empty. A non-empty
            // pattern, as EnumsFast ensures, keeps it non-empty.
            if (PathEx.IsDirectorySeparator(tmpChar) || tmpChar == Path.VolumeSeparatorChar)
                fullSearchString = fullSearchString + '*';
            return fullSearchString;
        }
        /// <summary>
        /// Returns the part of the search string after its directory prefix. Example:
        /// "C:\data\*.txt" with "C:\data" gives "*.txt". With a root prefix such as "C:\", which
        /// already ends in a separator, it gives "*.txt" from "C:\*.txt".
        /// </summary>
        private static string GetNormalizedSearchCriteria(string fullSearchString, string fullPathMod)
        {
            string searchCriteria = null;
            // A prefix that ends in a separator already covers it. Otherwise one extra character
            // is skipped so the separator is not kept in the criteria.
            if (PathEx.IsDirectorySeparator(fullPathMod[fullPathMod.Length - 1]))
                searchCriteria = fullSearchString.Substring(fullPathMod.Length);
            else
                searchCriteria = fullSearchString.Substring(fullPathMod.Length + 1);
            return searchCriteria;
        }

        /// <summary>
        /// Sync copy path. It runs the shared copy routine with async false and a token that never
        /// cancels, then blocks on it. GetAwaiter().GetResult() rethrows the first exception
        /// directly instead of wrapping it in an AggregateException.
        /// </summary>
        private static void CopyToWork(this DirectoryInfo di, string destinationDirectory, bool continueError, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph;
            ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Copy);

            CopyToExecute(di, destinationDirectory, continueError, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }


        private static string ArchiveFolderWork(this DirectoryInfo di, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph;
            ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveFolder);

            // Reading .Result blocks the caller. Any failure comes out wrapped in an
            // AggregateException, unlike the GetAwaiter().GetResult() calls in the other sync
            // wrappers.
            return ArchiveFolderExecute(di, level, ph, bufferSize, CancellationToken.None, false).Result;
        }

        /// <summary>
        /// Sync archive path to a zip path the caller chooses. It blocks until the archive is
        /// written.
        /// </summary>
        private static void ArchiveFolderWork(this DirectoryInfo di, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph;
            ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveFolder);

            ArchiveFolderExecute(di, destinationFilePath, level, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Copies the whole tree under di into destinationDirectory. It enumerates first, so
        /// entries created during the copy are not picked up. Destination folders are created as
        /// needed. Each entry counts as one operation in the progress numbers, from 1 up to
        /// enums.Length, and files and directories count the same.
        /// </summary>
        private static async Task CopyToExecute(this DirectoryInfo di, string destinationDirectory, bool continueError, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {

            FileSystemInfo[] enums;
            enums = Enums(di, true, continueError, progressHelper);
            // FullPath always ends with one separator, except for a root, which keeps its own.
            // Cutting at this length therefore leaves a relative path with no leading separator,
            // which Path.Combine will not treat as rooted. Example: di "C:\src" gives length 7,
            // and "C:\src\sub\a.txt" becomes "sub\a.txt", then "D:\dst\sub\a.txt".
            int sourcePathFolderLength = FullPath(di).Length;
            string tmpPathAppend = "";
            string destinationPath = "";
            int operationNumber = 1;
            int opertationsCount = enums.Length;

            foreach (FileSystemInfo fsi in enums)
            {
                tmpPathAppend = fsi.FullName.Substring(sourcePathFolderLength);
                destinationPath = Path.Combine(destinationDirectory, tmpPathAppend);
                // Files and folders go to separate branches below. Only file copies are wrapped in
                // the continueError handling.
                if (FileSystemInfoEx.IsFile(fsi))
                {

                    // The previous item's error is cleared before each file. Cancel is checked
                    // before the copy starts, so a request raised during one file stops the loop
                    // at the next file.
                    if (progressHelper != null)
                    {
                        progressHelper.CopyDirectoryException = null;
                        if (progressHelper.Cancel)
                            break;
                        // For files the executed-operations count is passed through unchanged,
                        // while the directory branch adds one to it.
                        progressHelper.UpdateCounts(operationNumber++, opertationsCount, progressHelper.ExecutedOperations);
                    }

                    // The parent folder is created even when the pre-order list has already made
                    // it. CreateDirectory runs outside the try, so a failure here propagates even
                    // when continueError is true.
                    CreateDirectory(Path.GetDirectoryName(destinationPath));
                    try
                    {
                        // Awaiting inside the try means errors from an async copy reach the catch
                        // below, like errors thrown straight from the call.
                        Task task = FileInfoEx.CopyToExecute((FileInfo)fsi, destinationPath, progressHelper, bufferSize, cancellationToken, async);
                        if(async)
                        await task;

                    }
                    catch (Exception ex)
                    {
                        // With continueError true, the failed file is reported and the loop goes
                        // on to the next entry.
                        if (!continueError)
                            throw;
                        if (progressHelper != null)
                        {
                            // The inner message joins the source and destination paths with
                            // Path.PathSeparator (';' on Windows), so a handler can split it into
                            // the two paths.
                            progressHelper.CopyDirectoryException = new Exception(ex.Message, new Exception(fsi.FullName + Path.PathSeparator + destinationPath));
                            progressHelper.SendArgs();
                        }
                    }
                }
                else
                {
                    // Directories are created up front, so empty source folders also appear in the
                    // destination.
                    CreateDirectory(destinationPath);
                    if (progressHelper != null)
                    {
                        progressHelper.CopyDirectoryException = null;
                        // Unlike the file branch, this branch reports progress itself and checks
                        // Cancel only after sending, so the folder just created stays in place.
                        progressHelper.UpdateCounts(operationNumber++, opertationsCount, progressHelper.ExecutedOperations + 1);
                        progressHelper.SendArgs();
                        if (progressHelper.Cancel)
                            break;

                    }
                }

            }
        }



        /// <summary>
        /// Zips the whole tree under di and returns the path of the zip it wrote. Entry names come
        /// from the same prefix-length cut as CopyToExecute.
        /// </summary>
        private static async Task<string> ArchiveFolderExecute(this DirectoryInfo di, CompressionLevel level, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            string destinationFilePath;
            // The zip is named after the folder and placed next to it. A folder with no parent, a
            // root, gets its zip placed inside itself instead.
            if (di.Parent != null)
                destinationFilePath = Path.Combine(di.Parent.FullName, di.Name + ".zip");
            else
                destinationFilePath = Path.Combine(di.FullName, di.Name + ".zip");
            // The candidate name is passed through PathEx.GenerateSequentialFileName, and the path
            // it returns is both written to and returned to the caller.
            destinationFilePath = PathEx.GenerateSequentialFileName(destinationFilePath);


            List<FileSystemInfo> fileInfos;
            // This enumeration uses continueError false and no progress helper, so any listing
            // error ends the archive before writing starts.
            fileInfos = new List<FileSystemInfo>(Enums(di, true));
            int sourcePathFolderLength = FullPath(di).Length;
            Task task = ArchiveHelper.ArchiveEntriesExecute(fileInfos, sourcePathFolderLength, destinationFilePath, level, progressHelper, bufferSize, cancellationToken, async);
            if (async)
                await task;
            else
                task.GetAwaiter().GetResult();

            return destinationFilePath;
        }

        /// <summary>
        /// Same as the overload above, but it writes to the given destinationFilePath and returns
        /// nothing.
        /// </summary>
        private static async Task ArchiveFolderExecute(this DirectoryInfo di, string destinationFilePath, CompressionLevel level, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            List<FileSystemInfo> fileInfos;
            fileInfos = new List<FileSystemInfo>(Enums(di, true));
            int sourcePathFolderLength = FullPath(di).Length;
            Task task = ArchiveHelper.ArchiveEntriesExecute(fileInfos, sourcePathFolderLength, destinationFilePath, level, progressHelper, bufferSize, cancellationToken, async);
            if (async)
                await task;
            else
                task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Returns the last name in a path. Paths of three characters or fewer, such as "C:\", are
        /// returned unchanged. Longer ones lose one trailing backslash first, so "C:\data\logs\"
        /// gives "logs". A trailing '/' is not trimmed, so "C:\data\logs/" gives an empty string.
        /// </summary>
        internal static string GetDirName(string fullPath)
        {
            string dirName = null;
            if (fullPath.Length <= 3)
            {
                dirName = fullPath;
            }
            else
            {
                string tmpFullPath = fullPath;
                if (fullPath.EndsWith(@"\"))
                    tmpFullPath = fullPath.Substring(0, fullPath.Length - 1);
                dirName = Path.GetFileName(tmpFullPath);
            }
            return dirName;
        }
        /// <summary>
        /// Internal form that also takes a progress helper. It always recurses and returns a new
        /// array on each call.
        /// </summary>
        internal static FileSystemInfo[] Enums(this DirectoryInfo di, bool appendFiles, bool continueError, ProgressHelper progressHelper)
        {

            List<FileSystemInfo> fsi = new List<FileSystemInfo>();

            Enums(di, fsi, appendFiles, continueError, progressHelper);
            return fsi.ToArray();
        }
        /// <summary>
        /// Builds a path string from a folder path. With thisDirOnly it adds "." after the folder:
        /// "C:\data" becomes "C:\data\." and "C:\data\" becomes "C:\data\.". Otherwise it only
        /// makes sure the path ends in a separator: "C:\data" becomes "C:\data\", and a path that
        /// already ends in '\' or '/' is kept as is.
        /// </summary>
        internal static string GetDemandDir(string fullPath, bool thisDirOnly)
        {
            string dummyFileName;
            if (thisDirOnly)
                if (fullPath.EndsWith(@"\") || fullPath.EndsWith("/"))
                    dummyFileName = fullPath + ".";
                else
                    dummyFileName = fullPath + @"\.";
            else if (!fullPath.EndsWith(@"\") && !fullPath.EndsWith("/"))
                dummyFileName = fullPath + @"\";
            else
                dummyFileName = fullPath;
            return dummyFileName;
        }

 
        /// <summary>
        /// Sync copy overloads. Missing arguments default to StreamEx.COPY_DATA_BUFFER_SIZE, no
        /// progress handler and a null userState.
        /// </summary>
        public static void CopyTo(this DirectoryInfo di, string destinationDirectory, bool continueError)
        {
            CopyToWork(di, destinationDirectory, continueError, null, StreamEx.COPY_DATA_BUFFER_SIZE, null);
        }
        public static void CopyTo(this DirectoryInfo di, string destinationDirectory, bool continueError, ProgressStreamChangedEventHandler progress)
        {
            CopyToWork(di, destinationDirectory, continueError, progress, StreamEx.COPY_DATA_BUFFER_SIZE, null);
        }
        public static void CopyTo(this DirectoryInfo di, string destinationDirectory, bool continueError, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            CopyToWork(di, destinationDirectory, continueError, progress, bufferSize, null);
        }

        /// <summary>
        /// Sync archive overloads that create the zip next to the folder and return its path.
        /// Missing arguments default to CompressionLevel.Optimal and
        /// ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE.
        /// </summary>
        public static string ArchiveFolder(this DirectoryInfo di)
        {
            return ArchiveFolderWork(di, CompressionLevel.Optimal, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }
        public static string ArchiveFolder(this DirectoryInfo di, CompressionLevel level)
        {
            return ArchiveFolderWork(di, level, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }
        public static string ArchiveFolder(this DirectoryInfo di, ProgressStreamChangedEventHandler progress)
        {
            return ArchiveFolderWork(di, CompressionLevel.Optimal, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }
        public static string ArchiveFolder(this DirectoryInfo di, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return ArchiveFolderWork(di, CompressionLevel.Optimal, progress, bufferSize, null);
        }
        public static string ArchiveFolder(this DirectoryInfo di, CompressionLevel level, ProgressStreamChangedEventHandler progress)
        {
            return ArchiveFolderWork(di, level, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }
        public static string ArchiveFolder(this DirectoryInfo di, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return ArchiveFolderWork(di, level, progress, bufferSize, null);
        }
        /// <summary>
        /// Sync archive overloads that write to a path the caller gives. They use the same defaults
        /// as the overloads above.
        /// </summary>
        public static void ArchiveFolder(this DirectoryInfo di, string destinationFilePath)
        {
            ArchiveFolderWork(di, destinationFilePath, CompressionLevel.Optimal, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }
        public static void ArchiveFolder(this DirectoryInfo di, string destinationFilePath, ProgressStreamChangedEventHandler progress)
        {
            ArchiveFolderWork(di, destinationFilePath, CompressionLevel.Optimal, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }
        public static void ArchiveFolder(this DirectoryInfo di, string destinationFilePath, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            ArchiveFolderWork(di, destinationFilePath, CompressionLevel.Optimal, progress, bufferSize, null);
        }
        public static void ArchiveFolder(this DirectoryInfo di, string destinationFilePath, CompressionLevel level)
        {
            ArchiveFolderWork(di, destinationFilePath, level, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }
        public static void ArchiveFolder(this DirectoryInfo di, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress)
        {
            ArchiveFolderWork(di, destinationFilePath, level, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }
        public static void ArchiveFolder(this DirectoryInfo di, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            ArchiveFolderWork(di, destinationFilePath, level, progress, bufferSize, null);
        }
        /// <summary>
        /// A null path throws ArgumentNullException and an empty one throws ArgumentException. A
        /// relative path is resolved against the current directory before its parent is taken.
        /// </summary>
        public static DirectoryInfo GetParent(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            else if (path.Length == 0)
            {
                throw new ArgumentException("Path cannot be the empty string or all whitespace.", "path");
            }
            else
            {
                string s;
                // Example: "C:\data\file.txt" gives "C:\data". A root such as "C:\" has no
                // directory name, so the method returns null.
                s = Path.GetDirectoryName(Path.GetFullPath(path));
                if (s == null)
                    return null;
                return new DirectoryInfo(s);
            }
        }
        /// <summary>
        /// Normalizes a directory path so it ends with exactly one DirectorySeparatorChar. A root
        /// is returned unchanged. Example: "C:\data" and "C:\data\" both give "C:\data\".
        /// </summary>
        public static string FullPath(this DirectoryInfo dir)
        {
            return FullPath(dir.FullName);
        }
        public static string FullPath(string fullName)
        {
            // A root is its own path root, so it already ends with its separator and gets no
            // second one.
            if (Path.GetPathRoot(fullName) == fullName)
                return fullName;
            else
                return PathEx.RemoveEndingSeparator(fullName) + Path.DirectorySeparatorChar;
        }
        /// <summary>
        /// Checks for subdirectories first and stops there if one exists. Otherwise it runs a
        /// second scan for files, so a folder holding only files is scanned twice.
        /// </summary>
        public static bool HasElements(this DirectoryInfo dir)
        {
            return HasDirectory(dir) || HasFile(dir);
        }
        public static bool HasDirectory(this DirectoryInfo dir)
        {
            return HasFileDirectory(dir.FullName, true);
        }
        public static bool HasDirectory(string fullName)
        {
            return HasFileDirectory(fullName, true);
        }
        public static bool HasFile(this DirectoryInfo dir)
        {
            return HasFileDirectory(dir.FullName, false);
        }
        /// <summary>
        /// Returns false for a null or empty path, and also when any exception occurs. Otherwise it
        /// returns the result of FileSystemInfoEx.TryChangeAttribute.
        /// </summary>
        public static bool TryAttribute(string directoryPath, FileAttributes attribute, AttributeOperations operation)
        {
            try
            {
                if (string.IsNullOrEmpty(directoryPath))
                    return false;
                return FileSystemInfoEx.TryChangeAttribute(new DirectoryInfo(directoryPath), attribute, operation);
            }
            catch { }
            return false;
        }
        /// <summary>
        /// Deletes recursively by default, so the whole tree under the path goes.
        /// </summary>
        public static bool TryDelete(string directoryPath)
        {
            return TryDelete(directoryPath, true);
        }
        /// <summary>
        /// Null or empty paths, and any exception, give false instead of an error.
        /// </summary>
        public static bool TryDelete(string directoryPath, bool recursive)
        {
            try
            {
                if (string.IsNullOrEmpty(directoryPath))
                    return false;
                return FileSystemInfoEx.TryDelete(new DirectoryInfo(directoryPath), recursive);
            }
            catch { }
            return false;
        }
        /// <summary>
        /// String form of TryClear. A null or empty path does nothing, and all errors are
        /// swallowed.
        /// </summary>
        public static void TryClear(string directoryPath)
        {
            try
            {
                if (string.IsNullOrEmpty(directoryPath))
                    return;
                TryClear(new DirectoryInfo(directoryPath));
            }
            catch { }
        }
        /// <summary>
        /// Empties a folder but keeps the folder itself. Each entry is handled in its own try, so
        /// an entry that cannot be removed is skipped and the rest are still tried. It does not
        /// report whether everything was removed.
        /// </summary>
        public static void TryClear(this DirectoryInfo di)
        {
            try
            {
                if (di.Exists)
                {
                    foreach (FileInfo fi in di.GetFiles())
                    {
                        try
                        {
                            // Attributes are overwritten with Normal before each delete, because
                            // Delete refuses read-only entries.
                            FileSystemInfoEx.TryChangeAttribute(fi, FileAttributes.Normal, AttributeOperations.Overwrite);
                            fi.Delete();
                        }
                        catch { }
                    }
                    // Subfolders are handled after the files of this level, depth-first.
                    foreach (DirectoryInfo dii in di.GetDirectories())
                    {
                        try
                        {
                            FileSystemInfoEx.TryChangeAttribute(dii, FileAttributes.Normal, AttributeOperations.Overwrite);
                            // The subfolder is emptied first because Delete without the recursive
                            // flag only removes an empty folder. If anything inside could not be
                            // removed, this Delete throws and the folder is left in place.
                            TryClear(dii);
                            dii.Delete();
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }
     
        /// <summary>
        /// Public entry points. The defaults are directories only, recursive, and stop on the first
        /// error.
        /// </summary>
        public static FileSystemInfo[] Enums(this DirectoryInfo di)
        {
            return Enums(di, false);
        }
        public static FileSystemInfo[] Enums(this DirectoryInfo di, bool appendFiles)
        {
            return Enums(di, appendFiles, false);
        }
        public static FileSystemInfo[] Enums(this DirectoryInfo di, bool appendFiles, bool continueError)
        {
            return Enums(di, appendFiles, continueError, null);
        }
        /// <summary>
        /// Lists a single directory level, with no recursion, through FindFirstFile/FindNextFile.
        /// Each entry's find data is copied into a FileDirInfo, so no extra metadata lookup is made
        /// per entry.
        /// </summary>
        public static List<FileDirInfo> EnumsFast(this DirectoryInfo di, string searchPattern, bool appendFiles)
        {
            return EnumsFast(di.FullName, searchPattern, appendFiles);
        }

        public static List<FileDirInfo> EnumsFast(string fullPath, string searchPattern, bool appendFiles)
        {
            List<FileDirInfo> results = new List<FileDirInfo>();
            // A null pattern is treated as an empty one. An empty normalized pattern returns an
            // empty list without touching the file system.
            if (searchPattern == null)
                searchPattern = "";
            string normalizedSearchPattern = PathEx.NormalizeSearchPattern(searchPattern);
            if (normalizedSearchPattern.Length == 0)
                return results;

            NativeMethods.WIN32_FIND_DATA data = new NativeMethods.WIN32_FIND_DATA();
            // The pattern is joined to the folder, then split again into a directory part and a
            // final criteria. Example: fullPath "C:\data" with "*.txt" searches "C:\data\*.txt".
            string fullSearchString = GetFullSearchString(fullPath, normalizedSearchPattern);
            string directoryName = Path.GetDirectoryName(fullSearchString);
            string searchCriteria = GetNormalizedSearchCriteria(fullSearchString, directoryName);


            string fullPath2 = Path.Combine(directoryName, searchCriteria);
            SafeFindHandle hndFindFile = NativeMethods.FindFirstFile(fullPath2, data);

            int hr;
            bool isFile = false;
            string subPath = "";
            // index counts only the entries that are added, so it runs 0, 1, 2 and so on without
            // gaps when entries are skipped.
            int index = 0;
            if (hndFindFile.IsInvalid)
            {
                hr = Marshal.GetLastWin32Error();
                hndFindFile.Dispose();
                // Here only file-not-found and no-more-files mean an empty result. Unlike
                // HasFileDirectory, a path-not-found code goes on to __Error.WinIOError.
                if (hr == NativeMethods.ERROR_FILE_NOT_FOUND || hr == NativeMethods.ERROR_NO_MORE_FILES)
                {
                    return results;
                }
                __Error.WinIOError(hr, directoryName);
            }
            do
            {
                // With appendFiles, both files and directories are added and isFile records which
                // one each entry is. Without it, only directories are added and isFile is false.
                if (appendFiles)
                {
                    isFile = FileSystemInfoEx.IsFile(data.dwFileAttributes);
                    if (isFile || FileSystemInfoEx.IsDir(data))
                    {

                        NativeMethods.WIN32_FILE_ATTRIBUTE_DATA findData;
                        findData = new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA();
                        findData.PopulateFrom(data);
                        // The entry path is built from the fullPath passed in, joined with the
                        // name the find call returned.
                        subPath = Path.Combine(fullPath, data.cFileName);
                        results.Add(new FileDirInfo(findData, subPath, isFile, index));
                        index++;
                    }
                }
                else
                {
                    if (FileSystemInfoEx.IsDir(data))
                    {
                        NativeMethods.WIN32_FILE_ATTRIBUTE_DATA findData;
                        findData = new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA();
                        findData.PopulateFrom(data);
                        subPath = Path.Combine(fullPath, data.cFileName);
                        results.Add(new FileDirInfo(findData, subPath, false, index));
                        index++;
                    }
                }

            } while (NativeMethods.FindNextFile(hndFindFile, data));
            // The error code is read before Dispose so the handle close cannot overwrite it.
            // Success and no-more-files are the accepted ends of the scan.
            hr = Marshal.GetLastWin32Error();
            hndFindFile.Dispose();
            switch (hr)
            {

                case NativeMethods.ERROR_SUCCESS:
                case NativeMethods.ERROR_NO_MORE_FILES:
                    break;
                default:
                    __Error.WinIOError(hr, directoryName);
                    break;
            }
            return results;
        }
        /// <summary>
        /// fdi is null whenever the method returns false, whether the lookup returned null or
        /// threw. Exceptions are not passed on.
        /// </summary>
        public static bool TryGetFileDirInfoFast(string fullPath, out FileDirInfo fdi)
        {
            fdi = null;
            try
            {
                fdi = FileSystemInfoEx.GetFileDirInfoFast(fullPath);
                if (fdi != null)
                    return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Returns a DirectoryInfo for the path and creates the folder only when it is missing.
        /// Directory.CreateDirectory also creates any missing parent folders.
        /// </summary>
        public static DirectoryInfo CreateDirectory(string path)
        {
            // A trailing separator is removed before the existence check, so "C:\data\" and
            // "C:\data" are handled the same way.
            path = PathEx.RemoveEndingSeparator(path);
            if (!Directory.Exists(path))
                return Directory.CreateDirectory(path);
            return new DirectoryInfo(path);
        }
        #region root
        /// <summary>
        /// Returns the first PathEx.GetRootLength(fullPath) characters of fullPath.
        /// </summary>
        public static string GetRoot(string fullPath)
        {
            int rootLength = PathEx.GetRootLength(fullPath);
            return fullPath.Substring(0, rootLength);
        }
        #endregion





        /// <summary>
        /// Async copy path: the same shared routine with async true and the caller's token.
        /// </summary>
        private static async Task CopyToAsyncWork(this DirectoryInfo di, string destinationDirectory, bool continueError, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph;
            ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Copy);
            await CopyToExecute(di, destinationDirectory, continueError, ph, bufferSize, cancellationToken, true);
        }


        /// <summary>
        /// Async archive path that builds the destination name and returns it once the archive is
        /// done.
        /// </summary>
        private static async Task<string> ArchiveFolderAsyncWork(this DirectoryInfo di, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph;
            ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveFolder);

            return await ArchiveFolderExecute(di, level, ph, bufferSize, cancellationToken, true);
        }

        private static async Task ArchiveFolderAsyncWork(this DirectoryInfo di, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph;
            ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveFolder);
            await ArchiveFolderExecute(di, destinationFilePath, level, ph, bufferSize, cancellationToken, true);
        }
        
        /// <summary>
        /// Async copy overloads. They pass CancellationToken.None, so inside the copy loop the only
        /// stop signal is the progress helper's Cancel flag.
        /// </summary>
        public static async Task CopyToAsync(this DirectoryInfo di, string destinationDirectory, bool continueError)
        {
            await CopyToAsyncWork(di, destinationDirectory, continueError, null, StreamEx.COPY_DATA_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task CopyToAsync(this DirectoryInfo di, string destinationDirectory, bool continueError, ProgressStreamChangedEventHandler progress)
        {
            await CopyToAsyncWork(di, destinationDirectory, continueError, progress, StreamEx.COPY_DATA_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task CopyToAsync(this DirectoryInfo di, string destinationDirectory, bool continueError, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await CopyToAsyncWork(di, destinationDirectory, continueError, progress, bufferSize, CancellationToken.None, null);
        }

        public static async Task<string> ArchiveFolderAsync(this DirectoryInfo di)
        {
            return await ArchiveFolderAsyncWork(di, CompressionLevel.Optimal, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task<string> ArchiveFolderAsync(this DirectoryInfo di, CompressionLevel level)
        {
            return await ArchiveFolderAsyncWork(di, level, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task<string> ArchiveFolderAsync(this DirectoryInfo di, ProgressStreamChangedEventHandler progress)
        {
            return await ArchiveFolderAsyncWork(di, CompressionLevel.Optimal, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task<string> ArchiveFolderAsync(this DirectoryInfo di, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await ArchiveFolderAsyncWork(di, CompressionLevel.Optimal, progress, bufferSize, CancellationToken.None, null);
        }
        public static async Task<string> ArchiveFolderAsync(this DirectoryInfo di, CompressionLevel level, ProgressStreamChangedEventHandler progress)
        {
            return await ArchiveFolderAsyncWork(di, level, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task<string> ArchiveFolderAsync(this DirectoryInfo di, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await ArchiveFolderAsyncWork(di, level, progress, bufferSize, CancellationToken.None, null);
        }
        /// <summary>
        /// Async archive overloads that write to a path the caller gives. Missing arguments use
        /// Optimal compression and the default archive buffer size.
        /// </summary>
        public static async Task ArchiveFolderAsync(this DirectoryInfo di, string destinationFilePath)
        {
            await ArchiveFolderAsyncWork(di, destinationFilePath, CompressionLevel.Optimal, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task ArchiveFolderAsync(this DirectoryInfo di, string destinationFilePath, ProgressStreamChangedEventHandler progress)
        {
            await ArchiveFolderAsyncWork(di, destinationFilePath, CompressionLevel.Optimal, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task ArchiveFolderAsync(this DirectoryInfo di, string destinationFilePath, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await ArchiveFolderAsyncWork(di, destinationFilePath, CompressionLevel.Optimal, progress, bufferSize, CancellationToken.None, null);
        }
        public static async Task ArchiveFolderAsync(this DirectoryInfo di, string destinationFilePath, CompressionLevel level)
        {
            await ArchiveFolderAsyncWork(di, destinationFilePath, level, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task ArchiveFolderAsync(this DirectoryInfo di, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress)
        {
            await ArchiveFolderAsyncWork(di, destinationFilePath, level, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }
        public static async Task ArchiveFolderAsync(this DirectoryInfo di, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await ArchiveFolderAsyncWork(di, destinationFilePath, level, progress, bufferSize, CancellationToken.None, null);
        }

    }
}
