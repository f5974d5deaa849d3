using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GarteRen.WF.IO;

namespace GarteRen.WF.Controls.IO
{
    /// <summary>
    /// Provides static methods for the creation, copying, deletion, moving, and opening of FileInfo instances. 
    /// </summary>
    internal static class FileInfoEx
    {
        /// <summary>
        /// The default extension to append to the file name being packaged
        /// </summary>
        private const string PACKAGE_EXTENSION_FILE = "gz";

        #region SecureContainer helpers

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
        private static int GetBufferSize(CompressionMode mode)
        {
            return (mode == CompressionMode.Compress ? StreamEx.COMPERSS_BUFFER_SIZE : StreamEx.DECOMPERSS_BUFFER_SIZE);
        }

        #endregion SecureContainer helpers

        #region ProductName

        /// <summary>
        /// Gets the product name of the file identified by the specified file handle.
        /// </summary>
        /// <param name="memIntPtr">The unmanaged IntPtr pointer.</param>
        /// <param name="codepage">The codepage identifier.</param>
        /// <returns>The product name of the file identified by the specified file handle.</returns>
        /// <remarks>
        /// Return null if "FileVersion" is Empty.
        /// </remarks>
        private static string GetProductName(IntPtr memIntPtr, string codepage)
        {
            // Translation and codepage are represented as hex strings, convert them here.
            const string VERSIONSTRING = @"\\StringFileInfo\\{0}\\{1}";

            // Make sure it has a valid FileVersion value.
            string tmp = GetFileVersionString(memIntPtr, string.Format(CultureInfo.InvariantCulture, VERSIONSTRING, codepage, "FileVersion"));
            if (tmp == string.Empty)
            {
                return "";
            }

            return GetFileVersionString(memIntPtr, string.Format(CultureInfo.InvariantCulture, VERSIONSTRING, codepage, "ProductName"));
        }

        /// <summary>
        /// Gets the \VarFileInfo\Translation setting of the file identified by the specified file handle.
        /// </summary>
        /// <param name="memPtr">The unmanaged IntPtr pointer.</param>
        /// <returns>The \VarFileInfo\Translation setting of the file identified by the specified file handle.</returns>
        private static int GetVarEntry(IntPtr memPtr)
        {
            IntPtr buffer = IntPtr.Zero;
            int nLength;
            if (GarteRen.WF.Controls.Win32.NativeMethods.VerQueryValue(new System.Runtime.InteropServices.HandleRef(null, memPtr), @"\VarFileInfo\Translation", ref buffer, out nLength))
            {
                return (System.Runtime.InteropServices.Marshal.ReadInt16(buffer) << 16) + System.Runtime.InteropServices.Marshal.ReadInt16((IntPtr)((long)buffer + 2));
            }

            // English(1033) + Unicode(1200) = 67699940.  See http://www.science.co.il/Language/Codes.asp
            return 67699940;
        }

        /// <summary>
        /// Converts a value to a 8 digit hex string.
        /// </summary>
        /// <param name="value">The value to convert into a 8 digit hex string</param>
        /// <returns>The converted 8 digit hex string representing the value passed in.</returns>
        private static string ConvertTo8DigitHex(int value)
        {
            string hex = Convert.ToString(value, 16);
            hex = hex.ToUpper(CultureInfo.InvariantCulture);
            if (hex.Length == 8)
            {
                return hex;
            }

            // Up to 8 0's
            StringBuilder pad = new StringBuilder(8);
            for (int i = hex.Length; i < 8; i++)
            {
                pad.Append("0");
            }
            pad.Append(hex);
            return pad.ToString();
        }

        /// <summary>
        /// Gets the \VarFileInfo\Translation setting of the file identified by the specified file handle.
        /// </summary>
        /// <param name="memPtr">The unmanaged IntPtr pointer.</param>
        /// <param name="name">The name of the resource.</param>
        /// <returns>The \VarFileInfo\Translation setting of the file identified by the specified file handle.</returns>
        private static string GetFileVersionString(IntPtr memPtr, string name)
        {
            string fileVersion = "";
            IntPtr buffer = IntPtr.Zero;
            int nLength;
            if (Win32.NativeMethods.VerQueryValue(new System.Runtime.InteropServices.HandleRef(null, memPtr), name, ref buffer, out nLength) && (buffer != IntPtr.Zero))
            {
                fileVersion = System.Runtime.InteropServices.Marshal.PtrToStringAuto(buffer);
            }

            return fileVersion;
        }

        #endregion ProductName

        #region Copy

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        private static void CopyToWork(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Copy);
            CopyToExecute(fi, destinationFilePath, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>A byte array containing the contents of the file specified.</returns>
        private static byte[] ToArrayWork(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ToArray);
            return ToArrayExecute(fi, ph, bufferSize, CancellationToken.None, false).Result;
        }

        #endregion Copy

