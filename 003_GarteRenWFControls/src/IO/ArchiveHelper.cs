#region usings

using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;
using GarteRen.WF.Controls.Collections.Generic;
using GarteRen.WF.IO;
#endregion usings

namespace GarteRen.WF.Controls.IO
{
    internal static class ArchiveHelper
    {
        private static void ArchiveEntriesWork(
            FileSystemInfo[] fsi, string destinationFilePath, CompressionLevel level, 
            ProgressStreamChangedEventHandler progress,  int bufferSize, object userState)
        {
            ProgressHelper progressHelper =
                ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveEntries);

            ArchiveEntriesExecute(fsi, destinationFilePath, level, progressHelper,
                bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }


        internal static async Task ArchiveEntriesExecute(
            FileSystemInfo[] fsi, string destinationFilePath, CompressionLevel level, ProgressHelper progressHelper,
            int bufferSize, CancellationToken cancellationToken, bool async)
        {

            var fsis = new List<FileSystemInfo>(fsi);
            System.IO.FileSystemInfo fsiAux = null;

            int min = 1000;
            int l = 0;
            string sourcePath = "";
            int sourcePathFolderLength = 0;

            foreach (var fsiAux2 in fsis)
            {
                l = fsiAux2.FullName.Split(new[] {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar},
                    System.StringSplitOptions.RemoveEmptyEntries).Length;
                if (l < min)
                {
                    min = l;
                    fsiAux = fsiAux2;
                }
            }


            if (fsiAux != null)
            {
                if (FileSystemInfoEx.IsFile(fsiAux))
                {
                    sourcePath = System.IO.Path.GetDirectoryName(fsiAux.FullName).ToLower();
                }
                else
                {
                    sourcePath = ((DirectoryInfo)fsiAux).Parent.FullName.ToLower();
                }

                foreach (var fsiAux2 in fsis)
                {
                    if (FileSystemInfoEx.IsFile(fsiAux2))
                    {
                        if (!System.IO.Path.GetDirectoryName(fsiAux2.FullName).ToLower().StartsWith(sourcePath))
                        {
                            throw new System.Exception("Not all the elements come from the same source directory.");
                        }
                    }
                    else if (!fsiAux2.FullName.ToLower().StartsWith(sourcePath))
                    {
                        throw new System.Exception("Not all the elements come from the same source directory.");
                    }
                }
                sourcePath = PathEx.AddEndingSeparator(sourcePath);
                sourcePathFolderLength = sourcePath.Length;
            }

            var task = ArchiveEntriesExecute(fsis, sourcePathFolderLength, destinationFilePath, level, progressHelper,
                bufferSize, cancellationToken, async);

            await task;
        }

        internal static async Task ArchiveEntriesExecute(List<FileSystemInfo> fsis, int sourcePathFolderLength,
            string destinationFilePath, CompressionLevel level, ProgressHelper progressHelper,
            int bufferSize, CancellationToken cancellationToken, bool @async)
        {
            var entryName = "";

            int operationNumber = 1;
            int opertationsCount = fsis.Count;

            using (var fileStream = new FileStream(
                destinationFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Create, true))
                {
                    foreach (var fsi in fsis)
                    {
                        entryName = fsi.FullName.Substring(sourcePathFolderLength).Replace(
                                                    Path.DirectorySeparatorChar, '/');

                        if (FileSystemInfoEx.IsFile(fsi))
                        {
                            var entry = archive.CreateEntry(entryName, level);
                            using (var destination = entry.Open())
                            {
                                using (var fs = ((FileInfo)fsi).OpenRead())
                                {

                                    if (progressHelper != null)
                                    {
                                        if (progressHelper.Cancel) break;
                                        progressHelper.UpdateCounts(
                                            operationNumber++, opertationsCount, progressHelper.ExecutedOperations);
                                    }

                                    var task = StreamEx.CopyToExecute(fs, destination, progressHelper, bufferSize, cancellationToken, async);
                                    if (async) await task;
                                    else task.GetAwaiter().GetResult();
                                }
                            }
                        }
                        else
                        {
                            //Adds folder entry
                            entryName += "/";//To make it a folder !!!

                            var entry = archive.CreateEntry(entryName, level);
                            if (progressHelper != null)
                            {
                                progressHelper.UpdateCounts(
                                    operationNumber++, opertationsCount, progressHelper.ExecutedOperations + 1);
                                progressHelper.SendArgs();
                                if (progressHelper.Cancel) break;
                            }
                        }
                    }
                }
            }

