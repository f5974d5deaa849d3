/*
 * Holds a snapshot of one file, folder, drive, network computer or share, built either from raw
 * attribute data or from a shell item. Name, size, times and attribute flags are derived from that
 * data when first asked for. Raw attributes live in _data, and most getters compute a value once
 * and cache it in a field, using -1, null or DateTime.MinValue to mean not yet computed. Refresh
 * reloads _data through FileSystemInfoEx.FillAttributeInfo, and Clear discards the cached values
 * so the getters rebuild them from the new data.
 */
using System;
using System.IO;
using GarteRen.WF.Win32;
using GarteRen.WF.Controls.IO;

namespace GarteRen.WF.IO
{
    /// <summary>
    /// This class represents a faster way to get information about files, 
    /// directories, or drivers
    /// </summary>
    public class FileDirInfo
    {
        /// <summary>
        /// Raw Win32 attribute block; attributes, size and times are all derived from it, and a
        /// zeroed block gives no attributes and zero-tick times.
        /// </summary>
        private NativeMethods.WIN32_FILE_ATTRIBUTE_DATA _data;
        private string _fullPath;
        private string _name;
        private DriveInfo _drive;
        private bool _isFile;
        /// <summary>
        /// Stays -1 unless a constructor or the internal setter assigns it; GetFileDirInfoFast
        /// passes 0.
        /// </summary>
        private int _id = -1;
        private string _extension;
        private long _length = -1L;
        /// <summary>
        /// Null until IsDrive first tests the path, so the drive test runs at most once per
        /// instance.
        /// </summary>
        private bool? _isDrive;
        private string _codes;
        private bool _isNetworkComputer;
        private bool _isShare;
        private DateTime _creationTimeUtc = DateTime.MinValue;
        private DateTime _lastAccessTimeUtc = DateTime.MinValue;
        private DateTime _lastWriteTimeUtc = DateTime.MinValue; 

        /// <summary>
        /// Copies only the raw data, path, kind and id; cached values are rederived, and the
        /// network computer and share flags stay false.
        /// </summary>
        internal FileDirInfo(FileDirInfo fdi)
            : this(fdi._data, fdi._fullPath, fdi._isFile, fdi._id)
        { 
        }

        /// <summary>
        /// Builds an item from a shell item; isFile is the inverse of the shell folder flag.
        /// </summary>
        internal FileDirInfo(Runtime.InteropServices.ShellItem si, bool isRecycleBinItem, int id)
            : this(new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA(), si.Path, !si.IsFolder, id)
        {
            if (isRecycleBinItem)
            {
                // Refresh runs Clear, which wipes _name, so the display name is set only after
                // Refresh succeeds; if it fails, Name falls back to the last part of the path.
                if (Refresh())
                { 
                    _name = si.DisplayName;
                    return;
                }
            }
            else
            {
                // Attributes come from the shell here, so size and times stay zero unless the
                // Refresh further down succeeds.
                _data.fileAttributes = (int)si.GetFileAttributes();

                // Recherche la localisation
                string name = si.DisplayName;
                if (!IsDrive)
                {
                    // Cuts a non-drive display name at the first parenthesis, e.g. "Photos (2)"
                    // becomes "Photos"; drives keep their full display name.
                    int pos = name.IndexOf('(');
                    if (pos > -1)
                    {
                        name = name.Substring(0, pos).TrimEnd();
                    }
                }
                // Name returns this trimmed value, so the network computer test compares it:
                // Name "SRV" and path "\\srv" match case-insensitively.
                _name = name;

                // Si c'est un ordinateur ou un dossier partagé
                // => pas besoin de remplir le reste, car lent
                // Ca vient plus de leur position dans un répertoire (Nom de l'ordinateur ou le dossier partagé), que de leurs propriétés
                _isNetworkComputer = ("\\\\" + Name).ToLower() == FullPath.ToLower();

                // Impossible d'avoir des infos, car c'est exactement comme des dossiers => fait manuellement
                if (FullPath.StartsWith("\\\\"))
                {
                    // Counts non-empty path segments: "\\srv\docs" gives ["srv", "docs"] and is a
                    // share, while "\\srv\docs\a" gives three segments and is not.
                    string[] len = FullPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                    _isShare = len.Length == 2;
                }


                // Drives, computers and shares keep only the shell attributes, so their times
                // convert from zero; drives get their size from Drive, and folders report a Length
                // of -1.
                if (!IsDrive && !IsNetworkComputer && !IsShare)
                {
                    Refresh();
                }
            }
        }