        #region PackageFile

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>The resulting full path to the new file.</returns>
        private static string PackageFileWork(this FileInfo fi, CompressionMode mode, string extension, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            StreamOperations op = (mode == CompressionMode.Compress ? StreamOperations.Compress : StreamOperations.Decompress);
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, op);
            return PackageFileExecute(fi, mode, extension, ph, bufferSize, CancellationToken.None, false).Result;
        }

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        private static void PackageFileWork(this FileInfo fi, string destinationFilePath, CompressionMode mode, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            StreamOperations op = (mode == CompressionMode.Compress ? StreamOperations.Compress : StreamOperations.Decompress);
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, op);
            PackageFileExecute(fi, destinationFilePath, mode, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        #endregion PackageFile

        #region Encryption/Decryption
        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        private static void EncryptRijndaelManagedWork(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Encrypt);
            EncryptRijndaelManagedExecute(fi, destinationFile, key, iv, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        private static void EncryptRijndaelManagedWork(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Encrypt);
            EncryptRijndaelManagedExecute(fi, destinationFile, password, iv, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        private static void DecryptRijndaelManagedWork(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Dectypt);
            DecryptRijndaelManagedExecute(fi, destinationFile, key, iv, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        private static void DecryptRijndaelManagedWork(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Dectypt);
            DecryptRijndaelManagedExecute(fi, destinationFile, password, iv, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        #endregion Encryption/Decryption

        #region Archive Support

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>The resulting full path to the new archive.</returns>
        private static string ArchiveFileWork(this FileInfo fi, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveFile);
            return ArchiveFileExecute(fi, level, ph, bufferSize, CancellationToken.None, false).Result;
        }

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        private static void ArchiveFileWork(this FileInfo fi, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveFile);
            ArchiveFileExecute(fi, destinationFilePath, level, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>The resulting full path to the new folder containing the extracted archive.</returns>
        private static string ArchiveExtractWork(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveExtract);
            return ArchiveExtractExecute(fi, ph, bufferSize, CancellationToken.None, false).Result;
        }

        /// <summary>
        /// Internal worker
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFolderPath">The destination path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        private static void ArchiveExtractWork(this FileInfo fi, string destinationFolderPath, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveExtract);
            ArchiveExtractExecute(fi, destinationFolderPath, ph, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        #endregion

        #region Sync Execute
        // *EX FileInfo framework methods

        /// <summary>
        /// Executes the specified FileInfo method.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progressHelper">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
        internal static async Task CopyToExecute(this FileInfo fi, string destinationFilePath, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (FileStream source = fi.OpenRead())
            {
                using (FileStream destination = File.Create(destinationFilePath))
                {
                    Task task = source.CopyToExecute(destination, progressHelper, bufferSize, cancellationToken, async);
                    if (async) await task;
                    else task.GetAwaiter().GetResult();
                }
            }
        }

        /// <summary>
        /// Executes the specified FileInfo method.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progressHelper">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>A byte array containing the contents of the file specified.</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
        private static async Task<byte[]> ToArrayExecute(this FileInfo fi, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            // task for asynchronous execution
            using (FileStream source = fi.OpenRead())
            {
                Task<byte[]> task = source.ToArrayExecute(progressHelper, bufferSize, cancellationToken, async);
                return (async ? await task : task.Result);
            }
        }

        // SecureContainerEx methods

        /// <summary>
        /// Executes the specified FileInfo method.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="progressHelper">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        private static async Task<string> PackageFileExecute(this FileInfo fi, CompressionMode mode, string extension, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            // No extension? Add it now
            if (extension == null || extension.Length == 0)
            {
                extension = "." + PACKAGE_EXTENSION_FILE;
            }
            else
            {
                if (!extension.StartsWith("."))
                {
                    extension = "." + extension;
                }
            }

            // File name with provided extension
            string fileName = (Path.GetFileNameWithoutExtension(fi.FullName) + extension);

            // Full path - checked for existance to avoid errors
            string destinationFilePath = PathEx.GetFullPathNewFileName(fi.FullName, fileName);
            destinationFilePath = PathEx.GenerateSequentialFileName(destinationFilePath);

            // task for asynchronous execution
            Task task = PackageFileExecute(fi, destinationFilePath, mode, progressHelper, bufferSize, cancellationToken, async);
            if (async) await task;
            else task.GetAwaiter().GetResult();

            return destinationFilePath;
        }

        /// <summary>
        /// Executes the specified FileInfo method.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progressHelper">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        private static async Task PackageFileExecute(this FileInfo fi, string destinationFilePath, CompressionMode mode, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            // task for asynchronous execution
            using (FileStream source = fi.OpenRead())
            {
                using (FileStream destination = File.Create(destinationFilePath))
                {
                    if (mode == CompressionMode.Compress)
                    {
                        // compress the input stream into the output
                        Task task = source.CompressExecute(destination, progressHelper, bufferSize, cancellationToken, async);
                        if (async)
                        {
                            await task;
                            return;
                        }
                        else
                        {
                            task.GetAwaiter().GetResult();
                        }
                    }
                    else
                    {
                        // decompress the input stream into the output
                        Task task = source.DecompressExecute(destination, progressHelper, bufferSize, cancellationToken, async);
                        if (async)
                        {
                            await task;
                        }
                        else
                        {
                            task.GetAwaiter().GetResult();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Executes the specified FileInfo method using a specified key and IV for the symmetric algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progressHelper">The event object to report the progress.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="key"/> or <paramref name="iv"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="key"/> is not a valid key for <see cref="RijndaelManaged"/>, or <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        private static async Task EncryptRijndaelManagedExecute(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (var source = fi.OpenRead())
            {
                using (var destination = destinationFile.Create())
                {
                    Task task = source.EncryptExecute<RijndaelManaged>(destination, key, iv, progressHelper, bufferSize, cancellationToken, async);
                    if (async) await task;
                    else task.GetAwaiter().GetResult();
                }
            }
        }

        /// <summary>
        /// Executes the specified FileInfo method using a password text to generate the key for the symmetric algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progressHelper">The event object to report the progress.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="password"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password"/> length is less than 8.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="iv"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password" /> does not generate a valid key for <see cref="RijndaelManaged" /> or 
        /// <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        /// <remarks>
        /// The encryption key is generated using a password-derived PBKDF2 implementation running 1000 hash iterations against the password, 
        /// prepended with an 8-byte random salt for each run.  The resulting key is also hashed and truncated to fit the size of 
        /// the ciphers key.  Password length in this class is therefore limited to a minimum of 8, however it recommended that you use 
        /// a much lonfer phrase such as a sentence or (better) seemingly random characters e.g. "1$fajW@$Qa5#A)!_gjKGpA483aFSD$*A"
        /// </remarks>
        private static async Task EncryptRijndaelManagedExecute(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (var source = fi.OpenRead())
            {
                using (var destination = destinationFile.Create())
                {
                    Task task = source.EncryptExecute<RijndaelManaged>(destination, password, iv, progressHelper, bufferSize, cancellationToken, async);
                    if (async) await task;
                    else task.GetAwaiter().GetResult();
                }
            }
        }

        /// <summary>
        /// Executes the specified FileInfo method using a specified key and IV for the symmetric algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progressHelper">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        private static async Task DecryptRijndaelManagedExecute(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (var source = fi.OpenRead())
            {
                using (var destination = destinationFile.Create())
                {
                    Task task = source.DecryptExecute<RijndaelManaged>(destination, key, iv, progressHelper, bufferSize, cancellationToken, async);
                    if (async) await task;
                    else task.GetAwaiter().GetResult();
                }
            }
        }

        /// <summary>
        /// Executes the specified FileInfo method using a password text to generate the key for the symmetric algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progressHelper">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        private static async Task DecryptRijndaelManagedExecute(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (var source = fi.OpenRead())
            {
                using (var destination = destinationFile.Create())
                {
                    Task task = source.DecryptExecute<RijndaelManaged>(destination, password, iv, progressHelper, bufferSize, cancellationToken, async);
                    if (async) await task;
                    else task.GetAwaiter().GetResult();
                }
            }
        }

        #endregion Sync Execute

        #region Archive Support Sync Execute

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progressHelper">The progress helper.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        private static async Task<string> ArchiveFileExecute(this FileInfo fi, CompressionLevel level, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            const string EXTENTION = ".zip";

            string fileName = Path.GetFileNameWithoutExtension(fi.FullName) + EXTENTION;

            // create the new archive file
            string destinationFilePath = PathEx.GetFullPathNewFileName(fi.FullName, fileName);
            destinationFilePath = PathEx.GenerateSequentialFileName(destinationFilePath);

            Task task = ArchiveFileExecute(fi, destinationFilePath, level, progressHelper, bufferSize, cancellationToken, async);
            if (async) await task;
            else task.GetAwaiter().GetResult();

            return destinationFilePath;
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progressHelper">The progress helper.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        /// <exception cref="System.NotSupportedException">Stream does not support reading.
        /// or
        /// Stream does not support seeking.</exception>
        /// <exception cref="System.UnauthorizedAccessException">If the capacity is fixed and count is greater than capacity, or if the Seek operation failed.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static async Task ArchiveFileExecute(this FileInfo fi, string destinationFilePath, CompressionLevel level, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            // create a stream to write the zip archive to
            using (var stream = new FileStream(destinationFilePath, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                // create a zip archive
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    Task task = archive.ArchiveFile(fi, level, progressHelper, bufferSize, cancellationToken, async);

                    if (async) await task;
                    else task.GetAwaiter().GetResult();
                }
            }
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progressHelper">The progress helper.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        /// <exception cref="System.NotSupportedException">Stream does not support reading.
        /// or
        /// Stream does not support seeking.</exception>
        /// <exception cref="System.UnauthorizedAccessException">If the capacity is fixed and count is greater than capacity, or if the Seek operation failed.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static async Task<string> ArchiveExtractExecute(this FileInfo fi, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            string folderName = Path.GetFileNameWithoutExtension(fi.FullName);

            // create the new archive file
            string destinationFolderPath = Path.Combine(Path.GetDirectoryName(fi.FullName), folderName);
            destinationFolderPath = PathEx.GenerateSequentialFolderName(destinationFolderPath);

            Task task = ArchiveExtractExecute(fi, destinationFolderPath, progressHelper, bufferSize, cancellationToken, async);
            if (async) await task;
            else task.GetAwaiter().GetResult();
            return destinationFolderPath;
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFolderPath">The destination folder where the archival files will be extracted to.</param>
        /// <param name="progressHelper">The progress helper.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="async">Execute the methods using async/await keywords.</param>
        /// <returns>Task.</returns>
        /// <exception cref="System.NotSupportedException">Stream does not support reading.
        /// or
        /// Stream does not support seeking.</exception>
        /// <exception cref="System.UnauthorizedAccessException">If the capacity is fixed and count is greater than capacity, or if the Seek operation failed.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static async Task ArchiveExtractExecute(this FileInfo fi, string destinationFolderPath, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            // create a stream to read from the zip archive
            using (var stream = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // create a zip archive
                using (var archive = new ZipArchive(stream, ZipArchiveMode.Read, true))
                {
                    Task task = archive.ArchiveExtract(destinationFolderPath, progressHelper, bufferSize, cancellationToken, async);

                    if (async) await task;
                    else task.GetAwaiter().GetResult();
                }
            }
        }
        #endregion Archive Support Sync Execute

        #region Framework

        /// <summary>
        /// Copies an existing file to a new file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>The full path to newly copied file.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string CopyTo(this FileInfo fi, ProgressStreamChangedEventHandler progress)
        {
            // Create a new non-conflicting full file path name
            string destinationFilePath = PathEx.GenerateSequentialFileName(fi.FullName);

            CopyToWork(fi, destinationFilePath, progress, StreamEx.COPY_DATA_BUFFER_SIZE, null);
            return destinationFilePath;
        }

        /// <summary>
        /// Copies an existing file to a new file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>The full path to newly copied file.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string CopyTo(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            // Create a new non-conflicting full file path name
            string destinationFilePath = PathEx.GenerateSequentialFileName(fi.FullName);

            CopyToWork(fi, destinationFilePath, progress, bufferSize, null);
            return destinationFilePath;
        }

        /// <summary>
        /// Copies an existing file to a new file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void CopyTo(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress)
        {
            CopyToWork(fi, destinationFilePath, progress, StreamEx.COPY_DATA_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Copies an existing file to a new file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void CopyTo(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            CopyToWork(fi, destinationFilePath, progress, bufferSize, null);
        }

        /// <summary>
        /// Loads a FileStream object as a byte array.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <returns>A byte array containing the contents of the file specified.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static byte[] ToArray(this FileInfo fi)
        {
            return fi.ToArrayWork(null, StreamEx.COPY_DATA_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Loads a FileStream object as a byte array.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>A byte array containing the contents of the file specified.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static byte[] ToArray(this FileInfo fi, ProgressStreamChangedEventHandler progress)
        {
            return fi.ToArrayWork(progress, StreamEx.COPY_DATA_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Loads a FileStream object as a byte array.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>A byte array containing the contents of the file specified.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static byte[] ToArray(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return fi.ToArrayWork(progress, bufferSize, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <returns>The full path to the new file.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static string PackageFile(this FileInfo fi, CompressionMode mode)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            return fi.PackageFileWork(mode, PACKAGE_EXTENSION_FILE, null, bufferSize, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>The full path to the new file.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static string PackageFile(this FileInfo fi, CompressionMode mode, ProgressStreamChangedEventHandler progress)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            return fi.PackageFileWork(mode, PACKAGE_EXTENSION_FILE, progress, bufferSize, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>The full path to the new file.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static string PackageFile(this FileInfo fi, CompressionMode mode, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return fi.PackageFileWork(mode, PACKAGE_EXTENSION_FILE, progress, bufferSize, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation using a user defined extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="extension">The extension.</param>
        /// <returns>The full path to the new file.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static string PackageFile(this FileInfo fi, CompressionMode mode, string extension)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            return fi.PackageFileWork(mode, extension, null, bufferSize, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation using a user defined extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>The full path to the new file.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static string PackageFile(this FileInfo fi, CompressionMode mode, string extension, ProgressStreamChangedEventHandler progress)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            return fi.PackageFileWork(mode, extension, progress, bufferSize, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation using a user defined extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>The full path to the new file.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static string PackageFile(this FileInfo fi, CompressionMode mode, string extension, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return fi.PackageFileWork(mode, extension, progress, bufferSize, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void PackageFile(this FileInfo fi, string destinationFilePath, CompressionMode mode)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            fi.PackageFileWork(destinationFilePath, mode, null, bufferSize, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void PackageFile(this FileInfo fi, string destinationFilePath, CompressionMode mode, ProgressStreamChangedEventHandler progress)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            fi.PackageFileWork(destinationFilePath, mode, progress, bufferSize, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void PackageFile(this FileInfo fi, string destinationFilePath, CompressionMode mode, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            fi.PackageFileWork(destinationFilePath, mode, progress, bufferSize, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="key"/> or <paramref name="iv"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="key"/> is not a valid key for <see cref="RijndaelManaged"/>, or <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void EncryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress)
        {
            EncryptRijndaelManagedWork(fi, destinationFile, key, iv, progress, 8192, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="key"/> or <paramref name="iv"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="key"/> is not a valid key for <see cref="RijndaelManaged"/>, or <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void EncryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv)
        {
            EncryptRijndaelManagedWork(fi, destinationFile, key, iv, null, 8192, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="key"/> or <paramref name="iv"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="key"/> is not a valid key for <see cref="RijndaelManaged"/>, or <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void EncryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            EncryptRijndaelManagedWork(fi, destinationFile, key, iv, progress, bufferSize, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="password"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password"/> length is less than 8.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="iv"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password" /> does not generate a valid key for <see cref="RijndaelManaged" /> or 
        /// <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        /// <remarks>
        /// The encryption key is generated using a password-derived PBKDF2 implementation running 1000 hash iterations against the password, 
        /// prepended with an 8-byte random salt for each run.  The resulting key is also hashed and truncated to fit the size of 
        /// the ciphers key.  Password length in this class is therefore limited to a minimum of 8, however it recommended that you use 
        /// a much lonfer phrase such as a sentence or (better) seemingly random characters e.g. "1$fajW@$Qa5#A)!_gjKGpA483aFSD$*A"
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void EncryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress)
        {
            EncryptRijndaelManagedWork(fi, destinationFile, password, iv, progress, 8192, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="password"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password"/> length is less than 8.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="iv"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password" /> does not generate a valid key for <see cref="RijndaelManaged" /> or 
        /// <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        /// <remarks>
        /// The encryption key is generated using a password-derived PBKDF2 implementation running 1000 hash iterations against the password, 
        /// prepended with an 8-byte random salt for each run.  The resulting key is also hashed and truncated to fit the size of 
        /// the ciphers key.  Password length in this class is therefore limited to a minimum of 8, however it recommended that you use 
        /// a much lonfer phrase such as a sentence or (better) seemingly random characters e.g. "1$fajW@$Qa5#A)!_gjKGpA483aFSD$*A"
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void EncryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv)
        {
            EncryptRijndaelManagedWork(fi, destinationFile, password, iv, null, 8192, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="password"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password"/> length is less than 8.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="iv"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password" /> does not generate a valid key for <see cref="RijndaelManaged" /> or 
        /// <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        /// <remarks>
        /// The encryption key is generated using a password-derived PBKDF2 implementation running 1000 hash iterations against the password, 
        /// prepended with an 8-byte random salt for each run.  The resulting key is also hashed and truncated to fit the size of 
        /// the ciphers key.  Password length in this class is therefore limited to a minimum of 8, however it recommended that you use 
        /// a much lonfer phrase such as a sentence or (better) seemingly random characters e.g. "1$fajW@$Qa5#A)!_gjKGpA483aFSD$*A"
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void EncryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            EncryptRijndaelManagedWork(fi, destinationFile, password, iv, progress, bufferSize, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void DecryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress)
        {
            DecryptRijndaelManagedWork(fi, destinationFile, key, iv, progress, 8192, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void DecryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv)
        {
            DecryptRijndaelManagedWork(fi, destinationFile, key, iv, null, 8192, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void DecryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            DecryptRijndaelManagedWork(fi, destinationFile, key, iv, progress, bufferSize, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void DecryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress)
        {
            DecryptRijndaelManagedWork(fi, destinationFile, password, iv, progress, 8192, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void DecryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv)
        {
            DecryptRijndaelManagedWork(fi, destinationFile, password, iv, null, 8192, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static void DecryptRijndaelManaged(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            DecryptRijndaelManagedWork(fi, destinationFile, password, iv, progress, bufferSize, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <returns>The full path to the file.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string ArchiveFile(this FileInfo fi)
        {
            return fi.ArchiveFileWork(CompressionLevel.Optimal, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="level">The compression level.</param>
        /// <returns>The full path to the file.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string ArchiveFile(this FileInfo fi, CompressionLevel level)
        {
            return fi.ArchiveFileWork(level, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>The full path to the file.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string ArchiveFile(this FileInfo fi, ProgressStreamChangedEventHandler progress)
        {
            return fi.ArchiveFileWork(CompressionLevel.Optimal, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>The full path to the file.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string ArchiveFile(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return fi.ArchiveFileWork(CompressionLevel.Optimal, progress, bufferSize, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>The full path to the file.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string ArchiveFile(this FileInfo fi, CompressionLevel level, ProgressStreamChangedEventHandler progress)
        {
            return fi.ArchiveFileWork(level, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>The full path to the file.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string ArchiveFile(this FileInfo fi, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return fi.ArchiveFileWork(level, progress, bufferSize, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void ArchiveFile(this FileInfo fi, string destinationFilePath)
        {
            fi.ArchiveFileWork(destinationFilePath, CompressionLevel.Optimal, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void ArchiveFile(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress)
        {
            fi.ArchiveFileWork(destinationFilePath, CompressionLevel.Optimal, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void ArchiveFile(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            fi.ArchiveFileWork(destinationFilePath, CompressionLevel.Optimal, progress, bufferSize, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="level">The compression level.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void ArchiveFile(this FileInfo fi, string destinationFilePath, CompressionLevel level)
        {
            fi.ArchiveFileWork(destinationFilePath, level, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void ArchiveFile(this FileInfo fi, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress)
        {
            fi.ArchiveFileWork(destinationFilePath, level, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void ArchiveFile(this FileInfo fi, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            fi.ArchiveFileWork(destinationFilePath, level, progress, bufferSize, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <returns>The full path to the extracted folder.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string ArchiveExtract(this FileInfo fi)
        {
            return fi.ArchiveExtractWork(null, ZipArchiveEx.ARCHIVE_EXTRACT_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>The full path to the extracted folder.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string ArchiveExtract(this FileInfo fi, ProgressStreamChangedEventHandler progress)
        {
            return fi.ArchiveExtractWork(progress, ZipArchiveEx.ARCHIVE_EXTRACT_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>The full path to the extracted folder.</returns>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static string ArchiveExtract(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return fi.ArchiveExtractWork(progress, bufferSize, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFolderPath">The destination folder where the archival files will be extracted to.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void ArchiveExtract(this FileInfo fi, string destinationFolderPath)
        {
            fi.ArchiveExtractWork(destinationFolderPath, null, ZipArchiveEx.ARCHIVE_EXTRACT_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFolderPath">The destination folder where the archival files will be extracted to.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void ArchiveExtract(this FileInfo fi, string destinationFolderPath, ProgressStreamChangedEventHandler progress)
        {
            fi.ArchiveExtractWork(destinationFolderPath, progress, ZipArchiveEx.ARCHIVE_EXTRACT_BUFFER_SIZE, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFolderPath">The destination folder where the archival files will be extracted to.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <exception cref="System.ObjectDisposedException">Object was disposed with buffered operations pending.</exception>
        public static void ArchiveExtract(this FileInfo fi, string destinationFolderPath, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            fi.ArchiveExtractWork(destinationFolderPath, progress, bufferSize, null);
        }

        /// <summary>
        /// Formats the size.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <returns>String.</returns>
        public static string FormatSize(this FileInfo fi)
        {
            return fi.Length.FormatSize();
        }

        #endregion Framework

        #region Extensions

        /// <summary>
        /// Attempts to change the file attributes provided.
        /// </summary>
        /// <param name="filePath">The source file path.</param>
        /// <param name="attribute">The file attribute.</param>
        /// <param name="operation">The operation to perform.</param>
        /// <returns>Returns <see langword="true" /> if successful; otherwise, <see langword="false" />.</returns>
        public static bool TryChangeAttribute(string filePath, FileAttributes attribute, AttributeOperations operation)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    return false;
                }

                FileInfo fi = new FileInfo(filePath);
                return fi.TryChangeAttribute(attribute, operation);
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Tries to delete the specified full file path.
        /// </summary>
        /// <param name="filePath">The full path file name.</param>
        /// <returns>Returns <see langword="true" /> if successful; otherwise, <see langword="false" />.</returns>
        public static bool TryDelete(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    return false;
                }
                else
                {
                    FileInfo fi = new FileInfo(filePath);
                    return fi.TryDelete();
                }
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Gets the product name of the file.
        /// </summary>
        /// <param name="filePath">The source file path.</param>
        /// <returns>The product name of the file.</returns>
        /// <exception cref="System.IO.FileNotFoundException">File does not exist.</exception>
        public static unsafe string GetProductName(string filePath)
        {
            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }

            int verInfoSize;

            string productName = "";
            int size = GarteRen.WF.Controls.Win32.NativeMethods.GetFileVersionInfoSize(filePath, out verInfoSize);
            if (size != 0)
            {
                fixed (byte* pVerData = new byte[size])
                {
                    IntPtr memIntPtr = new IntPtr(pVerData);
                    if (Win32.NativeMethods.GetFileVersionInfo(filePath, 0, size, new System.Runtime.InteropServices.HandleRef(null, memIntPtr)))
                    {
                        // Default value
                        int dwLangCharset = FileInfoEx.GetVarEntry(memIntPtr);

                        // Get the productname using the opposite endian combinations.

                        // We saw version resources like this:
                        // Translation	0x0409 0x04b0 (1033  1200)
                        // Translation	0x0009 0x04b0 (2313  1200)
                        // Translation	0x0809 0x0000 (2057  0000)

                        productName = FileInfoEx.GetProductName(memIntPtr, FileInfoEx.ConvertTo8DigitHex(dwLangCharset));

                        if (productName == string.Empty)
                        {
                            int[] possibleValues = new int[] { 67699888 /*0x040904B0:  (1033 1200) */,
                                                    67699940 /*0x040904E4:  (1033 1252) */ ,
                                                    67698688 /*0x04090000:  (1033 0000) */};

                            foreach (int i in possibleValues)
                            {
                                if (i != dwLangCharset)
                                {
                                    productName = FileInfoEx.GetProductName(memIntPtr, FileInfoEx.ConvertTo8DigitHex(i));
                                    if (productName != string.Empty)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return productName;
        }

        #endregion Extensions

        #region Async Helpers

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task CopyToAsyncWork(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Copy);
            await CopyToExecute(fi, destinationFilePath, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Returns a contents of the specified file as a byte array.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task<byte[]> ToArrayAsyncWork(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ToArray);
            return await ToArrayExecute(fi, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task<string> PackageFileAsyncWork(this FileInfo fi, CompressionMode mode, string extension, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            StreamOperations op = (mode == CompressionMode.Compress ? StreamOperations.Compress : StreamOperations.Decompress);
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, op);
            return await PackageFileExecute(fi, mode, extension, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task PackageFileAsyncWork(this FileInfo fi, string destinationFilePath, CompressionMode mode, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            StreamOperations op = (mode == CompressionMode.Compress ? StreamOperations.Compress : StreamOperations.Decompress);
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, op);
            await PackageFileExecute(fi, destinationFilePath, mode, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task EncryptRijndaelManagedAsyncWork(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Encrypt);
            await EncryptRijndaelManagedExecute(fi, destinationFile, key, iv, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task EncryptRijndaelManagedAsyncWork(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Encrypt);
            await EncryptRijndaelManagedExecute(fi, destinationFile, password, iv, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task DecryptRijndaelManagedAsyncWork(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Dectypt);
            await DecryptRijndaelManagedExecute(fi, destinationFile, key, iv, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task DecryptRijndaelManagedAsyncWork(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Dectypt);
            await DecryptRijndaelManagedExecute(fi, destinationFile, password, iv, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Returns the full archive file path as a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task<string> ArchiveFileAsyncWork(this FileInfo fi, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveFile);
            return await ArchiveFileExecute(fi, level, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task ArchiveFileAsyncWork(this FileInfo fi, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveFile);
            await ArchiveFileExecute(fi, destinationFilePath, level, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Returns the full extracted folder path as a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task<string> ArchiveExtractAsyncWork(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveExtract);
            return await ArchiveExtractExecute(fi, ph, bufferSize, cancellationToken, true);
        }

        /// <summary>
        /// Async worker.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFolderPath">Full path to the extracted folder.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="cancellationToken">The asynchronous cancellation instruction.</param>
        /// <param name="userState">The user supplied object to pass back through the event handler.</param>
        /// <returns>Task.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        private static async Task ArchiveExtractAsyncWork(this FileInfo fi, string destinationFolderPath, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper ph = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveExtract);
            await ArchiveExtractExecute(fi, destinationFolderPath, ph, bufferSize, cancellationToken, true);
        }

        #endregion Async Helpers

        #region Async Framework

        /// <summary>
        /// Copies an existing file to a new file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>The full path to the newly copied file.</returns>
        public static async Task<string> CopyToAsync(this FileInfo fi, ProgressStreamChangedEventHandler progress)
        {
            // Create a new non-conflicting full file path name
            string destinationFilePath = PathEx.GenerateSequentialFileName(fi.FullName);

            await CopyToAsyncWork(fi, destinationFilePath, progress, StreamEx.COPY_DATA_BUFFER_SIZE, CancellationToken.None, null);
            return destinationFilePath;
        }

        /// <summary>
        /// Copies an existing file to a new file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>The full path to the newly copied file.</returns>
        public static async Task<string> CopyToAsync(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            // Create a new non-conflicting full file path name
            string destinationFilePath = PathEx.GenerateSequentialFileName(fi.FullName);

            await CopyToAsyncWork(fi, destinationFilePath, progress, bufferSize, CancellationToken.None, null);
            return destinationFilePath;
        }

        /// <summary>
        /// Copies an existing file to a new file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        public static async Task CopyToAsync(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress)
        {
            await CopyToAsyncWork(fi, destinationFilePath, progress, StreamEx.COPY_DATA_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Copies an existing file to a new file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        public static async Task CopyToAsync(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await CopyToAsyncWork(fi, destinationFilePath, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Loads a FileStream object as a byte array.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <returns>Returns a contents of the specified file as a byte array.</returns>
        public static async Task<byte[]> ToArrayAsync(this FileInfo fi)
        {
            return await fi.ToArrayAsyncWork(null, StreamEx.COPY_DATA_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Loads a FileStream object as a byte array.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>Returns a contents of the specified file as a byte array.</returns>
        public static async Task<byte[]> ToArrayAsync(this FileInfo fi, ProgressStreamChangedEventHandler progress)
        {
            return await fi.ToArrayAsyncWork(progress, StreamEx.COPY_DATA_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Loads a FileStream object as a byte array.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>Returns a contents of the specified file as a byte array.</returns>
        public static async Task<byte[]> ToArrayAsync(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await fi.ToArrayAsyncWork(progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <returns>Returns the new resulting destination file path name as a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task<string> PackageFileAsync(this FileInfo fi, CompressionMode mode)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            return await fi.PackageFileAsyncWork(mode, PACKAGE_EXTENSION_FILE, null, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>Returns the new resulting destination file path name as a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task<string> PackageFileAsync(this FileInfo fi, CompressionMode mode, ProgressStreamChangedEventHandler progress)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            return await fi.PackageFileAsyncWork(mode, PACKAGE_EXTENSION_FILE, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>Returns the new resulting destination file path name as a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task<string> PackageFileAsync(this FileInfo fi, CompressionMode mode, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await fi.PackageFileAsyncWork(mode, PACKAGE_EXTENSION_FILE, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation using a user defined extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="extension">The extension.</param>
        /// <returns>Returns the new resulting destination file path name as a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task<string> PackageFileAsync(this FileInfo fi, CompressionMode mode, string extension)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            return await fi.PackageFileAsyncWork(mode, extension, null, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation using a user defined extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>Returns the new resulting destination file path name as a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task<string> PackageFileAsync(this FileInfo fi, CompressionMode mode, string extension, ProgressStreamChangedEventHandler progress)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            return await fi.PackageFileAsyncWork(mode, extension, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation using a user defined extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>Returns the new resulting destination file path name as a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task<string> PackageFileAsync(this FileInfo fi, CompressionMode mode, string extension, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await fi.PackageFileAsyncWork(mode, extension, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task PackageFileAsync(this FileInfo fi, string destinationFilePath, CompressionMode mode)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            await fi.PackageFileAsyncWork(destinationFilePath, mode, null, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task PackageFileAsync(this FileInfo fi, string destinationFilePath, CompressionMode mode, ProgressStreamChangedEventHandler progress)
        {
            // Get the buffer size according to operation type
            int bufferSize = GetBufferSize(mode);

            // Now Execute!
            await fi.PackageFileAsyncWork(destinationFilePath, mode, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Compress or Decompress a file providing an output stream for the desired operation reusing the same extension as the input file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="mode">The type of operation to perform, whether <see cref="CompressionMode.Compress"/> or <see cref="CompressionMode.Decompress"/>.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task PackageFileAsync(this FileInfo fi, string destinationFilePath, CompressionMode mode, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await fi.PackageFileAsyncWork(destinationFilePath, mode, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="key"/> or <paramref name="iv"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="key"/> is not a valid key for <see cref="RijndaelManaged"/>, or <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task EncryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress)
        {
            await fi.EncryptRijndaelManagedAsyncWork(destinationFile, key, iv, progress, 8192, CancellationToken.None, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="key"/> or <paramref name="iv"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="key"/> is not a valid key for <see cref="RijndaelManaged"/>, or <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task EncryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv)
        {
            await fi.EncryptRijndaelManagedAsyncWork(destinationFile, key, iv, null, 8192, CancellationToken.None, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="key"/> or <paramref name="iv"/> is <see langword="null"/>.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="key"/> is not a valid key for <see cref="RijndaelManaged"/>, or <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task EncryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await fi.EncryptRijndaelManagedAsyncWork(destinationFile, key, iv, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="password"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password"/> length is less than 8.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="iv"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password" /> does not generate a valid key for <see cref="RijndaelManaged" /> or 
        /// <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        /// <remarks>
        /// The encryption key is generated using a password-derived PBKDF2 implementation running 1000 hash iterations against the password, 
        /// prepended with an 8-byte random salt for each run.  The resulting key is also hashed and truncated to fit the size of 
        /// the ciphers key.  Password length in this class is therefore limited to a minimum of 8, however it recommended that you use 
        /// a much lonfer phrase such as a sentence or (better) seemingly random characters e.g. "1$fajW@$Qa5#A)!_gjKGpA483aFSD$*A"
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task EncryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress)
        {
            await fi.EncryptRijndaelManagedAsyncWork(destinationFile, password, iv, progress, 8192, CancellationToken.None, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="password"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password"/> length is less than 8.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="iv"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password" /> does not generate a valid key for <see cref="RijndaelManaged" /> or 
        /// <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        /// <remarks>
        /// The encryption key is generated using a password-derived PBKDF2 implementation running 1000 hash iterations against the password, 
        /// prepended with an 8-byte random salt for each run.  The resulting key is also hashed and truncated to fit the size of 
        /// the ciphers key.  Password length in this class is therefore limited to a minimum of 8, however it recommended that you use 
        /// a much lonfer phrase such as a sentence or (better) seemingly random characters e.g. "1$fajW@$Qa5#A)!_gjKGpA483aFSD$*A"
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task EncryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv)
        {
            await fi.EncryptRijndaelManagedAsyncWork(destinationFile, password, iv, null, 8192, CancellationToken.None, null);
        }

        /// <summary>
        /// Encrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="password"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password"/> length is less than 8.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="iv"/> is <see langword="null" />.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="password" /> does not generate a valid key for <see cref="RijndaelManaged" /> or 
        /// <paramref name="iv"/> is not a valid IV for <see cref="RijndaelManaged"/>.</exception>
        /// <remarks>
        /// The encryption key is generated using a password-derived PBKDF2 implementation running 1000 hash iterations against the password, 
        /// prepended with an 8-byte random salt for each run.  The resulting key is also hashed and truncated to fit the size of 
        /// the ciphers key.  Password length in this class is therefore limited to a minimum of 8, however it recommended that you use 
        /// a much lonfer phrase such as a sentence or (better) seemingly random characters e.g. "1$fajW@$Qa5#A)!_gjKGpA483aFSD$*A"
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task EncryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await fi.EncryptRijndaelManagedAsyncWork(destinationFile, password, iv, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task DecryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress)
        {
            await fi.DecryptRijndaelManagedAsyncWork(destinationFile, key, iv, progress, 8192, CancellationToken.None, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task DecryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv)
        {
            await fi.DecryptRijndaelManagedAsyncWork(destinationFile, key, iv, null, 8192, CancellationToken.None, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="key">The key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task DecryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await fi.DecryptRijndaelManagedAsyncWork(destinationFile, key, iv, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task DecryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress)
        {
            await fi.DecryptRijndaelManagedAsyncWork(destinationFile, password, iv, progress, 8192, CancellationToken.None, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task DecryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv)
        {
            await fi.DecryptRijndaelManagedAsyncWork(destinationFile, password, iv, null, 8192, CancellationToken.None, null);
        }

        /// <summary>
        /// Decrypt using RijndaelManged algorithm.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFile">The output file.</param>
        /// <param name="password">The password to hash to a key.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "...")]
        public static async Task DecryptRijndaelManagedAsync(this FileInfo fi, FileInfo destinationFile, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await fi.DecryptRijndaelManagedAsyncWork(destinationFile, password, iv, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <returns>Returns the full archive file path as a string.</returns>
        public static async Task<string> ArchiveFileAsync(this FileInfo fi)
        {
            return await fi.ArchiveFileAsyncWork(CompressionLevel.Optimal, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="level">The compression level.</param>
        /// <returns>Returns the full archive file path as a string.</returns>
        public static async Task<string> ArchiveFileAsync(this FileInfo fi, CompressionLevel level)
        {
            return await fi.ArchiveFileAsyncWork(level, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>Returns the full archive file path as a string.</returns>
        public static async Task<string> ArchiveFileAsync(this FileInfo fi, ProgressStreamChangedEventHandler progress)
        {
            return await fi.ArchiveFileAsyncWork(CompressionLevel.Optimal, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>Returns the full archive file path as a string.</returns>
        public static async Task<string> ArchiveFileAsync(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await fi.ArchiveFileAsyncWork(CompressionLevel.Optimal, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>Returns the full archive file path as a string.</returns>
        public static async Task<string> ArchiveFileAsync(this FileInfo fi, CompressionLevel level, ProgressStreamChangedEventHandler progress)
        {
            return await fi.ArchiveFileAsyncWork(level, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>Returns the full archive file path as a string.</returns>
        public static async Task<string> ArchiveFileAsync(this FileInfo fi, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await fi.ArchiveFileAsyncWork(level, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        public static async Task ArchiveFileAsync(this FileInfo fi, string destinationFilePath)
        {
            await fi.ArchiveFileAsyncWork(destinationFilePath, CompressionLevel.Optimal, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        public static async Task ArchiveFileAsync(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress)
        {
            await fi.ArchiveFileAsyncWork(destinationFilePath, CompressionLevel.Optimal, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        public static async Task ArchiveFileAsync(this FileInfo fi, string destinationFilePath, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await fi.ArchiveFileAsyncWork(destinationFilePath, CompressionLevel.Optimal, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="level">The compression level.</param>
        public static async Task ArchiveFileAsync(this FileInfo fi, string destinationFilePath, CompressionLevel level)
        {
            await fi.ArchiveFileAsyncWork(destinationFilePath, level, null, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        public static async Task ArchiveFileAsync(this FileInfo fi, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress)
        {
            await fi.ArchiveFileAsyncWork(destinationFilePath, level, progress, ZipArchiveEx.ARCHIVE_CREATE_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Archives the file.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFilePath">The destination file path.</param>
        /// <param name="level">The compression level.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        public static async Task ArchiveFileAsync(this FileInfo fi, string destinationFilePath, CompressionLevel level, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await fi.ArchiveFileAsyncWork(destinationFilePath, level, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <returns>Returns the extracted folder full path as a string.</returns>
        public static async Task<string> ArchiveExtractAsync(this FileInfo fi)
        {
            return await fi.ArchiveExtractAsyncWork(null, ZipArchiveEx.ARCHIVE_EXTRACT_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <returns>Returns the extracted folder full path as a string.</returns>
        public static async Task<string> ArchiveExtractAsync(this FileInfo fi, ProgressStreamChangedEventHandler progress)
        {
            return await fi.ArchiveExtractAsyncWork(progress, ZipArchiveEx.ARCHIVE_EXTRACT_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <returns>Returns the extracted folder full path as a string.</returns>
        public static async Task<string> ArchiveExtractAsync(this FileInfo fi, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await fi.ArchiveExtractAsyncWork(progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFolderPath">The destination folder where the archival files will be extracted to.</param>
        public static async Task ArchiveExtractAsync(this FileInfo fi, string destinationFolderPath)
        {
            await fi.ArchiveExtractAsyncWork(destinationFolderPath, null, ZipArchiveEx.ARCHIVE_EXTRACT_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFolderPath">The destination folder where the archival files will be extracted to.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        public static async Task ArchiveExtractAsync(this FileInfo fi, string destinationFolderPath, ProgressStreamChangedEventHandler progress)
        {
            await fi.ArchiveExtractAsyncWork(destinationFolderPath, progress, ZipArchiveEx.ARCHIVE_EXTRACT_BUFFER_SIZE, CancellationToken.None, null);
        }

        /// <summary>
        /// Extracts the archive.
        /// </summary>
        /// <param name="fi">The source FileInfo.</param>
        /// <param name="destinationFolderPath">The destination folder where the archival files will be extracted to.</param>
        /// <param name="progress">The event object to report the progress to.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        public static async Task ArchiveExtractAsync(this FileInfo fi, string destinationFolderPath, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await fi.ArchiveExtractAsyncWork(destinationFolderPath, progress, bufferSize, CancellationToken.None, null);
        }

        #endregion Async Framework
    }
}
