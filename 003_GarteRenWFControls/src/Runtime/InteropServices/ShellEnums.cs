/*
 * Flags of the shell folder interfaces: item attributes (SFGAO), enumeration options (SHCONTF)
 * and display-name forms (SHGDN).
 */
using System;

namespace GarteRen.WF.Controls.Runtime.InteropServices
{
    [Flags]
    internal enum SFGAO : uint
    {
        NONE = 0,
        ENCRYPTED = 0x00002000,
        LINK = 0x00010000,
        READONLY = 0x00040000,
        HIDDEN = 0x00080000,
        STREAM = 0x00400000,
        COMPRESSED = 0x04000000,
        FOLDER = 0x20000000,
        FILESYSTEM = 0x40000000,
        HASSUBFOLDER = 0x80000000
    }

    [Flags]
    internal enum SHCONTF
    {
        FOLDERS = 0x0020,
        NONFOLDERS = 0x0040,
        INCLUDEHIDDEN = 0x0080,
        INCLUDESUPERHIDDEN = 0x10000
    }

    [Flags]
    internal enum SHGDN
    {
        NORMAL = 0x0000,
        FORPARSING = 0x8000
    }
}