        internal FileDirInfo(NativeMethods.WIN32_FILE_ATTRIBUTE_DATA fileAttributeData, string fullPath, bool isFile, int id)
        {
            _data = fileAttributeData;
            _fullPath = fullPath;
            _isFile = isFile;
            _id = id;
        }

        /// <summary>
        /// Resets the derived values to their not-computed marks so the getters rebuild them from
        /// the new _data.
        /// </summary>
        private void Clear()
        {
            _data = new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA();
            _name = null;
            _extension = null;
            _codes = null;
            _length = -1;
            _creationTimeUtc = DateTime.MinValue;
            _lastAccessTimeUtc = DateTime.MinValue;
            _lastWriteTimeUtc = DateTime.MinValue;
        }

        /// <summary>
        /// Refreshes the attributes and properties of the file or directory.
        /// </summary>
        public bool Refresh()
        {
            NativeMethods.WIN32_FILE_ATTRIBUTE_DATA data = new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA();
            // 0 means success; any other value is a Win32 error code, and then false is returned
            // with _data and every cached value left as they were.
            int dataInitialised = FileSystemInfoEx.FillAttributeInfo(FullPath, ref data, false);
            if (dataInitialised == 0)
            {
                if (FileSystemInfoEx.IsFile(data.fileAttributes) || FileSystemInfoEx.IsDir(data))
                {
                    Clear();
                    _data = data;
                    return true;
                }
            }
            return false;
        }

        #region Properties

        public int Id
        {
            get { return _id; }
            internal set { _id = value; }
        }

        public string FullPath
        {
            get
            {
                return _fullPath;
            }
        }

        public bool IsFile
        {
            get { return _isFile; }
        }

        public string Name
        {
            get
            {
                // Files use the last path segment; folders use DirectoryInfoEx.GetDirName.
                if (_name == null)
                {
                    if (IsFile)
                        _name = Path.GetFileName(FullPath);
                    else
                        _name = DirectoryInfoEx.GetDirName(FullPath);
                }
                return _name;
            }
        }

        public string Extension
        {
            get
            {
                if (_extension == null)
                {
                    if (IsFile)
                    {
                        // Path.GetExtension keeps the dot, e.g. ".txt"; folders always get an
                        // empty string.
                        _extension = Path.GetExtension(FullPath);
                    }
                    else
                    {
                        _extension = string.Empty;
                    }
                }
                return _extension;
            }
        }

        public long Length
        {
            get
            {
                // Combines the two 32-bit halves: high 1 and low 0 give 4294967296 bytes, cached
                // after the first call. The drive branch runs on every call, so a drive's size is
                // read again each time, and folders that are not drives return -1.
                if (_length == -1 && IsFile)
                {
                    // Get file's size
                    _length = ((Int64)(_data.fileSizeHigh) << 32 | _data.fileSizeLow & 0xffffffff);
                }
                else if(IsDrive)
                {
                    if (Drive.IsReady)
                    {
                        _length = Drive.TotalSize;
                    }
                    else
                    {
                        // ne soit pas nul, sinon c'est considéré comme un dossier
                        _length = 0;
                    }
                }
                return _length;
            }
        }

        public DateTime CreationTime
        {
            // The local time is converted from the cached UTC value on each call.
            get { return CreationTimeUtc.ToLocalTime(); }
        }

        public DateTime CreationTimeUtc
        {
            get
            {
                // The two halves form a FILETIME count of 100-nanosecond ticks, which
                // FromFileTimeUtc converts. The access and write times below follow the same
                // cache-on-MinValue pattern.
                if (_creationTimeUtc == DateTime.MinValue)
                {
                    // Datetime created?
                    long created = ((long)_data.ftCreationTimeHigh << 32 | _data.ftCreationTimeLow);
                    _creationTimeUtc = DateTime.FromFileTimeUtc(created);
                }
                return _creationTimeUtc;
            }
        }

