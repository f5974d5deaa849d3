/*
 * The shell's system image list for the explorer: icon indexes and type names of files, folders
 * and shell items (SHGetFileInfo), and handing the image list to a TreeView or ListView.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarteRen.WF.Globalization;
using GarteRen.WF.IO;
using GarteRen.WF.Runtime.InteropServices.ShellProvider;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Controls.Runtime.InteropServices
{
    /// <summary>
    /// The size of the icons of the system image list.
    /// </summary>
    internal enum ImageListSize
    {
        Small,
        Large
    }

    internal class SysIconManager : IDisposable
    {
        private const uint SHGFI_LARGEICON = 0x000000000;
        private const uint SHGFI_SMALLICON = 0x000000001;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        private const uint SHGFI_SYSICONINDEX = 0x000004000;
        private const uint SHGFI_TYPENAME = 0x000000400;

        private const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        private readonly uint _sizeFlag;
        private bool _isDisposed;

        internal SysIconManager(ImageListSize size)
        {
            _sizeFlag = size == ImageListSize.Small ? SHGFI_SMALLICON : SHGFI_LARGEICON;
            Size = size;
            TypeNames = new Dictionary<string, string>();
        }

        internal ImageListSize Size { get; private set; }

        /// <summary>
        /// The type names found so far, by FileDirInfoSorter.GetKeyExtension.
        /// </summary>
        internal Dictionary<string, string> TypeNames { get; private set; }

        /// <summary>
        /// A bare name such as "a.exe" or "folder" is looked up by its kind alone; a full or shell
        /// ("::{CLSID}") path by the item itself.
        /// </summary>
        private static uint GetPathFlags(string path, bool isFile, out uint attributes)
        {
            attributes = isFile ? FILE_ATTRIBUTE_NORMAL : FILE_ATTRIBUTE_DIRECTORY;
            return path.IndexOf('\\') < 0 && path.IndexOf(':') < 0 ? SHGFI_USEFILEATTRIBUTES : 0;
        }

        /// <summary>
        /// The index of the item's icon in the system image list, or -1 when the shell has none.
        /// </summary>
        internal int GetIconIndex(string path, bool isFile)
        {
            uint attributes;
            uint flags = GetPathFlags(path, isFile, out attributes) | SHGFI_SYSICONINDEX | _sizeFlag;
            SHFILEINFO shfi = new SHFILEINFO();
            if (Shell32.SHGetFileInfo(path, attributes, ref shfi, (uint)Marshal.SizeOf(shfi), flags) == IntPtr.Zero)
            {
                return -1;
            }
            return shfi.iIcon;
        }

        /// <summary>
        /// Adds the type name of the item's kind to TypeNames, "Undefined" when the shell gives
        /// none.
        /// </summary>
        internal void GetTypeName(FileDirInfo fdi)
        {
            string key = FileDirInfoSorter.GetKeyExtension(fdi);
            if (TypeNames.ContainsKey(key))
            {
                return;
            }
            uint attributes;
            uint flags = GetPathFlags(fdi.FullPath, fdi.IsFile, out attributes) | SHGFI_TYPENAME;
            SHFILEINFO shfi = new SHFILEINFO();
            Shell32.SHGetFileInfo(fdi.FullPath, attributes, ref shfi, (uint)Marshal.SizeOf(shfi), flags);
            TypeNames[key] = string.IsNullOrEmpty(shfi.szTypeName) ? ResourcesLanguage.GetString(ResourcesLanguage.Undefined) : shfi.szTypeName;
        }

        /// <summary>
        /// Gives the control of the handle (a TreeView or a ListView) the system image list as its
        /// normal or its state image list.
        /// </summary>
        internal void SetImageList<T>(IntPtr handle, bool stateImageList) where T : Control
        {
            SHFILEINFO shfi = new SHFILEINFO();
            IntPtr imageList = Shell32.SHGetFileInfo("C:\\", 0, ref shfi, (uint)Marshal.SizeOf(shfi), SHGFI_SYSICONINDEX | _sizeFlag);
            if (typeof(TreeView).IsAssignableFrom(typeof(T)))
            {
                NativeMethods.SendMessage(new HandleRef(null, handle), NativeMethods.TVM_SETIMAGELIST,
                    (IntPtr)(stateImageList ? NativeMethods.TVSIL_STATE : NativeMethods.TVSIL_NORMAL), imageList);
            }
            else
            {
                int kind = stateImageList ? NativeMethods.LVSIL_STATE : Size == ImageListSize.Small ? NativeMethods.LVSIL_SMALL : NativeMethods.LVSIL_NORMAL;
                NativeMethods.SendMessage(new HandleRef(null, handle), NativeMethods.LVM_SETIMAGELIST, (IntPtr)kind, imageList);
            }
        }

        /// <summary>
        /// Forgets the type names; the system image list belongs to the shell and stays.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                _isDisposed = true;
                TypeNames.Clear();
            }
        }
    }
}
