/*
 * The shell's folder, item enumeration and context menu interfaces, declared in their vtable
 * order.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using GarteRen.WF.Controls.Runtime.InteropServices;

namespace GarteRen.WF.Runtime.InteropServices.ShellProvider
{
    /// <summary>
    /// Methods are declared in the interface's vtable order because COM calls an IUnknown-based
    /// interface by slot; moving or dropping one shifts every later call to the wrong method.
    /// </summary>
    [ComImport, Guid("000214E6-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IShellFolder
    {
        /// <summary>
        /// PreserveSig makes each method return its HRESULT as an int instead of throwing, so
        /// callers compare the result with 0.
        /// </summary>
        [PreserveSig]
        int ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName,
            out uint pchEaten, out IntPtr ppidl, ref uint pdwAttributes);

        /// <summary>
        /// ShellItem treats the call as failed when the result is nonzero or the enumerator is
        /// null.
        /// </summary>
        [PreserveSig]
        int EnumObjects(IntPtr hwnd, SHCONTF grfFlags, out IEnumIDList ppenumIDList);

        /// <summary>
        /// ShellItem passes a child's relative pidl and IID_IShellFolder to get that subfolder's
        /// folder interface.
        /// </summary>
        [PreserveSig]
        int BindToObject(IntPtr pidl, IntPtr pbc, [In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv);

        [PreserveSig]
        int BindToStorage(IntPtr pidl, IntPtr pbc, [In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv);

        [PreserveSig]
        int CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2);

        [PreserveSig]
        int CreateViewObject(IntPtr hwndOwner, [In] ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppv);

        /// <summary>
        /// rgfInOut goes in as the attributes asked for and comes back holding those that apply;
        /// ShellItem passes cidl 1 with one pidl by ref.
        /// </summary>
        [PreserveSig]
        int GetAttributesOf(int cidl, [In] ref IntPtr apidl, ref SFGAO rgfInOut);

        [PreserveSig]
        int GetUIObjectOf(IntPtr hwndOwner, int cidl, [In] ref IntPtr apidl, [In] ref Guid riid, IntPtr rgfReserved,
            [MarshalAs(UnmanagedType.Interface)] out object ppv);

        /// <summary>
        /// The name comes back as a STRRET, which StrRetToBSTR turns into a string given the same
        /// pidl.
        /// </summary>
        [PreserveSig]
        int GetDisplayNameOf(IntPtr pidl, SHGDN uFlags, out STRRET pName);
    }

    [ComImport, Guid("000214F2-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumIDList
    {
        /// <summary>
        /// Returns 0 while items remain; GetItems fetches one at a time and frees each returned
        /// pidl.
        /// </summary>
        [PreserveSig]
        int Next(int celt, out IntPtr rgelt, out int pceltFetched);
    }

    [ComImport, Guid("000214E4-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IContextMenu
    {
        [PreserveSig]
        int QueryContextMenu(IntPtr hmenu, int indexMenu, int idCmdFirst, int idCmdLast, int uFlags);

        [PreserveSig]
        int InvokeCommand(ref CMINVOKECOMMANDINFO pici);

        /// <summary>
        /// pszName is marshaled as an ANSI string; cchMax should match its capacity.
        /// </summary>
        [PreserveSig]
        int GetCommandString(UIntPtr idCmd, int uType, IntPtr pReserved, [MarshalAs(UnmanagedType.LPStr)] StringBuilder pszName, int cchMax);
    }
}