        public DateTime LastAccessTime
        {
            get
            {
                return LastAccessTimeUtc.ToLocalTime();
            }
        }

        public DateTime LastAccessTimeUtc
        {
            get
            {
                if (_lastAccessTimeUtc == DateTime.MinValue)
                {
                    // Datetime last accessed?
                    long last = ((long)_data.ftLastAccessTimeHigh << 32 | _data.ftLastAccessTimeLow);
                    _lastAccessTimeUtc = DateTime.FromFileTimeUtc(last);
                }
                return _lastAccessTimeUtc;
            }
        }

        public DateTime LastWriteTime
        {
            get { return LastWriteTimeUtc.ToLocalTime(); }
        }

        public DateTime LastWriteTimeUtc
        {
            get
            {
                if (_lastWriteTimeUtc == DateTime.MinValue)
                {
                    // Datetime modified?
                    long modified = ((long)_data.ftLastWriteTimeHigh << 32 | _data.ftLastWriteTimeLow);
                    _lastWriteTimeUtc = DateTime.FromFileTimeUtc(modified);
                }
                return _lastWriteTimeUtc;
            }
        }

        public FileAttributes Attributes
        {
            get { return (FileAttributes)_data.fileAttributes; }
        }

        public string AttributesCodes
        {
            get
            {
                if (_codes == null)
                {
                    // Letters are appended in a fixed order, e.g. a read-only hidden folder gives
                    // "RHD". D comes from IsFile, not from the directory attribute, and with no
                    // match the result is an empty string rather than null.
                    if (IsReadOnly) _codes += "R";
                    if (IsHidden) _codes += "H";
                    if (IsSystem) _codes += "S";
                    if (!IsFile) _codes += "D";               
                    if ((Attributes & FileAttributes.Archive) != 0) _codes += "A";
                    if ((Attributes & FileAttributes.Normal) != 0) _codes += "N";
                    if ((Attributes & FileAttributes.Temporary) != 0) _codes += "T";
                    if (IsCompressed) _codes += "C";
                    if ((Attributes & FileAttributes.NotContentIndexed) != 0) _codes += "I";
                    if (IsEncrypted) _codes += "E";
                    if (_codes == null)
                        _codes = "";
                }
                return _codes;
            }
        }

        public bool IsReadOnly
        {
            get { return (Attributes & FileAttributes.ReadOnly) != 0; }
        }

        public bool IsHidden
        {
            get { return (Attributes & FileAttributes.Hidden) != 0; }
        }

        public bool IsSystem
        {
            get { return (Attributes & FileAttributes.System) != 0; }
        }

        public bool IsCompressed
        {
            get { return (Attributes & FileAttributes.Compressed) != 0; }
        }

        public bool IsEncrypted
        {
            get { return (Attributes & FileAttributes.Encrypted) != 0; }
        }

        public bool IsLink
        {
            // Decided by the extension alone, case-insensitively; FileSystemInfoEx.IsLink asks the
            // shell instead.
            get { return IsFile && Extension.ToLower() == ".lnk"; }
        }

        public bool IsDrive
        {
            get
            {
                if (!_isDrive.HasValue)
                {
                    _isDrive = PathEx.IsPathDrive(FullPath);
                }
                return _isDrive.Value;
            }
        }

        public DriveInfo Drive
        {
            get
            {
                // Returns null for anything that is not a drive; for a drive the DriveInfo is
                // created once and then reused.
                if (IsDrive)
                {
                    if (_drive == null)
                        _drive = new DriveInfo(FullPath);
                }
                return _drive;
            }
        }

        /// <summary>
        /// Only the shell item constructor sets this; every other construction leaves it false.
        /// </summary>
        public bool IsNetworkComputer
        {
            get { return _isNetworkComputer; }
        }

        public bool IsShare
        {
            get { return _isShare; }
        }

        #endregion
    }
}
