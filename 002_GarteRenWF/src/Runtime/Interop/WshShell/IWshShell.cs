/*
 * The Windows Script Host shell (ProgID WScript.Shell) and its shortcut object, called through
 * IDispatch by their DispIds; only the members the library uses are declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GarteRen.WF.Controls.Runtime.Interop.WshShell;

namespace GarteRen.WF.Runtime.Interop.WshShell
{
    [ComImport, Guid("F935DC21-1CF0-11D0-ADB9-00C04FD58A0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWshShell
    {
        [DispId(100)]
        IWshCollection SpecialFolders
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The environment variables of the given type ("System", "User", "Volatile" or
        /// "Process").
        /// </summary>
        [DispId(200), IndexerName("Environment")]
        IWshEnvironment this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object Type]
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(200)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A shortcut object (IWshShortcut) for the .lnk path; it is written by its Save method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateShortcut([In, MarshalAs(UnmanagedType.BStr)] string PathLink);
    }

    [ComImport, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IWshShortcut
    {
        [DispId(1004)]
        string TargetPath
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1004)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1004)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(2001)]
        void Save();
    }
}
