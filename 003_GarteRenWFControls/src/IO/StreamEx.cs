using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;

using GarteRen.WF.Controls.Reflection;
using GarteRen.WF.Controls.Security.Cryptography;
using GarteRen.WF.Controls.Text;
using GarteRen.WF.Reflection;

namespace GarteRen.WF.Controls.IO
{
    /// <summary>Stream extended methods</summary>
    [Serializable]
    static internal class StreamEx
    {
        internal const int COPY_DATA_BUFFER_SIZE = 8192;
        internal const int COMPERSS_BUFFER_SIZE = 8192;
        internal const int DECOMPERSS_BUFFER_SIZE = 8192 * 8;

        #region Helper methods

        static void SetDataSize(ProgressHelper progressHelper, Stream source)
        {
            try
            {
                //get source data lenght
                if (progressHelper.DataSize == 0 || progressHelper.DataSize != source.Length)
                {
                    progressHelper.DataSize = source.Length;
                }
            }
            catch { }
            try
            {
                //get data length not readable length property
                if (progressHelper.DataSize == 0)
                {
                    if (source.GetType().FullName == "System.Net.ConnectStream")
                    {
                        //used in web requests
                        progressHelper.DataSize = FieldInfoEx.GetValue<long>(source, "m_ReadBytes");
                    }
                    else if (source.GetType().FullName == "System.ServiceModel.Dispatcher.StreamFormatter+MessageBodyStream")
                    {
                        object message = FieldInfoEx.GetValue<object>(source, "message");
                        if (message.GetType().FullName == "System.ServiceModel.Channels.BufferedMessage")
                        {
                            ArraySegment<Byte> buffer = PropertyInfoEx.GetValue<ArraySegment<Byte>>(
                                FieldInfoEx.GetValue<object>(
                                    PropertyInfoEx.GetValue<MessageHeaders>(message, "Headers"),
                                    "BufferedMessageData"),
                                "Buffer");


                            progressHelper.DataSize = buffer.Count;

                            message = null;
                        }
                    }
                }
            }
            catch { }
        }

        static void CopyToWork(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Copy);
            CopyToExecute(source, destination, progressHelper, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        static byte[] ToArrayWork(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ToArray);
            return ToArrayExecute(source, progressHelper, bufferSize, CancellationToken.None, false).Result;
        }