            fsis = null;
        }

        /// <summary>
        /// Archives a set of file(s) and directories (nested) into a zip archive.
        /// </summary>
        /// <param name="fsi">Files and directories (nested) to add to the archive.</param>
        /// <param name="destinationFilePath">Path of the archive to create.</param>
        public static void ArchiveEntries(FileSystemInfo[] fsi, string destinationFilePath)
        {
            ArchiveEntriesWork(fsi, destinationFilePath, CompressionLevel.Optimal, 
                null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }


        /// <summary>
        /// Archives a set of file(s) and directories (nested) into a zip archive.
        /// </summary>
        /// <param name="fsi">Files and directories (nested) to add to the archive.</param>
        /// <param name="destinationFilePath">Path of the archive to create.</param>
        /// <param name="progress">Progress handle.</param>
        public static void ArchiveEntries(FileSystemInfo[] fsi, string destinationFilePath,
            ProgressStreamChangedEventHandler progress)
        {
            ArchiveEntriesWork(fsi, destinationFilePath, CompressionLevel.Optimal, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Archives a set of file(s) and directories (nested) into a zip archive.
        /// </summary>
        /// <param name="fsi">Files and directories (nested) to add to the archive.</param>
        /// <param name="destinationFilePath">Path of the archive to create.</param>
        /// <param name="level">Compression level.</param>
        /// <param name="progress">Progress handle.</param>
        /// <param name="bufferSize">Buffer size.</param>
        public static void ArchiveEntries(FileSystemInfo[] fsi, string destinationFilePath,
            CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            ArchiveEntriesWork(fsi, destinationFilePath, level, progress, bufferSize, null);
        }

        private static async Task ArchiveEntriesAsyncWork(FileSystemInfo[] fsi, string destinationFilePath,
                CompressionLevel level, ProgressStreamChangedEventHandler progress, 
                int bufferSize, object userState, CancellationToken cancellationToken)
        {
            ProgressHelper progressHelper =
                        ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveEntries);

            await ArchiveEntriesExecute(
                fsi, destinationFilePath,
                level, progressHelper, bufferSize,
                CancellationToken.None, true);
        }

        /// <summary>
        /// Archives a set of file(s) and directories (nested) into a zip archive.
        /// </summary>
        /// <param name="fsi">Files and directories (nested) to add to the archive.</param>
        /// <param name="destinationFilePath">Path of the archive to create.</param>
        public static async Task ArchiveEntriesAsync(FileSystemInfo[] fsi, string destinationFilePath)
        {
            await ArchiveEntriesAsyncWork(fsi, destinationFilePath, CompressionLevel.Optimal,
                null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null, CancellationToken.None);
        }

        /// <summary>
        /// Archives a set of file(s) and directories (nested) into a zip archive.
        /// </summary>
        /// <param name="fsi">Files and directories (nested) to add to the archive.</param>
        /// <param name="destinationFilePath">Path of the archive to create.</param>
        /// <param name="progress">Progress handle.</param>
        public static async Task ArchiveEntriesAsync(FileSystemInfo[] fsi, string destinationFilePath,
            ProgressStreamChangedEventHandler progress)
        {
            await ArchiveEntriesAsyncWork(fsi, destinationFilePath, CompressionLevel.Optimal,
                progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null, CancellationToken.None);
        }

        /// <summary>
        /// Archives a set of file(s) and directories (nested) into a zip archive.
        /// </summary>
        /// <param name="fsi">Files and directories (nested) to add to the archive.</param>
        /// <param name="destinationFilePath">Path of the archive to create.</param>
        /// <param name="level">Compression level.</param>
        /// <param name="progress">Progress handle.</param>
        /// <param name="bufferSize">Buffer size.</param>
        public static async Task ArchiveEntriesAsync(FileSystemInfo[] fsi, string destinationFilePath,
            CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await ArchiveEntriesAsyncWork(fsi, destinationFilePath, level,
                progress, bufferSize, null, CancellationToken.None);
        }

    }
}
