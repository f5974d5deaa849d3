/*
 * An item of the shell namespace (a folder, file, drive or virtual folder such as My Computer or
 * the Recycle Bin), identified by its absolute item ID list (PIDL). FillProperties reads the
 * name, parsing path, attributes and icon through the parent folder; GetSubFolders enumerates the
 * subfolders (and shortcuts) of a folder item, GetItems all its items. Dispose releases the folder
 * and frees the PIDL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using GarteRen.WF.Controls.IO.Packaging;
using GarteRen.WF.Controls.Runtime.InteropServices;
using GarteRen.WF.Runtime.InteropServices.ShellProvider;

namespace GarteRen.WF.Runtime.InteropServices
{
    internal class ShellItem : IDisposable
    {
        private const uint SHGFI_SYSICONINDEX = 0x000004000;
        private const uint SHGFI_SMALLICON = 0x000000001;
        private const uint SHGFI_PIDL = 0x000000008;

        private SFGAO _attributes;
        private bool _isDisposed;

        /// <summary>
        /// The absolute item ID list; freed by Dispose.
        /// </summary>
        internal IntPtr PIDL { get; set; }

        /// <summary>
        /// The folder interface of a folder item; null for other items.
        /// </summary>
        internal IShellFolder ShellFolder { get; set; }

        /// <summary>
        /// The special folder the item stands for, e.g. MyComputer; Desktop for ordinary items.
        /// </summary>
        internal EnvironmentEx.SpecialFolder CSIDL { get; set; }

        internal string DisplayName { get; set; }

        /// <summary>
        /// The parsing name: a file system path, or a "::{CLSID}" name for virtual folders.
        /// </summary>
        internal string Path { get; set; }

        internal bool IsFolder { get; set; }

        internal bool IsLink { get; set; }

        internal bool HasSubFolder { get; set; }

        /// <summary>
        /// The index of the item's small icon in the system image list.
        /// </summary>
        internal int IconIndex { get; set; }

        /// <summary>
        /// Reads the item's properties through its parent folder. pidl is the item's ID list
        /// relative to parentFolder, or IntPtr.Zero when parentFolder is the item itself.
        /// attributes are asked for besides the folder, link and stream ones.
        /// </summary>
        internal void FillProperties(IShellFolder parentFolder, IntPtr pidl, SFGAO attributes, bool loadIconIndex, bool checkHasSubFolder, bool checkIsLink)
        {
            IntPtr relative = pidl != IntPtr.Zero ? pidl : PIDL;

            SFGAO sfgao = attributes | SFGAO.FOLDER | SFGAO.STREAM | SFGAO.FILESYSTEM | SFGAO.READONLY | SFGAO.HIDDEN |
                SFGAO.COMPRESSED | SFGAO.ENCRYPTED;
            if (checkHasSubFolder)
                sfgao |= SFGAO.HASSUBFOLDER;
            if (checkIsLink)
                sfgao |= SFGAO.LINK;
            if (pidl != IntPtr.Zero)
                parentFolder.GetAttributesOf(1, ref relative, ref sfgao);
            else
                sfgao = SFGAO.FOLDER | SFGAO.HASSUBFOLDER;
            _attributes = sfgao;

            IsFolder = (sfgao & SFGAO.FOLDER) != 0 && (sfgao & SFGAO.STREAM) == 0;
            IsLink = checkIsLink && (sfgao & SFGAO.LINK) != 0;
            HasSubFolder = checkHasSubFolder && (sfgao & SFGAO.HASSUBFOLDER) != 0;

            DisplayName = GetDisplayName(parentFolder, relative, SHGDN.NORMAL);
            Path = GetDisplayName(parentFolder, relative, SHGDN.FORPARSING);

            if (loadIconIndex)
            {
                SHFILEINFO shfi = new SHFILEINFO();
                Shell32.SHGetFileInfo(PIDL, 0, ref shfi, (uint)Marshal.SizeOf(shfi), SHGFI_PIDL | SHGFI_SYSICONINDEX | SHGFI_SMALLICON);
                IconIndex = shfi.iIcon;
            }
        }

        /// <summary>
        /// The file attributes that the shell attributes of the item stand for.
        /// </summary>
        internal FileAttributes GetFileAttributes()
        {
            FileAttributes result = 0;
            if (IsFolder)
                result |= FileAttributes.Directory;
            if ((_attributes & SFGAO.READONLY) != 0)
                result |= FileAttributes.ReadOnly;
            if ((_attributes & SFGAO.HIDDEN) != 0)
                result |= FileAttributes.Hidden;
            if ((_attributes & SFGAO.COMPRESSED) != 0)
                result |= FileAttributes.Compressed;
            if ((_attributes & SFGAO.ENCRYPTED) != 0)
                result |= FileAttributes.Encrypted;
            return result == 0 ? FileAttributes.Normal : result;
        }

        /// <summary>
        /// The subfolders of this folder item, hidden ones included, and with includeLinks also
        /// the shortcuts in it; the caller disposes them.
        /// </summary>
        internal List<ShellItem> GetSubFolders(SFGAO attributes, bool loadIconIndex, bool checkHasSubFolder, bool includeLinks)
        {
            SHCONTF flags = SHCONTF.FOLDERS | SHCONTF.INCLUDEHIDDEN;
            if (includeLinks)
                flags |= SHCONTF.NONFOLDERS;
            return GetItems(flags, attributes, loadIconIndex, checkHasSubFolder, includeLinks, item => item.IsFolder || item.IsLink);
        }

        /// <summary>
        /// All items of this folder item, files and hidden ones included, e.g. the deleted items of
        /// the Recycle Bin; the caller disposes them.
        /// </summary>
        internal List<ShellItem> GetItems(SFGAO attributes, bool loadIconIndex)
        {
            return GetItems(SHCONTF.FOLDERS | SHCONTF.NONFOLDERS | SHCONTF.INCLUDEHIDDEN, attributes, loadIconIndex, false, true, item => true);
        }

        private List<ShellItem> GetItems(SHCONTF flags, SFGAO attributes, bool loadIconIndex, bool checkHasSubFolder, bool checkIsLink, Func<ShellItem, bool> keep)
        {
            List<ShellItem> result = new List<ShellItem>();
            if (ShellFolder == null)
                return result;

            IEnumIDList enumIDList;
            if (ShellFolder.EnumObjects(IntPtr.Zero, flags, out enumIDList) != 0 || enumIDList == null)
                return result;
            try
            {
                IntPtr pidlChild;
                int fetched;
                while (enumIDList.Next(1, out pidlChild, out fetched) == 0 && fetched == 1)
                {
                    ShellItem item = new ShellItem();
                    item.PIDL = Shell32.ILCombine(PIDL, pidlChild);
                    item.CSIDL = EnvironmentEx.SpecialFolder.Desktop;
                    item.FillProperties(ShellFolder, pidlChild, attributes, loadIconIndex, checkHasSubFolder, checkIsLink);
                    if (keep(item))
                    {
                        if (item.IsFolder)
                        {
                            object folder;
                            if (ShellFolder.BindToObject(pidlChild, IntPtr.Zero, ref IdGuid.IID_IShellFolder, out folder) == 0)
                                item.ShellFolder = (IShellFolder)folder;
                        }
                        result.Add(item);
                    }
                    else
                        item.Dispose();
                    Marshal.FreeCoTaskMem(pidlChild);
                }
            }
            finally
            {
                Marshal.ReleaseComObject(enumIDList);
            }
            return result;
        }

        public void Dispose()
        {
            if (_isDisposed)
                return;
            _isDisposed = true;
            if (ShellFolder != null)
            {
                Marshal.ReleaseComObject(ShellFolder);
                ShellFolder = null;
            }
            if (PIDL != IntPtr.Zero)
            {
                Shell32.ILFree(PIDL);
                PIDL = IntPtr.Zero;
            }
        }

        private static string GetDisplayName(IShellFolder folder, IntPtr pidl, SHGDN flags)
        {
            STRRET strret;
            string name;
            if (folder.GetDisplayNameOf(pidl, flags, out strret) != 0 || Shell32.StrRetToBSTR(ref strret, pidl, out name) != 0)
                return string.Empty;
            return name;
        }
    }
}
