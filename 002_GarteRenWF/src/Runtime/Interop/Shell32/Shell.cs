/*
 * The Shell.Application automation objects (shell32): the shell, a folder and an item of a
 * folder. They are called through IDispatch by their DispIds; only the members the library reads
 * are declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Runtime.Interop.Shell32
{
    /// <summary>
    /// IShellDispatch, the object behind the ProgID Shell.Application.
    /// </summary>
    [ComImport, Guid("D8F015C0-C278-11CE-A49E-444553540000")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Shell
    {
        /// <summary>
        /// The folder for a path or a special folder number; null when there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743810)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Folder NameSpace([In, MarshalAs(UnmanagedType.Struct)] object vDir);
    }

    [ComImport, Guid("BBCBDE60-C3FF-11CE-8350-444553540000")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Folder
    {
        /// <summary>
        /// The item of this folder with the given name; null when there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)]
        [return: MarshalAs(UnmanagedType.Interface)]
        FolderItem ParseName([In, MarshalAs(UnmanagedType.BStr)] string bName);
    }

    [ComImport, Guid("FAC32C80-CBE4-11CE-8350-444553540000")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface FolderItem
    {
        [DispId(1610743812)]
        string Path
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743812)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The shell link object (ShellLinkObject) of a shortcut item.
        /// </summary>
        [DispId(1610743813)]
        object GetLink
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743813)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(1610743815)]
        bool IsLink
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743815)]
            get;
        }

        [DispId(1610743816)]
        bool IsFolder
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743816)]
            get;
        }

        [DispId(1610743817)]
        bool IsFileSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1610743817)]
            get;
        }
    }
}
