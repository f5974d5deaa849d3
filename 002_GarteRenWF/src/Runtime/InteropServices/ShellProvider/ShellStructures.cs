/*
 * Structures that shell32 fills or reads: file information, display-name results and the
 * arguments of a context menu command.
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
}
