using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Controls.IO
{
    /// <summary>
    /// Turns a Win32 error code of a file system call into the matching .NET exception.
    /// </summary>
    internal static class __Error
    {
        internal static void WinIOError()
        {
            WinIOError(Marshal.GetLastWin32Error(), string.Empty);
        }

        /// <summary>
        /// Throws the exception for errorCode, naming path in its message, e.g. 3 gives a
        /// DirectoryNotFoundException.
        /// </summary>
        internal static void WinIOError(int errorCode, string path)
        {
            string message = string.Format("{0} '{1}'", new Win32Exception(errorCode).Message, path);
            switch (errorCode)
            {
                case 2: // ERROR_FILE_NOT_FOUND
                    throw new FileNotFoundException(message, path);
                case 3: // ERROR_PATH_NOT_FOUND
                    throw new DirectoryNotFoundException(message);
                case 5: // ERROR_ACCESS_DENIED
                    throw new UnauthorizedAccessException(message);
                case 15: // ERROR_INVALID_DRIVE
                    throw new DriveNotFoundException(message);
                case 206: // ERROR_FILENAME_EXCED_RANGE
                    throw new PathTooLongException(message);
                case 995: // ERROR_OPERATION_ABORTED
                    throw new OperationCanceledException(message);
                default:
                    throw new IOException(message, unchecked((int)0x80070000) | errorCode);
            }
        }
    }
}
