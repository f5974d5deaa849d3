/*
 * Structures that shell32 fills or reads: file information, display-name results, the
 * arguments of a context menu command and of a file operation.
 */
using System;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Runtime.InteropServices.ShellProvider
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct SHFILEINFO
    {
        internal IntPtr hIcon;
        internal int iIcon;
        internal uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        internal string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        internal string szTypeName;
    }

    /// <summary>
    /// A display name returned by IShellFolder.GetDisplayNameOf; StrRetToBSTR reads it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct STRRET
    {
        internal uint uType;
        internal STRRETUnion data;
    }

    [StructLayout(LayoutKind.Explicit, Size = 260)]
    internal struct STRRETUnion
    {
        [FieldOffset(0)]
        internal IntPtr pOleStr;
        [FieldOffset(0)]
        internal uint uOffset;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct CMINVOKECOMMANDINFO
    {
        internal int cbSize;
        internal int fMask;
        internal IntPtr hwnd;
        internal IntPtr lpVerb;
        internal string lpParameters;
        internal string lpDirectory;
        internal int nShow;
        internal int dwHotKey;
        internal IntPtr hIcon;
    }

    /// <summary>
    /// A copy, move or delete for SHFileOperation in the 64-bit layout; pFrom and pTo are lists of
    /// paths, each ended by a null character, the list by a second one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct SHFILEOPSTRUCT
    {
        internal IntPtr hwnd;
        internal uint wFunc;
        internal string pFrom;
        internal string pTo;
        internal ushort fFlags;
        [MarshalAs(UnmanagedType.Bool)]
        internal bool fAnyOperationsAborted;
        internal IntPtr hNameMappings;
        internal string lpszProgressTitle;
    }

    /// <summary>
    /// SHFILEOPSTRUCT in the 32-bit layout, which shellapi.h packs on byte boundaries.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    internal struct SHFILEOPSTRUCT32
    {
        internal IntPtr hwnd;
        internal uint wFunc;
        internal string pFrom;
        internal string pTo;
        internal ushort fFlags;
        [MarshalAs(UnmanagedType.Bool)]
        internal bool fAnyOperationsAborted;
        internal IntPtr hNameMappings;
        internal string lpszProgressTitle;
    }
}
