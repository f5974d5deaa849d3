/*
 * Win32 declarations of kernel32, user32, gdi32 and oleaut32 that the GarteRen.WF library calls:
 * file search and attributes, error mode, window queries, memory copy, FILETIME/SYSTEMTIME
 * conversions and OLE picture creation. The class is not static, so that
 * GarteRen.WF.Controls.Win32.NativeMethods derives from it and adds only what the controls use.
 */
using System;
using System.Runtime.InteropServices;
using GarteRen.WF.Win32.SafeHandles;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace GarteRen.WF.Win32
{
    internal class NativeMethods
    {
        /// <summary>
        /// Protected, so no instance is made outside a derived class; the declarations are all used
        /// statically.
        /// </summary>
        protected NativeMethods()
        {
        }

        #region Structures
        /// <summary>
        /// Mirrors the native block GetFileAttributesEx fills: each FILETIME is split into low and
        /// high 32-bit halves, and the size's high half comes before its low half as in the native
        /// layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct WIN32_FILE_ATTRIBUTE_DATA
        {
            internal int fileAttributes;
            internal uint ftCreationTimeLow;
            internal uint ftCreationTimeHigh;
            internal uint ftLastAccessTimeLow;
            internal uint ftLastAccessTimeHigh;
            internal uint ftLastWriteTimeLow;
            internal uint ftLastWriteTimeHigh;
            internal uint fileSizeHigh;
            internal uint fileSizeLow;

            /// <summary>
            /// Copies the attributes, times and size of a find result into this block.
            /// </summary>
            internal void PopulateFrom(WIN32_FIND_DATA findData)
            {
                // The ComTypes FILETIME fields are int; the uint casts keep the same 32 bits, so a
                // low half of -1 becomes 0xFFFFFFFF without changing the stored bits.
                fileAttributes = findData.dwFileAttributes;
                ftCreationTimeLow = (uint)findData.ftCreationTime.dwLowDateTime;
                ftCreationTimeHigh = (uint)findData.ftCreationTime.dwHighDateTime;
                ftLastAccessTimeLow = (uint)findData.ftLastAccessTime.dwLowDateTime;
                ftLastAccessTimeHigh = (uint)findData.ftLastAccessTime.dwHighDateTime;
                ftLastWriteTimeLow = (uint)findData.ftLastWriteTime.dwLowDateTime;
                ftLastWriteTimeHigh = (uint)findData.ftLastWriteTime.dwHighDateTime;
                // The full size is high * 2^32 + low, e.g. high 1 and low 0 is 4294967296 bytes.
                fileSizeHigh = findData.nFileSizeHigh;
                fileSizeLow = findData.nFileSizeLow;
            }
        }

        /// <summary>
        /// A class, so that FindFirstFile and FindNextFile fill it through a by-value argument.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto), BestFitMapping(false)]
        internal class WIN32_FIND_DATA
        {
            internal int dwFileAttributes;
            internal FILETIME ftCreationTime;
            internal FILETIME ftLastAccessTime;
            internal FILETIME ftLastWriteTime;
            internal uint nFileSizeHigh;
            internal uint nFileSizeLow;
            /// <summary>
            /// Reserved fields are kept so that the file name buffers sit at the native offsets.
            /// </summary>
            internal int dwReserved0;
            internal int dwReserved1;
            /// <summary>
            /// ByValTStr embeds fixed-length character buffers inside the structure; with
            /// CharSet.Auto they hold wide characters, matching the entry point FindFirstFile binds
            /// to.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            internal string cAlternateFileName;
        }

        /// <summary>
        /// Eight 16-bit fields in native order, 16 bytes in all; SystemTimeToFileTime ignores
        /// wDayOfWeek, so a caller filling one need not compute it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct SYSTEMTIME
        {
            internal ushort wYear;
            internal ushort wMonth;
            internal ushort wDayOfWeek;
            internal ushort wDay;
            internal ushort wHour;
            internal ushort wMinute;
            internal ushort wSecond;
            internal ushort wMilliseconds;
        }

        /// <summary>
        /// The CLIPDATA of a VT_CF property: the byte count, the clipboard format and the data.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class CLIPDATA
        {
            internal uint cbSize;
            internal int ulClipFmt;
            internal IntPtr pClipData;
        }

        /// <summary>
        /// Passed by ref to CreateBitmapIndirect; bmBits points to the pixel rows, each
        /// bmWidthBytes long, and bmWidthBytes must be even.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct BITMAP
        {
            internal int bmType;
            internal int bmWidth;
            internal int bmHeight;
            internal int bmWidthBytes;
            internal short bmPlanes;
            internal short bmBitsPixel;
            internal IntPtr bmBits;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal class BITMAPINFOHEADER
        {
            /// <summary>
            /// Set at construction to the marshalled size, 40 bytes (nine ints and two shorts), so
            /// a new header already carries the size the API checks.
            /// </summary>
            internal int biSize = Marshal.SizeOf(typeof(BITMAPINFOHEADER));
            internal int biWidth;
            internal int biHeight;
            internal short biPlanes;
            internal short biBitCount;
            internal int biCompression;
            internal int biSizeImage;
            internal int biXPelsPerMeter;
            internal int biYPelsPerMeter;
            internal int biClrUsed;
            internal int biClrImportant;
        }

        /// <summary>
        /// PICTDESC for OleCreatePictureIndirect: the union holds either a bitmap with its
        /// palette or a metafile with its extent.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal sealed class PICTDESC
        {
            /// <summary>
            /// Marshal.SizeOf gives 20 bytes in a 32-bit process and 24 in a 64-bit one, because
            /// union1 grows to 8 bytes there.
            /// </summary>
            internal int cbSizeOfStruct = Marshal.SizeOf(typeof(PICTDESC));
            internal int picType;
            /// <summary>
            /// union1 holds the handle; union2 and union3 together cover the rest of the native
            /// union, which holds a second handle for a bitmap and two extents for a metafile.
            /// </summary>
            internal IntPtr union1;
            internal int union2;
            internal int union3;

            internal static PICTDESC CreateBitmapPICTDESC(IntPtr hbitmap, IntPtr hpal)
            {
                PICTDESC pictdesc = new PICTDESC();
                pictdesc.picType = 1; // PICTYPE_BITMAP
                pictdesc.union1 = hbitmap;
                // The palette handle is split into its low and high 32 bits so that in a 64-bit
                // process union2 and union3 together hold the whole handle in the 8 bytes after
                // hbitmap, e.g. 0x0000000100002000 gives union2 0x2000 and union3 1; in a 32-bit
                // process union2 alone lines up with hpal.
                pictdesc.union2 = (int)((long)hpal & 0xFFFFFFFF);
                pictdesc.union3 = (int)((long)hpal >> 32);
                return pictdesc;
            }

            internal static PICTDESC CreateWinMetafilePICTDESC(IntPtr hmetafile, int x, int y)
            {
                PICTDESC pictdesc = new PICTDESC();
                pictdesc.picType = 2; // PICTYPE_METAFILE
                pictdesc.union1 = hmetafile;
                // The two extents are ints in both bitnesses, so they land directly in the two
                // ints after the handle.
                pictdesc.union2 = x;
                pictdesc.union3 = y;
                return pictdesc;
            }
        }

        [ComImport, Guid("00020400-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IDispatch
        {
            /// <summary>
            /// PreserveSig returns each HRESULT instead of throwing; the methods are declared in
            /// native order because the vtable slot follows the declaration order.
            /// </summary>
            [PreserveSig]
            int GetTypeInfoCount(out uint pctinfo);

            [PreserveSig]
            int GetTypeInfo(uint iTInfo, int lcid, out IntPtr ppTInfo);

            [PreserveSig]
            int GetIDsOfNames(ref Guid riid, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr)] string[] rgszNames,
                uint cNames, int lcid, [Out] int[] rgDispId);

            [PreserveSig]
            int Invoke(int dispIdMember, ref Guid riid, int lcid, ushort wFlags, IntPtr pDispParams,
                IntPtr pVarResult, IntPtr pExcepInfo, IntPtr puArgErr);
        }
        #endregion

        #region kernel32
        /// <summary>
        /// The returned handle is wrapped in SafeFindHandle, whose IsInvalid is true for the
        /// failure value -1; Marshal.GetLastWin32Error then gives the reason because SetLastError
        /// is on. The data class is [In, Out] so the native fill is copied back into it.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto, BestFitMapping = false)]
        internal static extern SafeFindHandle FindFirstFile(string fileName, [In, Out] WIN32_FIND_DATA data);

        /// <summary>
        /// Takes a raw IntPtr because SafeFindHandle.ReleaseHandle calls it with its own handle
        /// field.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FindClose(IntPtr handle);

        /// <summary>
        /// Fills the block passed by ref; on false, Marshal.GetLastWin32Error gives the cause.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetFileAttributesEx(string name, int fileInfoLevel, ref WIN32_FILE_ATTRIBUTE_DATA lpFileInformation);

        /// <summary>
        /// Returns the previous mode, which a caller passes back later to restore the old
        /// behaviour.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = false, ExactSpelling = true)]
        internal static extern int SetErrorMode(int newMode);

        /// <summary>
        /// Bound to RtlMoveMemory, which copies length bytes and allows the source and destination
        /// ranges to overlap; it reports no error.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = false)]
        internal static extern void MoveMemory(IntPtr destination, IntPtr source, uint length);

        /// <summary>
        /// The local/UTC conversions apply the time zone bias in effect now, not the one in force
        /// at the converted time.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FileTimeToLocalFileTime([In] ref FILETIME lpFileTime, out FILETIME lpLocalFileTime);

        [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool LocalFileTimeToFileTime([In] ref FILETIME lpLocalFileTime, out FILETIME lpFileTime);

        [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FileTimeToSystemTime([In] ref FILETIME lpFileTime, out SYSTEMTIME lpSystemTime);

        /// <summary>
        /// Returns false when a SYSTEMTIME field is out of range, such as wMonth 13.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SystemTimeToFileTime([In] ref SYSTEMTIME lpSystemTime, out FILETIME lpFileTime);
        #endregion

        #region oleaut32
        /// <summary>
        /// Returns a nonzero INT on success.
        /// </summary>
        [DllImport("oleaut32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SystemTimeToVariantTime([In] ref SYSTEMTIME lpSystemTime, out double pvtime);

        [DllImport("oleaut32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool VariantTimeToSystemTime(double vtime, out SYSTEMTIME lpSystemTime);

        /// <summary>
        /// Private, so callers go through the bool wrapper below; the HRESULT comes back as a plain
        /// int.
        /// </summary>
        [DllImport("oleaut32.dll", EntryPoint = "OleCreatePictureIndirect", ExactSpelling = true)]
        private static extern int OleCreatePictureIndirectCore(PICTDESC pictdesc, [In] ref Guid refiid, [MarshalAs(UnmanagedType.Bool)] bool fOwn,
            [MarshalAs(UnmanagedType.Interface)] out IDispatch ppvObj);

        /// <summary>
        /// OleCreatePictureIndirect with its HRESULT turned into success or failure.
        /// </summary>
        internal static bool OleCreatePictureIndirect(PICTDESC pictdesc, ref Guid refiid, bool fOwn, out IDispatch ppvObj)
        {
            // Any HRESULT at or above zero counts as success: S_OK 0 and S_FALSE 1 return true,
            // while an error code such as 0x80004005, negative as an int, returns false. With fOwn
            // true the picture takes ownership of the handle in pictdesc and destroys it when
            // released.
            return OleCreatePictureIndirectCore(pictdesc, ref refiid, fOwn, out ppvObj) >= 0;
        }
        #endregion

        #region gdi32
        /// <summary>
        /// Returns IntPtr.Zero on failure; the bitmap is a GDI object the caller must free.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true)]
        internal static extern IntPtr CreateBitmapIndirect([In] ref BITMAP lpbm);

        /// <summary>
        /// Builds a metafile from cbBuffer bytes at lpData; the handle is freed with DeleteMetaFile
        /// unless a picture created with fOwn true owns it.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true)]
        internal static extern IntPtr SetMetaFileBitsEx(uint cbBuffer, IntPtr lpData);

        [DllImport("gdi32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DeleteMetaFile(IntPtr hmf);
        #endregion

        #region user32
        /// <summary>
        /// Returns IntPtr.Zero when the calling thread has no active window.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern IntPtr GetActiveWindow();

        /// <summary>
        /// HandleRef keeps the owning object alive until the call returns, so its handle cannot be
        /// finalized mid-call.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool IsWindow(HandleRef hWnd);
        #endregion
    }
}
