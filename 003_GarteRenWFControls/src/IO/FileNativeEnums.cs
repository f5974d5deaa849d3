using System;

namespace GarteRen.WF.Controls.IO
{
    public enum AttributeOperations
    {
        Add = 1,
        Remove = 2,
        Overwrite = 3
    }
    internal enum DeleteDirectoryOption
    {
        ThrowIfDirectoryNonEmpty = 4,

        /// <summary>
        /// If the directory is not empty, all contents are deleted
        /// </summary>
        DeleteAllContents = 5
    }
    internal enum FileDirInfoComparedFields
    {
        /// <summary>
        /// The item can't compare
        /// </summary>
        None = 0,
        /// <summary>
        /// compare items by id
        /// </summary>
        Id = 1,
        /// <summary>
        /// compare by full path
        /// </summary>
        FullPath = 2,
        /// <summary>
        /// compare by name
        /// </summary>
        Name = 3,

        Extension = 4,
        Length = 5,
        CreationTime = 6,
        LastAccessTime = 7,
        LastWriteTime = 8,
        Attributes = 9,
        AtrributesCodes = 10
    }
    internal interface IProgressHelper
    {

        int OperationNumber { get; }
        int OpertationsCount { get; }
        int ExecutedOperations { get; }
        long DataSize { get; }
        long ProcessedData { get; }
        long AllProcessedData { get; }
        int Increment { get; }
        bool IsFinish { get; }
        /// <summary>
        /// the the data procesed percentage 
        /// </summary>
        double Percentage { get; }

        /// <summary>
        /// Get the combined percentaje using processed data percentage with the progress in operations
        /// </summary>
        double PercentageOperations { get; }
        bool CanReadPercentage { get; }

        bool Cancel { get; set; }
        object UserState { get; }
        StreamOperations OperationType { get; }

        Exception CopyDirectoryException { get; }
    }
    internal enum KnownFolderTypes
    {
        Common = 1,
        Fixed = 2,
        PerUser = 3,
        Virtual = 4,
    }
    internal delegate void ProgressStreamChangedEventHandler(ProgressStreamChangedEventArgs e);
    internal enum RecycleOption
    {
        /// <summary>
        /// Delete the file or directory permanently
        /// </summary>
        DeletePermanently = 2,
        /// <summary>
        /// Return the file or directory to the recycle bin
        /// </summary>
        SendToRecycleBin = 3,
    }
    internal enum SearchOption
    {
        TopDirectoryOnly = 0,
        AllDirectories = 1,
    }
    internal enum StreamOperations
    {
        None = 0,
        /// <summary>
        /// Copying a stream
        /// </summary>
        Copy = 1,
        /// <summary>
        /// Converting a stream to a byte array
        /// </summary>
        ToArray = 2,
        /// <summary>
        /// Compressing a stream
        /// </summary>
        Compress = 3,
        Decompress = 4,
        /// <summary>
        /// Encrypting a stream
        /// </summary>
        Encrypt = 5,
        /// <summary>
        /// Decrypting a stream
        /// </summary>
        Dectypt = 6,
        /// <summary>
        /// Archiving a file
        /// </summary>
        ArchiveFile = 7,
        /// <summary>
        /// Arrchiving a folder
        /// </summary>
        ArchiveFolder = 8,
        /// <summary>
        /// Extracting contents from an archive
        /// </summary>
        ArchiveExtract = 9,
        /// <summary>
        /// Copying entries from an archive to a stream
        /// </summary>
        ArchiveEntries = 10
    }
    internal enum UICancelOption
    {
        /// <summary>
        /// Do nothing but don't show the dialog
        /// </summary>
        DoNothing = 2,
        /// <summary>
        /// Throw an exception
        /// </summary>
        ThrowException = 3
    }
    internal enum UIOption
    {
        /// <summary>
        /// Only error dilogs booth for exceptions or fail operation messages
        /// </summary>
        OnlyErrorDialogs = 2,
        /// <summary>
        /// All dilogs are showed including error dilogs and progress dialog as well
        /// </summary>
        AllDialogs = 3
    }

}
