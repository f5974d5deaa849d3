/*
 * Adds one file to a ZipArchive, or extracts every entry of an archive beneath a destination
 * folder. Both pass the byte copy to StreamEx.CopyToExecute along with the shared ProgressHelper,
 * buffer size and token, and await its task when async is true or wait on it otherwise. During
 * extraction, counts are updated for each entry and the helper's Cancel flag ends the loop between
 * entries.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;

namespace GarteRen.WF.Controls.IO
{
	internal static class ZipArchiveEx
	{
		internal const int ARCHIVE_CREATE_BUFFER_SIZE = 8192;

		internal const int ARCHIVE_EXTRACT_BUFFER_SIZE = 65536;

		internal static async Task ArchiveFile(this ZipArchive archive, FileInfo fi, CompressionLevel level, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
		{
			// Only fi.Name is used, so the file lands at the archive root whatever folder it came
			// from.
			ZipArchiveEntry zae = archive.CreateEntry(fi.Name, level);
			using (Stream archiveFileStream = zae.Open())
			{
				using (FileStream fs = fi.OpenRead())
				{
					Task copyTask = StreamEx.CopyToExecute(fs, archiveFileStream, progressHelper, bufferSize, cancellationToken, async);
					if (async)
					{
						// Awaiting inside the using blocks keeps both streams open until the copy
						// completes.
						await copyTask;
					}
					else
					{
						copyTask.GetAwaiter().GetResult();
					}
				}
			}
		}

		internal static async Task ArchiveExtract(this ZipArchive archive, string destinationFolderPath, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
		{
			if (!Directory.Exists(destinationFolderPath))
			{
				Directory.CreateDirectory(destinationFolderPath);
			}
			// The trailing separator makes the prefix test exact: with folder C:\out, a target
			// under C:\outside yields C:\outside\..., which does not start with C:\out\.
			string fullDestinationFolderPath = Path.GetFullPath(destinationFolderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string destinationFileName = "";
			int operationNumber = 1;
			int opertationsCount = archive.Entries.Count;
			foreach (ZipArchiveEntry entry in archive.Entries)
			{
				destinationFileName = Path.Combine(destinationFolderPath, entry.FullName).Replace('/', Path.DirectorySeparatorChar);
				// Entries that resolve outside the folder, such as ../x.txt giving C:\x.txt\, are
				// skipped without any progress update.
				if (!(Path.GetFullPath(destinationFileName).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(fullDestinationFolderPath, StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				// A zero-length entry with an empty name after its last slash, such as docs/, is
				// treated as a folder.
				if (entry.CompressedLength == 0L && string.IsNullOrEmpty(entry.Name))
				{
					DirectoryInfoEx.CreateDirectory(destinationFileName);
					if (progressHelper != null)
					{
						ProgressHelper obj = progressHelper;
						int num = operationNumber;
						operationNumber = num + 1;
						// Folder entries count as executed at once and check cancellation after
						// reporting, while file entries check it before copying.
						obj.UpdateCounts(num, opertationsCount, progressHelper.ExecutedOperations + 1);
						progressHelper.SendArgs();
						if (progressHelper.Cancel)
						{
							break;
						}
					}
				}
				else
				{
					if (progressHelper != null)
					{
						if (progressHelper.Cancel)
						{
							break;
						}
						ProgressHelper obj = progressHelper;
						int num = operationNumber;
						operationNumber = num + 1;
						obj.UpdateCounts(num, opertationsCount, progressHelper.ExecutedOperations);
					}
					DirectoryInfoEx.CreateDirectory(Path.GetDirectoryName(destinationFileName));
					using (Stream archiveStream = entry.Open())
					{
						using (Stream destination = File.Create(destinationFileName))
						{
							Task copyTask = StreamEx.CopyToExecute(archiveStream, destination, progressHelper, bufferSize, cancellationToken, async);
							if (async)
							{
								await copyTask;
							}
							else
							{
								copyTask.GetAwaiter().GetResult();
							}
						}
					}
				}
			}
		}
	}
}