        static byte[] CompressWork(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Compress);
            return CompressExecute(source, progressHelper, bufferSize, CancellationToken.None, false).Result;
        }
        static void CompressWork(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Compress);
            CompressExecute(source, destination, progressHelper, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        static byte[] DecompressWork(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Decompress);
            return DecompressExecute(source, progressHelper, bufferSize, CancellationToken.None, false).Result;
        }
        static void DecompressWork(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Decompress);
            DecompressExecute(source, destination, progressHelper, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        static void EncryptWork<T>(this Stream streamToEncrypt, Stream streamEncrypted, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, object userState) where T : SymmetricAlgorithm, new()
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Encrypt);
            EncryptExecute<T>(streamToEncrypt, streamEncrypted, key, iv, progressHelper, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }
        static void EncryptWork<T>(this Stream streamToEncrypt, Stream streamEncrypted, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, object userState) where T : SymmetricAlgorithm, new()
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Encrypt);
            EncryptExecute<T>(streamToEncrypt, streamEncrypted, password, iv, progressHelper, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        static void DecryptWork<T>(this Stream cipherStream, Stream decryptedStream, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, object userState) where T : SymmetricAlgorithm, new()
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Dectypt);
            DecryptExecute<T>(cipherStream, decryptedStream, key, iv, progressHelper, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }
        static void DecryptWork<T>(this Stream cipherStream, Stream decryptedStream, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, object userState) where T : SymmetricAlgorithm, new()
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Dectypt);
            DecryptExecute<T>(cipherStream, decryptedStream, password, iv, progressHelper, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        static void ArchiveExtractWork(this Stream archiveStream, String destinationFolderPath, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveExtract);
            ArchiveExtractExecute(archiveStream, destinationFolderPath, progressHelper, bufferSize, CancellationToken.None, false).GetAwaiter().GetResult();
        }

        #endregion
        #region Helper executing methods

        internal  static async Task CopyToExecute(this Stream source, Stream destination, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            if (destination == null) throw new ArgumentNullException("destination");
            if (!source.CanRead && !source.CanWrite) throw new ObjectDisposedException("source", "Cannot access a closed Stream.");
            if (!destination.CanRead && !destination.CanWrite) throw new ObjectDisposedException("destination", "Cannot access a closed Stream.");
            if (!source.CanRead) throw new NotSupportedException("Stream does not support reading.");
            if (!destination.CanWrite) throw new NotSupportedException("Stream does not support writing.");

            if (source.CanSeek) source.Position = 0;
            if (destination.CanSeek) destination.Position = 0;

            byte[] buffer = new byte[bufferSize];
            int bytesRead = 0;
            Int64 processedData = 0;

            //No progres helper
            if (progressHelper == null)
            {
                if (async)
                {
                    while (0 != (bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken)))
                    {
                        await destination.WriteAsync(buffer, 0, bytesRead, cancellationToken);
                        if (cancellationToken.IsCancellationRequested) break;
                    }
                }
                else
                {
                    while (0 != (bytesRead = source.Read(buffer, 0, buffer.Length)))
                    {
                        destination.Write(buffer, 0, bytesRead);
                    }
                }
            }
            else
            {
                SetDataSize(progressHelper, source);
                if (progressHelper.OperationNumber == 1)
                {
                    progressHelper.SendArgs();
                }

                //Read first block
                if (async)
                    bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken);
                else
                    bytesRead = source.Read(buffer, 0, buffer.Length);

                while (bytesRead > 0)
                {
                    if (async)
                        await destination.WriteAsync(buffer, 0, bytesRead, cancellationToken);
                    else
                        destination.Write(buffer, 0, bytesRead);

                    processedData += bytesRead;
                    progressHelper.UpdateProcessedData(processedData, bytesRead);

                    if (cancellationToken.IsCancellationRequested)
                    {
                        progressHelper.Cancel = true;
                        progressHelper.SendArgs();
                        break;
                    }

                    progressHelper.SendArgs();

                    if (progressHelper.Cancel)
                    {
                        break;
                    }

                    //read next blok
                    if (async)
                        bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken);
                    else
                        bytesRead = source.Read(buffer, 0, buffer.Length);
                }

                if (!progressHelper.Cancel)
                {
                    progressHelper.UpdateCounts(progressHelper.OperationNumber, progressHelper.OpertationsCount, progressHelper.ExecutedOperations + 1);
                    progressHelper.SendArgs();
                }
            }
        }

        internal  static async Task<byte[]> ToArrayExecute(this Stream source, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (MemoryStream destination = new MemoryStream())
            {
                Task task = CopyToExecute(source, destination, progressHelper, bufferSize, cancellationToken, async);
                //wait for task end
                if (async)
                    await task;
                else
                    task.GetAwaiter().GetResult();

                return destination.ToArray();
            }
        }

        internal  static async Task<byte[]> CompressExecute(this Stream source, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (MemoryStream destination = new MemoryStream())
            {
                Task task = source.CompressExecute(destination, progressHelper, bufferSize, cancellationToken, async);
                //wait for task end
                if (async)
                    await task;
                else
                    task.GetAwaiter().GetResult();

                return destination.ToArray();
            }
        }
        internal  static async Task CompressExecute(this Stream source, Stream destination, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (DeflateStream deflateStream = new DeflateStream(destination, CompressionMode.Compress))
            {
                Task task = CopyToExecute(source, deflateStream, progressHelper, bufferSize, cancellationToken, async);
                //wait for task end
                if (async)
                    await task;
                else
                    task.GetAwaiter().GetResult();
            }
        }

        internal  static async Task<byte[]> DecompressExecute(this Stream source, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (MemoryStream destination = new MemoryStream())
            {
                Task task = source.DecompressExecute(destination, progressHelper, bufferSize, cancellationToken, async);
                //wait for task end
                if (async)
                    await task;
                else
                    task.GetAwaiter().GetResult();

                return destination.ToArray();
            }
        }
        internal  static async Task DecompressExecute(this Stream source, Stream destination, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (DeflateStream deflateStream = new DeflateStream(source, CompressionMode.Decompress))
            {
                Task task = deflateStream.CopyToExecute(destination, progressHelper, bufferSize, cancellationToken, async);
                //wait for task end
                if (async)
                    await task;
                else
                    task.GetAwaiter().GetResult();
            }

            //update progress
            if (progressHelper != null && !progressHelper.Cancel)
            {
                if (!progressHelper.CanReadPercentage || (progressHelper.CanReadPercentage && progressHelper.Percentage < 100))
                {
                    progressHelper.DataSize = progressHelper.ProcessedData;
                    progressHelper.SendArgs();
                }
            }
        }

        internal  static async Task EncryptExecute<T>(this Stream streamToEncrypt, Stream streamEncrypted, byte[] key, byte[] iv, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async) where T : SymmetricAlgorithm, new()
        {
            if (streamToEncrypt == null) throw new ArgumentNullException("streamToEncrypt");
            if (!streamToEncrypt.CanRead) throw new ArgumentException("Argument 'streamToEncrypt' is not readable.");
            if (streamEncrypted == null) throw new ArgumentNullException("streamEncrypted");
            if (!streamEncrypted.CanWrite) throw new ArgumentException("Argument 'streamEncrypted' is not writable.");
            if (key == null) throw new ArgumentNullException("key");
            if (key.Length != 16 && key.Length != 24 && key.Length != 32) throw new ArgumentException("Argument 'key' does not mach the block size for this algorithm.");
            if (iv == null) throw new ArgumentNullException("iv");
            if (iv.Length != 16) throw new ArgumentException("Argument 'iv' does not mach the block size for this algorithm.");

            if (streamToEncrypt.CanSeek) streamToEncrypt.Position = 0;
            if (streamEncrypted.CanSeek) streamEncrypted.Position = 0;

            using (T algoritmCrypt = new T())
            {
                using (ICryptoTransform encryptor = algoritmCrypt.CreateEncryptor(key, iv))
                {
                    using (CryptoStream cs = new CryptoStream(streamEncrypted, encryptor, CryptoStreamMode.Write))
                    {
                        Task task = streamToEncrypt.CopyToExecute(cs, progressHelper, bufferSize, cancellationToken, async);
                        //wait end
                        if (async)
                            await task;
                        else
                            task.GetAwaiter().GetResult();

                        cs.FlushFinalBlock();
                    }
                }
            }
        }
        internal  static async Task EncryptExecute<T>(this Stream streamToEncrypt, Stream streamEncrypted, string password, byte[] iv, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async) where T : SymmetricAlgorithm, new()
        {
            //make key
            Int32 keySize = 0;
            if (typeof(T) == typeof(RijndaelManaged))
            {
                keySize = 32;
            }
            else
            {
                throw new NotSupportedException("Nieobsługiwany typ algorytmu.");
            }
            byte[] key = RijndaelManagedEx.GetKey(password, keySize);

            //execute operation
            Task task = streamToEncrypt.EncryptExecute<T>(streamEncrypted, key, iv, progressHelper, bufferSize, cancellationToken, async);
            //wait end
            if (async)
                await task;
            else
                task.GetAwaiter().GetResult();
        }

        internal  static async Task DecryptExecute<T>(this Stream cipherStream, Stream decryptedStream, byte[] key, byte[] iv, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async) where T : SymmetricAlgorithm, new()
        {
            if (cipherStream == null) throw new ArgumentNullException("cipherStream");
            if (!cipherStream.CanRead) throw new ArgumentException("Argument 'cipherStream' is not readable.");
            if (decryptedStream == null) throw new ArgumentNullException("decryptedStream");
            if (!decryptedStream.CanWrite) throw new ArgumentException("Argument 'decryptedStream' is not writable.");
            if (key == null) throw new ArgumentNullException("key");
            if (key.Length != 16 && key.Length != 24 && key.Length != 32) throw new ArgumentException("Argument 'key' does not mach the block size for this algorithm.");
            if (iv == null) throw new ArgumentNullException("iv");
            if (iv.Length != 16) throw new ArgumentException("Argument 'iv' does not mach the block size for this algorithm.");

            if (cipherStream.CanSeek) cipherStream.Position = 0;
            if (decryptedStream.CanSeek) decryptedStream.Position = 0;

            ICryptoTransform decryptor = null;

            try
            {
                using (T algoritmCrypt = new T())
                {
                    decryptor = algoritmCrypt.CreateDecryptor(key, iv);

                    using (CryptoStream cs = new CryptoStream(cipherStream, decryptor, CryptoStreamMode.Read))
                    {
                        if (progressHelper != null && cipherStream.CanSeek)
                        {
                            progressHelper.DataSize = cipherStream.Length;
                        }

                        Task task = cs.CopyToExecute(decryptedStream, progressHelper, bufferSize, cancellationToken, async);
                        //wait for task end
                        if (async)
                            await task;
                        else
                            task.GetAwaiter().GetResult();

                        if (decryptedStream.CanSeek) decryptedStream.Position = 0;
                    }
                }

                //update progress
                if (progressHelper != null && !progressHelper.Cancel)
                {
                    if (!progressHelper.CanReadPercentage || (progressHelper.CanReadPercentage && progressHelper.Percentage < 100))
                    {
                        progressHelper.DataSize = progressHelper.ProcessedData;
                        progressHelper.SendArgs();
                    }
                }
            }
            finally
            {
                if (decryptor != null)
                {
                    decryptor.Dispose();
                }
            }
        }
        internal  static async Task DecryptExecute<T>(this Stream cipherStream, Stream decryptedStream, string password, byte[] iv, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async) where T : SymmetricAlgorithm, new()
        {
            //make key
            Int32 keySize = 0;
            if (typeof(T) == typeof(RijndaelManaged))
            {
                keySize = 32;
            }
            else
            {
                throw new NotSupportedException("Nieobsługiwany typ algorytmu.");
            }
            byte[] key = RijndaelManagedEx.GetKey(password, keySize);

            Task task = cipherStream.DecryptExecute<T>(decryptedStream, key, iv, progressHelper, bufferSize, cancellationToken, async);
            //wait for task end
            if (async)
                await task;
            else
                task.GetAwaiter().GetResult();
        }

        internal  static async Task ArchiveExtractExecute(this Stream archiveStream, String destinationFolderPath, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken, bool async)
        {
            using (ZipArchive archive = new ZipArchive(archiveStream, ZipArchiveMode.Read))
            {
                Task task = archive.ArchiveExtract(destinationFolderPath, progressHelper, bufferSize, cancellationToken, async);
                //wait for task end
                if (async)
                    await task;
                else
                    task.GetAwaiter().GetResult();
            }
        }

        #endregion
        #region Synchronous methods

        /// <summary>Closees stream</summary>
        /// <param name="source">Stream</param>
        static public void Dispose(this Stream source)
        {
            source.Close();
        }

        /// <summary>
        /// Copies the entire contents of a source stream to destination stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Destination stream.</param>
        static public void CopyTo(this Stream source, Stream destination)
        {
            CopyTo(source, destination, (ProgressStreamChangedEventHandler)null);
        }

        /// <summary>
        /// Copies the entire contents of a source stream to destination stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Destination stream.</param>
        /// <param name="progress">Used for download progress reporting.</param>
        static public void CopyTo(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress)
        {
            CopyTo(source, destination, progress, COPY_DATA_BUFFER_SIZE);
        }
        static public void CopyTo(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            CopyTo(source, destination, progress, bufferSize, null);
        }
        static public void CopyTo(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, object userState)
        {
            CopyTo(source, destination, progress, COPY_DATA_BUFFER_SIZE, userState);
        }
        static public void CopyTo(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            CopyToWork(source, destination, progress, bufferSize, userState);
        }

        /// <summary>Converts the contents of a source stream to byte array.</summary>
        /// <param name="source">The source stream.</param>
        static public byte[] ToArray(this Stream source)
        {
            return ToArray(source, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>Converts the contents of a source stream to byte array.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public byte[] ToArray(this Stream source, ProgressStreamChangedEventHandler progress)
        {
            return ToArray(source, progress, COPY_DATA_BUFFER_SIZE);
        }
        /// <summary>Converts the contents of a source stream to byte array.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static public byte[] ToArray(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return ToArrayWork(source, progress, bufferSize, null);
        }

        /// <summary>Returns a stream compressed using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        static public byte[] Compress(this Stream source)
        {
            return Compress(source, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>Returns a stream compressed using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public byte[] Compress(this Stream source, ProgressStreamChangedEventHandler progress)
        {
            return Compress(source, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Returns a stream compressed using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static public byte[] Compress(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return CompressWork(source, progress, bufferSize, null);
        }

        /// <summary>Compresses a stream using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for compressed data.</param>
        static public void Compress(this Stream source, Stream destination)
        {
            Compress(source, destination, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>Compresses a stream using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for compressed data.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public void Compress(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress)
        {
            Compress(source, destination, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Compresses a stream using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for compressed data.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static public void Compress(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, Int32 bufferSize)
        {
            CompressWork(source, destination, progress, bufferSize, null);
        }

        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        static public byte[] Decompress(this Stream source)
        {
            return Decompress(source, (ProgressStreamChangedEventHandler)null);
        }

        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public byte[] Decompress(this Stream source, ProgressStreamChangedEventHandler progress)
        {
            return Decompress(source, progress, DECOMPERSS_BUFFER_SIZE);
        }

        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static public byte[] Decompress(this Stream source, ProgressStreamChangedEventHandler progress, Int32 bufferSize)
        {
            return DecompressWork(source, progress, bufferSize, null);
        }

        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for decompressed data.</param>
        static public void Decompress(this Stream source, Stream destination)
        {
            Decompress(source, destination, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for decompressed data.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public void Decompress(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress)
        {
            Decompress(source, destination, progress, DECOMPERSS_BUFFER_SIZE);
        }
        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for decompressed data.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static public void Decompress(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            DecompressWork(source, destination, progress, bufferSize, null);
        }

        /// <summary>Encrypts a stream with a symmetric algorithm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="key">Secret Key</param>
        /// <param name="iv">Vector beginning</param>
        static public void Encrypt<T>(this Stream streamToEncrypt, Stream streamEncrypted, byte[] key, byte[] iv) where T : SymmetricAlgorithm, new()
        {
            Encrypt<T>(streamToEncrypt, streamEncrypted, key, iv, null);
        }
        /// <summary>Encrypts a stream with a symmetric algorithm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="key">Secret Key</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public void Encrypt<T>(this Stream streamToEncrypt, Stream streamEncrypted, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress) where T : SymmetricAlgorithm, new()
        {
            Encrypt<T>(streamToEncrypt, streamEncrypted, key, iv, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Encrypts a stream with a symmetric algorithm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="key">Secret Key</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static public void Encrypt<T>(this Stream streamToEncrypt, Stream streamEncrypted, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize) where T : SymmetricAlgorithm, new()
        {
            EncryptWork<T>(streamToEncrypt, streamEncrypted, key, iv, progress, bufferSize, null);
        }

        /// <summary>Encrypts stream with Rijndael algoritm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="password">Password for encryption</param>
        /// <param name="iv">Vector beginning</param>
        static public void Encrypt<T>(this Stream streamToEncrypt, Stream streamEncrypted, string password, byte[] iv) where T : SymmetricAlgorithm, new()
        {
            Encrypt<T>(streamToEncrypt, streamEncrypted, password, iv, null);
        }
        /// <summary>Encrypts stream with Rijndael algoritm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="password">Password for encryption</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public void Encrypt<T>(this Stream streamToEncrypt, Stream streamEncrypted, string password, byte[] iv, ProgressStreamChangedEventHandler progress) where T : SymmetricAlgorithm, new()
        {
            Encrypt<T>(streamToEncrypt, streamEncrypted, password, iv, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Encrypts stream with Rijndael algoritm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="password">Password for encryption</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static public void Encrypt<T>(this Stream streamToEncrypt, Stream streamEncrypted, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize) where T : SymmetricAlgorithm, new()
        {
            EncryptWork<T>(streamToEncrypt, streamEncrypted, password, iv, progress, bufferSize, null);
        }

        /// <summary>Decrypts a stream</summary>
        /// <param name="cipherStream">Encrypted stream</param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="key">Secret key</param>
        /// <param name="iv">Vector beginning</param>
        static public void Decrypt<T>(this Stream cipherStream, Stream decryptedStream, byte[] key, byte[] iv) where T : SymmetricAlgorithm, new()
        {
            Decrypt<T>(cipherStream, decryptedStream, key, iv, null);
        }
        /// <summary>Decrypts a stream</summary>
        /// <param name="cipherStream">Encrypted stream</param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="key">Secret key</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public void Decrypt<T>(this Stream cipherStream, Stream decryptedStream, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress) where T : SymmetricAlgorithm, new()
        {
            Decrypt<T>(cipherStream, decryptedStream, key, iv, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Decrypts a stream</summary>
        /// <param name="cipherStream">Encrypted stream</param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="key">Secret key</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static public void Decrypt<T>(this Stream cipherStream, Stream decryptedStream, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize) where T : SymmetricAlgorithm, new()
        {
            DecryptWork<T>(cipherStream, decryptedStream, key, iv, progress, bufferSize, null);
        }

        /// <summary>Decrypts stream with Rijndael algoritm</summary>
        /// <param name="cipherStream">Encrypyed stream</param>
        /// <param name="password"></param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="iv">Vector beginning</param>
        static public void Decrypt<T>(this Stream cipherStream, Stream decryptedStream, string password, byte[] iv) where T : SymmetricAlgorithm, new()
        {
            Decrypt<T>(cipherStream, decryptedStream, password, iv, null);
        }
        /// <summary>Decrypts stream with Rijndael algoritm</summary>
        /// <param name="cipherStream">Encrypyed stream</param>
        /// <param name="password"></param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public void Decrypt<T>(this Stream cipherStream, Stream decryptedStream, string password, byte[] iv, ProgressStreamChangedEventHandler progress) where T : SymmetricAlgorithm, new()
        {
            Decrypt<T>(cipherStream, decryptedStream, password, iv, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Decrypts stream with Rijndael algoritm</summary>
        /// <param name="cipherStream">Encrypyed stream</param>
        /// <param name="password"></param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static public void Decrypt<T>(this Stream cipherStream, Stream decryptedStream, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize) where T : SymmetricAlgorithm, new()
        {
            DecryptWork<T>(cipherStream, decryptedStream, password, iv, progress, bufferSize, null);
        }
        /// <summary>Extracts files from the specified archive on the file system to a directory on the file system.</summary>
        /// <param name="archiveStream">The source archive stream to extract.</param>
        /// <param name="destinationFolderPath">The path to the directory to place the extracted files in.</param>
        static public void ArchiveExtract(this Stream archiveStream, String destinationFolderPath)
        {
            ArchiveExtract(archiveStream, destinationFolderPath, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>Extracts files from the specified archive on the file system to a directory on the file system.</summary>
        /// <param name="archiveStream">The source archive stream to extract.</param>
        /// <param name="destinationFolderPath">The path to the directory to place the extracted files in.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static public void ArchiveExtract(this Stream archiveStream, String destinationFolderPath, ProgressStreamChangedEventHandler progress)
        {
            ArchiveExtract(archiveStream, destinationFolderPath, progress, DECOMPERSS_BUFFER_SIZE);
        }
        static public void ArchiveExtract(this Stream archiveStream, String destinationFolderPath, ProgressStreamChangedEventHandler progress, Int32 bufferSize)
        {
            ArchiveExtractWork(archiveStream, destinationFolderPath, progress, bufferSize, null);
        }
        /// <summary>Gets an encoding of a source stream.</summary>
        /// <param name="source">The source stream.</param>
        /// <returns></returns>
        static public Encoding GetEncoding(this Stream source)
        {
            if (!source.CanRead) throw new NotSupportedException("Stream does not support reading.");
            if (!source.CanSeek) throw new NotSupportedException("Stream does not support seeking.");

            Encoding readEncoding = null;
            long streamPos = source.Position;

            byte[] buffer = new byte[4];
            source.Position = 0;
            int totalRead = source.Read(buffer, 0, buffer.Length);
            source.Position = streamPos;
            EncodingEx.DetectEncoding(totalRead, buffer, out readEncoding);

            return readEncoding;
        }
        /// <summary>Gets an encoding of a source stream</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="defaultEncoding">A default encoding for of the stream.</param>
        /// <returns>Returns found encoding or the default encoding if the stream encoding was not found.</returns>
        static public Encoding GetEncoding(this Stream source, Encoding defaultEncoding)
        {
            Encoding encoding = GetEncoding(source);
            return encoding ?? defaultEncoding;
        }

        #endregion
        #region Asynchronous methods

        static async Task CopyToAsyncWork(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Copy);
            await source.CopyToAsyncWork(destination, progressHelper, bufferSize, cancellationToken);
        }

        static async Task CopyToAsyncWork(this Stream source, Stream destination, ProgressHelper progressHelper, int bufferSize, CancellationToken cancellationToken)
        {
            await source.CopyToExecute(destination, progressHelper, bufferSize, cancellationToken, true);
        }

        static async Task<byte[]> ToArrayAsyncWork(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ToArray);
            return await source.ToArrayExecute(progressHelper, bufferSize, cancellationToken, true);
        }

        static async Task<byte[]> CompressAsyncWork(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Compress);
            return await source.CompressExecute(progressHelper, bufferSize, cancellationToken, true);
        }
        static async Task CompressAsyncWork(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Compress);
            await source.CompressExecute(destination, progressHelper, bufferSize, cancellationToken, true);
        }

        static async Task<byte[]> DecompressAsyncWork(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Decompress);
            return await source.DecompressExecute(progressHelper, bufferSize, cancellationToken, true);
        }
        static async Task DecompressAsyncWork(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Decompress);
            await source.DecompressExecute(destination, progressHelper, bufferSize, cancellationToken, true);
        }

        static async Task EncryptAsyncWork<T>(this Stream streamToEncrypt, Stream streamEncrypted, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState) where T : SymmetricAlgorithm, new()
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Encrypt);
            await streamToEncrypt.EncryptExecute<T>(streamEncrypted, key, iv, progressHelper, bufferSize, cancellationToken, true);
        }
        static async Task EncryptAsyncWork<T>(this Stream streamToEncrypt, Stream streamEncrypted, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState) where T : SymmetricAlgorithm, new()
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Encrypt);
            await streamToEncrypt.EncryptExecute<T>(streamEncrypted, password, iv, progressHelper, bufferSize, cancellationToken, true);
        }

        static async Task DecryptAsyncWork<T>(this Stream cipherStream, Stream decryptedStream, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState) where T : SymmetricAlgorithm, new()
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Dectypt);
            await cipherStream.DecryptExecute<T>(decryptedStream, key, iv, progressHelper, bufferSize, cancellationToken, true);
        }
        static async Task DecryptAsyncWork<T>(this Stream cipherStream, Stream decryptedStream, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState) where T : SymmetricAlgorithm, new()
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.Dectypt);
            await cipherStream.DecryptExecute<T>(decryptedStream, password, iv, progressHelper, bufferSize, cancellationToken, true);
        }

        static async Task ArchiveExtractAsyncWork(this Stream archiveStream, String destinationFolderPath, ProgressStreamChangedEventHandler progress, int bufferSize, CancellationToken cancellationToken, object userState)
        {
            ProgressHelper progressHelper = ProgressHelper.GetDefaultProgressHelper(progress, userState, StreamOperations.ArchiveExtract);
            await archiveStream.ArchiveExtractExecute(destinationFolderPath, progressHelper, bufferSize, cancellationToken,  true);
        }

        /// <summary>
        /// Copies the entire contents of a source stream to destination stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Destination stream.</param>
        static async public Task CopyToAsync(this Stream source, Stream destination)
        {
            await CopyToAsync(source, destination, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>
        /// Copies the entire contents of a source stream to destination stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Destination stream.</param>
        /// <param name="progress">Used for download progress reporting.</param>
        static async public Task CopyToAsync(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress)
        {
            await CopyToAsync(source, destination, progress, COPY_DATA_BUFFER_SIZE);
        }
        /// <summary>
        /// Copies the entire contents of a source stream to destination stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Destination stream.</param>
        /// <param name="progress">Used for download progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task CopyToAsync(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await CopyToAsync(source, destination, progress, bufferSize, null);
        }

        /// <summary>
        /// Copies the entire contents of a source stream to destination stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Destination stream.</param>
        /// <param name="progress">Used for download progress reporting.</param>
        /// <param name="userState">Used for download user state reporting.</param>
        static async public Task CopyToAsync(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, object userState)
        {
            await CopyToAsync(source, destination, progress, COPY_DATA_BUFFER_SIZE, userState);
        }

        /// <summary>
        /// Copies the entire contents of a source stream to destination stream.
        /// </summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Destination stream.</param>
        /// <param name="progress">Used for download progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        /// <param name="userState">Used for download user state reporting.</param>
        static async public Task CopyToAsync(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize, object userState)
        {
            await CopyToAsyncWork(source, destination, progress, bufferSize, CancellationToken.None, userState);
        }


        /// <summary>Converts the contents of a source stream to byte array.</summary>
        /// <param name="source">The source stream.</param>
        static async public Task<Byte[]> ToArrayAsync(this Stream source)
        {
            return await ToArrayAsync(source, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>Converts the contents of a source stream to byte array.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task<Byte[]> ToArrayAsync(this Stream source, ProgressStreamChangedEventHandler progress)
        {
            return await ToArrayAsync(source, progress, COPY_DATA_BUFFER_SIZE);
        }
        /// <summary>Converts the contents of a source stream to byte array.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task<Byte[]> ToArrayAsync(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await ToArrayAsyncWork(source, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>Returns a stream compressed using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        static async public Task<Byte[]> CompressAsync(this Stream source)
        {
            return await CompressAsync(source, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>Returns a stream compressed using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task<Byte[]> CompressAsync(this Stream source, ProgressStreamChangedEventHandler progress)
        {
            return await CompressAsync(source, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Returns a stream compressed using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task<Byte[]> CompressAsync(this Stream source, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            return await CompressAsyncWork(source, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>Compresses a stream using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for compressed data.</param>
        static async public Task CompressAsync(this Stream source, Stream destination)
        {
            await CompressAsync(source, destination, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>Compresses a stream using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for compressed data.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task CompressAsync(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress)
        {
            await CompressAsync(source, destination, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Compresses a stream using the Deflate algoritm.</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for compressed data.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task CompressAsync(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await CompressAsyncWork(source, destination, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        static async public Task<Byte[]> DecompressAsync(this Stream source)
        {
            return await DecompressAsync(source, (ProgressStreamChangedEventHandler)null);
        }

        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task<Byte[]> DecompressAsync(this Stream source, ProgressStreamChangedEventHandler progress)
        {
            return await DecompressAsync(source, progress, DECOMPERSS_BUFFER_SIZE);
        }
        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task<Byte[]> DecompressAsync(this Stream source, ProgressStreamChangedEventHandler progress, Int32 bufferSize)
        {
            return await DecompressAsyncWork(source, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for decompressed data.</param>
        static async public Task DecompressAsync(this Stream source, Stream destination)
        {
            await DecompressAsync(source, destination, (ProgressStreamChangedEventHandler)null);
        }
        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for decompressed data.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task DecompressAsync(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress)
        {
            await DecompressAsync(source, destination, progress, DECOMPERSS_BUFFER_SIZE);
        }
        /// <summary>Returns a stream decompressed using the Deflate algorithm</summary>
        /// <param name="source">The source stream.</param>
        /// <param name="destination">Stream for decompressed data.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task DecompressAsync(this Stream source, Stream destination, ProgressStreamChangedEventHandler progress, int bufferSize)
        {
            await DecompressAsyncWork(source, destination, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>Encrypts a stream with a symmetric algorithm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="key">Secret Key</param>
        /// <param name="iv">Vector beginning</param>
        static async public Task EncryptAsync<T>(this Stream streamToEncrypt, Stream streamEncrypted, byte[] key, byte[] iv) where T : SymmetricAlgorithm, new()
        {
            await  EncryptAsync<T>(streamToEncrypt, streamEncrypted, key, iv, null);
        }
        /// <summary>Encrypts a stream with a symmetric algorithm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="key">Secret Key</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task EncryptAsync<T>(this Stream streamToEncrypt, Stream streamEncrypted, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress) where T : SymmetricAlgorithm, new()
        {
            await EncryptAsync<T>(streamToEncrypt, streamEncrypted, key, iv, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Encrypts a stream with a symmetric algorithm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="key">Secret Key</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task EncryptAsync<T>(this Stream streamToEncrypt, Stream streamEncrypted, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize) where T : SymmetricAlgorithm, new()
        {
            await EncryptAsyncWork<T>(streamToEncrypt, streamEncrypted, key, iv, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>Encrypts stream with Rijndael algoritm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="password">Password for encryption</param>
        /// <param name="iv">Vector beginning</param>
        static async public Task EncryptAsync<T>(this Stream streamToEncrypt, Stream streamEncrypted, string password, byte[] iv) where T : SymmetricAlgorithm, new()
        {
            await EncryptAsync<T>(streamToEncrypt, streamEncrypted, password, iv, null);
        }
        /// <summary>Encrypts stream with Rijndael algoritm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="password">Password for encryption</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task EncryptAsync<T>(this Stream streamToEncrypt, Stream streamEncrypted, string password, byte[] iv, ProgressStreamChangedEventHandler progress) where T : SymmetricAlgorithm, new()
        {
            await EncryptAsync<T>(streamToEncrypt, streamEncrypted, password, iv, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Encrypts stream with Rijndael algoritm</summary>
        /// <param name="streamToEncrypt">Stream to encrypt</param>
        /// <param name="streamEncrypted">Encrypred stream</param>
        /// <param name="password">Password for encryption</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task EncryptAsync<T>(this Stream streamToEncrypt, Stream streamEncrypted, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize) where T : SymmetricAlgorithm, new()
        {
            await EncryptAsyncWork<T>(streamToEncrypt, streamEncrypted, password, iv, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>Decrypts a stream</summary>
        /// <param name="cipherStream">Encrypted stream</param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="key">Secret key</param>
        /// <param name="iv">Vector beginning</param>
        static async public Task DecryptAsync<T>(this Stream cipherStream, Stream decryptedStream, byte[] key, byte[] iv) where T : SymmetricAlgorithm, new()
        {
            await DecryptAsync<T>(cipherStream, decryptedStream, key, iv, null);
        }
        /// <summary>Decrypts a stream</summary>
        /// <param name="cipherStream">Encrypted stream</param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="key">Secret key</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task DecryptAsync<T>(this Stream cipherStream, Stream decryptedStream, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress) where T : SymmetricAlgorithm, new()
        {
            await DecryptAsync<T>(cipherStream, decryptedStream, key, iv, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Decrypts a stream</summary>
        /// <param name="cipherStream">Encrypted stream</param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="key">Secret key</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task DecryptAsync<T>(this Stream cipherStream, Stream decryptedStream, byte[] key, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize) where T : SymmetricAlgorithm, new()
        {
            await DecryptAsyncWork<T>(cipherStream, decryptedStream, key, iv, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>Decrypts stream with Rijndael algoritm</summary>
        /// <param name="cipherStream">Encrypyed stream</param>
        /// <param name="password"></param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="iv">Vector beginning</param>
        static async public Task DecryptAsync<T>(this Stream cipherStream, Stream decryptedStream, string password, byte[] iv) where T : SymmetricAlgorithm, new()
        {
            await DecryptAsync<T>(cipherStream, decryptedStream, password, iv, null);
        }
        /// <summary>Decrypts stream with Rijndael algoritm</summary>
        /// <param name="cipherStream">Encrypyed stream</param>
        /// <param name="password"></param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task DecryptAsync<T>(this Stream cipherStream, Stream decryptedStream, string password, byte[] iv, ProgressStreamChangedEventHandler progress) where T : SymmetricAlgorithm, new()
        {
            await DecryptAsync<T>(cipherStream, decryptedStream, password, iv, progress, COMPERSS_BUFFER_SIZE);
        }
        /// <summary>Decrypts stream with Rijndael algoritm</summary>
        /// <param name="cipherStream">Encrypyed stream</param>
        /// <param name="password"></param>
        /// <param name="decryptedStream">Stream to decrypt</param>
        /// <param name="iv">Vector beginning</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        /// <param name="bufferSize">The file buffer size.</param>
        static async public Task DecryptAsync<T>(this Stream cipherStream, Stream decryptedStream, string password, byte[] iv, ProgressStreamChangedEventHandler progress, int bufferSize) where T : SymmetricAlgorithm, new()
        {
            await DecryptAsyncWork<T>(cipherStream, decryptedStream, password, iv, progress, bufferSize, CancellationToken.None, null);
        }

        /// <summary>Extracts files from the specified archive on the file system to a directory on the file system.</summary>
        /// <param name="archiveStream">The source archive stream to extract.</param>
        /// <param name="destinationFolderPath">The path to the directory to place the extracted files in.</param>
        static async public Task ArchiveExtractAsync(this Stream archiveStream, String destinationFolderPath)
        {
            await ArchiveExtractAsync(archiveStream, destinationFolderPath, null);
        }
        /// <summary>Extracts files from the specified archive on the file system to a directory on the file system.</summary>
        /// <param name="archiveStream">The source archive stream to extract.</param>
        /// <param name="destinationFolderPath">The path to the directory to place the extracted files in.</param>
        /// <param name="progress">Used for operation progress reporting.</param>
        static async public Task ArchiveExtractAsync(this Stream archiveStream, String destinationFolderPath, ProgressStreamChangedEventHandler progress)
        {
            await ArchiveExtractAsync(archiveStream, destinationFolderPath, progress, DECOMPERSS_BUFFER_SIZE);
        }
        static async public Task ArchiveExtractAsync(this Stream archiveStream, String destinationFolderPath, ProgressStreamChangedEventHandler progress, Int32 bufferSize)
        {
            await ArchiveExtractAsyncWork(archiveStream, destinationFolderPath, progress, bufferSize, CancellationToken.None, null);
        }

        #endregion
    }
}
