/*
 * Holds a snapshot of one file, folder, drive or network shell item and derives its display
 * details lazily from the raw attribute block. One constructor takes raw
 * WIN32_FILE_ATTRIBUTE_DATA. The ShellItem constructor instead fills the attributes and name from
 * the shell, then calls Refresh to load size and times from disk for ordinary paths. Each property
 * computes its value once from _data and caches it in a field. Refresh swaps in new data only
 * after Clear has reset the name, extension, length and time caches.
 */
using System;
using System.ComponentModel;
using System.IO;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Controls.IO
{
	internal class FileDirInfo
	{
		/// <summary>
		/// Zero-filled for shell items until Refresh succeeds, except for the attribute bits that
		/// the shell constructor copies in.
		/// </summary>
		private NativeMethods.WIN32_FILE_ATTRIBUTE_DATA _data;
		private string _fullPath;
		private bool _isFile;
		private string _name;
		private string _extension;
		private string _codes;
		/// <summary>
		/// null means IsDrive has not been evaluated yet.
		/// </summary>
		private bool? _isDrive;
		private DriveInfo _drive;
		private bool _isNetworkComputer;
		private bool _isShare;

		/// <summary>
		/// Copies only the data, path, kind and id. Name, extension and drive details are
		/// recomputed lazily, and the network flags start false.
		/// </summary>
		internal FileDirInfo(FileDirInfo fdi)
			: this(fdi._data, fdi._fullPath, fdi._isFile, fdi._id)
		{
		}

		internal FileDirInfo(GarteRen.WF.Controls.Runtime.InteropServices.ShellItem si, bool isRecycleBinItem, int id)
			: this(new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA(), si.Path, !si.IsFolder, id)
		{
			if (isRecycleBinItem)
			{
				//folders and files in the recycle bin have odd properties which make them bad to work with shell wise.
				if (Refresh())
					this._name = si.DisplayName;
			}
			else
			{
				_data.fileAttributes = (int)si.GetFileAttributes();
				string tmpName = si.DisplayName;

				if (!IsDrive)
				{
					// Drops everything from the first '(' and trims trailing spaces, so "Backup
					// (old)" becomes "Backup". Drive names keep their brackets.
					int indexOfBracket = tmpName.IndexOf('(');
					if (indexOfBracket > -1)
						tmpName = tmpName.Substring(0, indexOfBracket).TrimEnd();
				}
				_name = tmpName;

				// Compared case-insensitively: Name "SERVER" with path "\\server" marks a network
				// computer.
				_isNetworkComputer = ("\\\\" + this.Name).ToLower() == this.FullPath.ToLower();
				if (FullPath.StartsWith("\\\\"))
				{
					// "\\server\docs" splits into two parts and counts as a share, while
					// "\\server" gives one part.
					string[] pathParts = FullPath.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
					_isShare = pathParts.Length == 2;
				}

				// Only ordinary paths reload from disk; drives, computers and shares keep the
				// shell attributes set above.
				if (!IsDrive
					&& !IsNetworkComputer
					&& !IsShare)
				{
					this.Refresh();
				}
			}
		}
		private int _id = -1;

		internal FileDirInfo(NativeMethods.WIN32_FILE_ATTRIBUTE_DATA fileAttributeData, string fullPath, bool isFile, int id)
		{
			this._data = fileAttributeData;
			this._fullPath = fullPath;
			this._isFile = isFile;
			this._id = id;
		}

		/// <summary>
		/// -1 and DateTime.MinValue mark values that have not been computed yet.
		/// </summary>
		private long _length = -1;
		private DateTime _creationTimeUtc = DateTime.MinValue;
		private DateTime _lastAccessTimeUtc = DateTime.MinValue;
		private DateTime _lastWriteTimeUtc = DateTime.MinValue;

		private void Clear() //clears the cache
		{
			_data = new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA();
			this._name = null;
			this._extension = null;
			this._codes = null;
			this._length = -1;
			this._creationTimeUtc = DateTime.MinValue;
			this._lastAccessTimeUtc = DateTime.MinValue;
			this._lastWriteTimeUtc = DateTime.MinValue;
		}

		/// <summary>
		/// Returns false, leaving every cache untouched, when the attribute query fails or reports
		/// neither a file nor a directory.
		/// </summary>
		public bool Refresh() // refreshes the data.
		{
			NativeMethods.WIN32_FILE_ATTRIBUTE_DATA wfa = new NativeMethods.WIN32_FILE_ATTRIBUTE_DATA();
			if (FileSystemInfoEx.FillAttributeInfo(this.FullPath, ref wfa, false) == 0)
			{
				if (FileSystemInfoEx.IsFile(wfa.fileAttributes)
					|| FileSystemInfoEx.IsDir(wfa))
				{
					Clear();
					_data = wfa;
					return true;
				}
			}
			return false;
		}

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
			get
			{
				return _isFile;
			}
		}

		public string Name
		{
			get
			{
				if (_name == null)
				{
					if (this.IsFile)
						_name = Path.GetFileName(this.FullPath);
					else
						_name = DirectoryInfoEx.GetDirName(this.FullPath);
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
					if (this.IsFile)
						_extension = Path.GetExtension(this.FullPath);
					else
						_extension = string.Empty;
				}

				return _extension;
			}
		}

		/// <summary>
		/// For files the size is rebuilt from two 32-bit halves, so high 1 and low 5 give
		/// 4294967301; the mask keeps the low half unsigned. Drives report their total size, or 0
		/// when not ready. Other folders stay at -1.
		/// </summary>
		public long Length
		{
			get
			{
				if (_length == -1 && this.IsFile)
					_length = ((long)_data.fileSizeHigh << 32) | (_data.fileSizeLow & 0xffffffffL);
				else if (this.IsDrive)
				{
					if (this.Drive.IsReady)
						_length = this.Drive.TotalSize;
					else
						_length = 0;
				}

				return _length;
			}
		}

		public DateTime CreationTime
		{
			get
			{
				return this.CreationTimeUtc.ToLocalTime();
			}
		}

		/// <summary>
		/// Joins the two FILETIME halves into 100-nanosecond ticks. All-zero data gives the
		/// FILETIME epoch rather than MinValue, so that value is cached too.
		/// </summary>
		public DateTime CreationTimeUtc
		{
			get
			{
				if (_creationTimeUtc == DateTime.MinValue) //if it's not set yet
				{
					long lo = (long)_data.ftCreationTimeHigh << 32;
					long low = _data.ftCreationTimeLow;
					long fType = lo | low;
					_creationTimeUtc = DateTime.FromFileTimeUtc(fType);
				}
				return _creationTimeUtc;
			}
		}

		public DateTime LastAccessTime
		{
			get
			{
				return this.LastAccessTimeUtc.ToLocalTime();
			}
		}


		public DateTime LastAccessTimeUtc
		{
			get
			{
				if (_lastAccessTimeUtc == DateTime.MinValue) //if it's not set yet
				{
					long lo = (long)_data.ftLastAccessTimeHigh << 32;
					long low = _data.ftLastAccessTimeLow;
					long fType = lo | low;
					_lastAccessTimeUtc = DateTime.FromFileTimeUtc(fType);
				}
				return _lastAccessTimeUtc;
			}
		}

		public DateTime LastWriteTime
		{
			get
			{
				return this.LastWriteTimeUtc.ToLocalTime();
			}
		}

		public DateTime LastWriteTimeUtc
		{
			get
			{
				if (_lastWriteTimeUtc == DateTime.MinValue) //if it's not set yet
				{
					long lo = (long)_data.ftLastWriteTimeHigh << 32;
					long low = _data.ftLastWriteTimeLow;
					long fType = lo | low;
					_lastWriteTimeUtc = DateTime.FromFileTimeUtc(fType);
				}
				return _lastWriteTimeUtc;
			}
		}


		public FileAttributes Attributes
		{
			get
			{
				return (FileAttributes)_data.fileAttributes;
			}
		}

		/// <summary>
		/// Letters come in the fixed order R, H, S, D, A, N, T, C, I, E, so a hidden read-only
		/// folder gives "RHD". With no flags the result is "" rather than null, so the string is
		/// built only once.
		/// </summary>
		public string AttributesCodes
		{
			get
			{
				if (_codes == null)
				{

						if (this.IsReadOnly) _codes += "R";
						if (this.IsHidden) _codes += "H";
						if (this.IsSystem) _codes += "S";
						if (!this.IsFile) _codes += "D";
						if ((this.Attributes & FileAttributes.Archive) != 0) _codes += "A";
						if ((this.Attributes & FileAttributes.Normal) != 0) _codes += "N";
						if ((this.Attributes & FileAttributes.Temporary) != 0) _codes += "T";
						if (this.IsCompressed) _codes += "C";
						if ((this.Attributes & FileAttributes.NotContentIndexed) != 0) _codes += "I";
						if (this.IsEncrypted) _codes += "E";

					if (_codes == null) 
						_codes = "";

				}
				return _codes;
			}
		}


		public bool IsReadOnly
		{
			get
			{
				return (Attributes & FileAttributes.ReadOnly) != 0;
			}
		}

		public bool IsHidden
		{
			get
			{
				return (Attributes & FileAttributes.Hidden) != 0;
			}
		}

		public bool IsSystem
		{
			get
			{
				return (Attributes & FileAttributes.System) != 0;
			}
		}

		public bool IsCompressed
		{
			get
			{
				return (Attributes & FileAttributes.Compressed) != 0;
			}
		}

		public bool IsEncrypted
		{
			get
			{
				return (Attributes & FileAttributes.Encrypted) != 0;
			}
		}

		public bool IsLink
		{
			get
			{
				// The extension is compared case-insensitively, so ".LNK" also counts.
				return this.IsFile && this.Extension.ToLower() == ".lnk";
			}
		}

		public bool IsDrive
		{
			get
			{
				if (!_isDrive.HasValue)
					_isDrive = PathEx.IsPathDrive(this.FullPath);

				return _isDrive.Value;
			}
		}

		/// <summary>
		/// Returns null for anything that is not a drive; otherwise one DriveInfo is created and
		/// reused.
		/// </summary>
		public DriveInfo Drive
		{
			get
			{
				if (this.IsDrive
					&& _drive == null)
					_drive = new DriveInfo(this.FullPath);

				return _drive;
			}
		}

		/// <summary>
		/// Set only by the ShellItem constructor; every other path leaves it false.
		/// </summary>
		public bool IsNetworkComputer
		{
			get
			{
				return _isNetworkComputer;
			}
		}
		public bool IsShare
		{
			get
			{
				return _isShare;
			}
		}

	}
}
