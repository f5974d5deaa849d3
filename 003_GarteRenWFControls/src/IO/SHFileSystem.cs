/*
 * Copies, moves and deletes files and folders through the shell (SHFileOperation), so that the
 * user sees the shell's progress, confirmation and error dialogs, and deleted items can go to the
 * recycle bin.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using GarteRen.WF.Runtime.InteropServices.ShellProvider;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Controls.IO
{
    internal static class SHFileSystem
    {
        private const uint FO_MOVE = 0x0001;
        private const uint FO_COPY = 0x0002;
        private const uint FO_DELETE = 0x0003;

        private const ushort FOF_SILENT = 0x0004;
        private const ushort FOF_NOCONFIRMATION = 0x0010;
        private const ushort FOF_ALLOWUNDO = 0x0040;
        private const ushort FOF_NOCONFIRMMKDIR = 0x0200;

        private const int ERROR_ACCESS_DENIED = 5;

        /// <summary>
        /// Copies the files and folders into the folder destination.
        /// </summary>
        internal static void Copy(string[] sources, string destination, UIOption showUI, UICancelOption onUserCancel)
        {
            Run(FO_COPY, sources, destination, (ushort)(GetUIFlags(showUI) | FOF_NOCONFIRMMKDIR), onUserCancel);
        }

        /// <summary>
        /// Moves the files and folders into the folder destination.
        /// </summary>
        internal static void Move(string[] sources, string destination, UIOption showUI, UICancelOption onUserCancel)
        {
            Run(FO_MOVE, sources, destination, (ushort)(GetUIFlags(showUI) | FOF_NOCONFIRMMKDIR), onUserCancel);
        }

        /// <summary>
        /// Deletes the files and folders, to the recycle bin or for good.
        /// </summary>
        internal static void Delete(string[] sources, UIOption showUI, RecycleOption recycle, UICancelOption onUserCancel)
        {
            ushort flags = GetUIFlags(showUI);
            if (recycle == RecycleOption.SendToRecycleBin)
            {
                flags |= FOF_ALLOWUNDO;
            }
            Run(FO_DELETE, sources, null, flags, onUserCancel);
        }

        private static ushort GetUIFlags(UIOption showUI)
        {
            return showUI == UIOption.OnlyErrorDialogs ? (ushort)(FOF_SILENT | FOF_NOCONFIRMATION) : (ushort)0;
        }

        /// <summary>
        /// The paths as SHFileOperation reads them: each one ended by a null character, the list
        /// by a second one.
        /// </summary>
        private static string ToMultiString(string[] paths)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string path in paths)
            {
                sb.Append(path).Append('\0');
            }
            return sb.Append('\0').ToString();
        }

        private static void Run(uint operation, string[] sources, string destination, ushort flags, UICancelOption onUserCancel)
        {
            string from = ToMultiString(sources);
            string to = destination == null ? null : ToMultiString(new string[] { destination });
            IntPtr hwnd = NativeMethods.GetActiveWindow();
            int result;
            bool aborted;
            // shellapi.h packs the structure on byte boundaries in 32-bit processes only.
            if (IntPtr.Size == 4)
            {
                SHFILEOPSTRUCT32 op = new SHFILEOPSTRUCT32 { hwnd = hwnd, wFunc = operation, pFrom = from, pTo = to, fFlags = flags };
                result = Shell32.SHFileOperation(ref op);
                aborted = op.fAnyOperationsAborted;
            }
            else
            {
                SHFILEOPSTRUCT op = new SHFILEOPSTRUCT { hwnd = hwnd, wFunc = operation, pFrom = from, pTo = to, fFlags = flags };
                result = Shell32.SHFileOperation(ref op);
                aborted = op.fAnyOperationsAborted;
            }

            if (aborted)
            {
                if (onUserCancel == UICancelOption.ThrowException)
                {
                    throw new OperationCanceledException();
                }
                return;
            }

            switch (result)
            {
                case 0:
                    return;
                case NativeMethods.ERROR_FILE_NOT_FOUND:
                    throw new FileNotFoundException(new Win32Exception(result).Message, sources[0]);
                case NativeMethods.ERROR_PATH_NOT_FOUND:
                    throw new DirectoryNotFoundException(new Win32Exception(result).Message);
                case ERROR_ACCESS_DENIED:
                    throw new UnauthorizedAccessException(new Win32Exception(result).Message);
                default:
                    throw new IOException(new Win32Exception(result).Message, result);
            }
        }
    }
}
