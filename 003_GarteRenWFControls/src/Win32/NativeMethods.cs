/*
 * Win32 declarations that only the controls use: window, menu, painting, list-view, tree-view and
 * device messages, themes, file version information and OLE structured storage. Everything the GarteRen.WF
 * library also calls (file search, times, pictures, GetActiveWindow, IsWindow) is inherited from
 * GarteRen.WF.Win32.NativeMethods, so each entry stands once.
 */
namespace GarteRen.WF.Controls.Win32 {
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Text;
    using GarteRen.WF.Controls.Runtime.InteropServices;
    using GarteRen.WF.Win32.SafeHandles;

    internal class NativeMethods : GarteRen.WF.Win32.NativeMethods {
        /// <summary>
        /// Protected, so the class gets no instances of its own and only serves as a holder of
        /// static members and nested types.
        /// </summary>
        protected NativeMethods() {
        }

        #region Constants
        /// <summary>
        /// HRESULT values: zero is success, and failures have the sign bit set, which unchecked
        /// turns into a negative int.
        /// </summary>
        internal const int S_OK = 0;
        internal const int E_UNEXPECTED = unchecked((int)0x8000FFFF);
        /// <summary>
        /// The HRESULT for a missing storage element or property set; IPropertySetStorage.Open
        /// returns it when the requested set is absent.
        /// </summary>
        internal const int STG_E_FILENOTFOUND = unchecked((int)0x80030002);

        /// <summary>
        /// Win32 error codes, the kind returned by GetLastError after calls declared with
        /// SetLastError.
        /// </summary>
        internal const int ERROR_SUCCESS = 0;
        internal const int ERROR_FILE_NOT_FOUND = 2;
        internal const int ERROR_PATH_NOT_FOUND = 3;
        internal const int ERROR_NO_MORE_FILES = 18;

        /// <summary>
        /// The property id of the code page entry in a property set. It can be compared with GetACP
        /// when string properties are decoded.
        /// </summary>
        internal const int PID_CODEPAGE = 1;
        /// <summary>
        /// Values of PROPSPEC.ulKind that choose which member of PROPSPECunion the storage reads:
        /// the name pointer or the numeric id.
        /// </summary>
        internal const int PRSPEC_LPWSTR = 0;
        internal const int PRSPEC_PROPID = 1;

        /// <summary>
        /// Mouse messages; for these, lParam packs the client coordinates, which Util.SignedLOWORD
        /// and Util.SignedHIWORD unpack.
        /// </summary>
        internal const int WM_MOUSEMOVE = 0x0200;
        internal const int WM_LBUTTONDOWN = 0x0201;
        internal const int WM_LBUTTONUP = 0x0202;
        internal const int WM_LBUTTONDBLCLK = 0x0203;
        internal const int WM_RBUTTONDOWN = 0x0204;
        internal const int WM_RBUTTONUP = 0x0205;
        internal const int WM_RBUTTONDBLCLK = 0x0206;
        internal const int WM_MBUTTONDOWN = 0x0207;
        internal const int WM_MBUTTONUP = 0x0208;
        internal const int WM_MBUTTONDBLCLK = 0x0209;
        internal const int WM_MOUSEWHEEL = 0x020A;
        internal const int WM_XBUTTONDOWN = 0x020B;
        internal const int WM_XBUTTONUP = 0x020C;
        internal const int WM_XBUTTONDBLCLK = 0x020D;
        internal const int WM_MOUSEHOVER = 0x02A1;
        internal const int WM_NCMOUSELEAVE = 0x02A2;
        internal const int WM_MOUSELEAVE = 0x02A3;
        internal const int WM_NCMOUSEMOVE = 0x00A0;

        /// <summary>
        /// List-view messages are numbered upward from LVM_FIRST; for example, LVM_INSERTGROUP is
        /// 0x1000 + 145 = 0x1091.
        /// </summary>
        internal const int LVM_FIRST = 0x1000;
        internal const int LVM_GETGROUPSTATE = LVM_FIRST + 92;
        internal const int LVM_INSERTGROUP = LVM_FIRST + 145;
        internal const int LVM_SETGROUPINFO = LVM_FIRST + 147;
        internal const int LVM_ENABLEGROUPVIEW = LVM_FIRST + 157;
        internal const int LVM_REMOVEALLGROUPS = LVM_FIRST + 160;
        internal const int LVM_SETOWNERDATACALLBACK = LVM_FIRST + 163;
        internal const int LVM_SETIMAGELIST = LVM_FIRST + 3;
        internal const int LVM_HITTEST = LVM_FIRST + 18;
        internal const int LVM_SCROLL = LVM_FIRST + 20;
        /// <summary>
        /// Image-list slots for LVM_SETIMAGELIST, passed as wParam.
        /// </summary>
        internal const int LVSIL_NORMAL = 0;
        internal const int LVSIL_SMALL = 1;
        internal const int LVSIL_STATE = 2;
        /// <summary>
        /// Extended hit-test flags that LVM_HITTEST reports in LVHITTESTINFO.flags when the point
        /// lies on a group header or on its collapse button.
        /// </summary>
        internal const int LVHT_EX_GROUP_HEADER = 0x10000000;
        internal const int LVHT_EX_GROUP_COLLAPSE = 0x40000000;

        /// <summary>
        /// Tree-view messages, numbered upward from TV_FIRST.
        /// </summary>
        internal const int TV_FIRST = 0x1100;
        internal const int TVM_SETIMAGELIST = TV_FIRST + 9;
        internal const int TVM_SETEXTENDEDSTYLE = TV_FIRST + 44;
        internal const int TVSIL_NORMAL = 0;
        internal const int TVSIL_STATE = 2;
        /// <summary>
        /// Extended style for TVM_SETEXTENDEDSTYLE; it has to be given both as the mask and as the
        /// value for the style to be set.
        /// </summary>
        internal const int TVS_EX_DOUBLEBUFFER = 0x0004;

        internal const int WM_NCPAINT = 0x0085;
        internal const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// Event codes carried in wParam of WM_DEVICECHANGE; DBT_DEVTYP_VOLUME in the broadcast
        /// header marks the lParam as a DEV_BROADCAST_VOLUME.
        /// </summary>
        internal const int DBT_DEVICEARRIVAL = 0x8000;
        internal const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        internal const int DBT_DEVTYP_VOLUME = 0x0002;

        /// <summary>
        /// GetWindowLong index for the style bits, which can be tested against WS_HSCROLL and
        /// WS_VSCROLL to see whether a scroll bar is shown.
        /// </summary>
        internal const int GWL_STYLE = -16;
        internal const int WS_HSCROLL = 0x00100000;
        internal const int WS_VSCROLL = 0x00200000;
        internal const int SB_HORZ = 0;
        internal const int SB_VERT = 1;

        /// <summary>
        /// Zero means "not yet registered", so the message id is looked up on the first read of
        /// WM_MOUSEENTER.
        /// </summary>
        private static int _wmMouseEnter;

        /// <summary>
        /// The message Windows Forms registers for a mouse entering a control; registered on the
        /// first read.
        /// </summary>
        internal static int WM_MOUSEENTER {
            get {
                // RegisterWindowMessage returns 0 on failure, so after a failure the lookup is
                // tried again on every read.
                if (_wmMouseEnter == 0)
                    _wmMouseEnter = RegisterWindowMessage("WinFormsMouseEnter");
                return _wmMouseEnter;
            }
        }

        /// <summary>
        /// A HandleRef with no wrapper and a zero handle, for arguments that take no window or
        /// region.
        /// </summary>
        internal static readonly HandleRef NullHandleRef = new HandleRef(null, IntPtr.Zero);
        #endregion

        #region Helpers
        /// <summary>
        /// An HRESULT succeeds when its sign bit is clear; S_FALSE (1) counts as success, while
        /// E_UNEXPECTED is negative and counts as failure.
        /// </summary>
        internal static bool Succeeded(int hr) {
            return hr >= 0;
        }

        internal static bool Failed(int hr) {
            return hr < 0;
        }

        internal static class Util {
            /// <summary>
            /// Upper 16 bits without sign; for 0x00050003, HIWORD gives 5 and LOWORD gives 3.
            /// </summary>
            internal static int HIWORD(int n) {
                return (n >> 16) & 0xffff;
            }

            internal static int HIWORD(IntPtr n) {
                // The value is cast to long and then, unchecked, to int, so on 64-bit only the low
                // 32 bits are kept.
                return HIWORD(unchecked((int)(long)n));
            }

            internal static int LOWORD(int n) {
                return n & 0xffff;
            }

            internal static int LOWORD(IntPtr n) {
                return LOWORD(unchecked((int)(long)n));
            }

            internal static int SignedHIWORD(int n) {
                // Casting through short restores the sign; for example, 0xFFFF becomes -1, as with
                // mouse coordinates left of or above a window's origin.
                return (int)(short)HIWORD(n);
            }

            internal static int SignedLOWORD(int n) {
                return (int)(short)LOWORD(n);
            }

            internal static int SignedHIWORD(IntPtr n) {
                return SignedHIWORD(unchecked((int)(long)n));
            }

            internal static int SignedLOWORD(IntPtr n) {
                return SignedLOWORD(unchecked((int)(long)n));
            }
        }
        #endregion

        #region Enums
        internal enum HRESULT {
            S_OK = 0
        }

        [Flags]
        internal enum MenuFlags : uint {
            MF_BYPOSITION = 0x00000400
        }

        [Flags]
        internal enum MENUITEMINFO_Mask : uint {
            MIIM_STATE = 0x00000001,
            MIIM_STRING = 0x00000040,
            MIIM_BITMAP = 0x00000080
        }

        /// <summary>
        /// Mask bits of LVGROUP_V6.mask; each one lets the control read or write the matching
        /// fields.
        /// </summary>
        [Flags]
        internal enum LVGroupMask : uint {
            LVGF_HEADER = 0x00000001,
            LVGF_ALIGN = 0x00000008,
            LVGF_STATE = 0x00000004,
            LVGF_GROUPID = 0x00000010,
            LVGF_ITEMS = 0x00004000
        }

        [Flags]
        internal enum LVGroupState : uint {
            COLLAPSED = 0x00000001,
            COLLAPSIBLE = 0x00000008
        }

        [Flags]
        internal enum tagVT : ushort {
            /// <summary>
            /// Combined with a base VARTYPE, this marks a PropVariant as holding a counted array of
            /// that type.
            /// </summary>
            VT_VECTOR = 0x1000
        }

        /// <summary>
        /// Property identifiers of the SummaryInformation property set.
        /// </summary>
        internal enum IdSummaryInformation : uint {
            PIDSI_TITLE = 2,
            PIDSI_SUBJECT = 3,
            PIDSI_AUTHOR = 4,
            PIDSI_KEYWORDS = 5,
            PIDSI_COMMENTS = 6,
            PIDSI_TEMPLATE = 7,
            PIDSI_LASTAUTHOR = 8,
            PIDSI_REVNUMBER = 9,
            PIDSI_EDITTIME = 10,
            PIDSI_LASTPRINTED = 11,
            PIDSI_CREATE_DTM = 12,
            PIDSI_LASTSAVE_DTM = 13,
            PIDSI_PAGECOUNT = 14,
            PIDSI_WORDCOUNT = 15,
            PIDSI_CHARCOUNT = 16,
            PIDSI_APPNAME = 18,
            PIDSI_DOC_SECURITY = 19
        }

        /// <summary>
        /// Property identifiers of the DocumentSummaryInformation property set.
        /// </summary>
        internal enum IdDocSummaryInformation : uint {
            PIDDSI_CATEGORY = 2,
            PIDDSI_PRESFORMAT = 3,
            PIDDSI_BYTECOUNT = 4,
            PIDDSI_LINECOUNT = 5,
            PIDDSI_PARCOUNT = 6,
            PIDDSI_SLIDECOUNT = 7,
            PIDDSI_NOTECOUNT = 8,
            PIDDSI_HIDDENCOUNT = 9,
            PIDDSI_MMCLIPCOUNT = 10,
            PIDDSI_SCALE = 11,
            PIDDSI_MANAGER = 14,
            PIDDSI_COMPANY = 15,
            PIDDSI_LINKSDIRTY = 16,
            PIDDSI_CCHWITHSPACES = 17,
            PIDDSI_SHAREDDOC = 19,
            PIDDSI_LINKBASE = 20,
            PIDDSI_LINKSCHANGED = 22,
            PIDDSI_VERSION = 23,
            PIDDSI_GUID = 24
        }

        internal static class OLE32 {
            [Flags]
            internal enum StorageAccessRights {
                /// <summary>
                /// STGM_READ is zero, so a mode without write bits opens for reading; the share
                /// flag is ORed in.
                /// </summary>
                STGM_READ = 0x00000000,
                STGM_READWRITE = 0x00000002,
                STGM_SHARE_EXCLUSIVE = 0x00000010
            }
        }
        #endregion

        #region Structures
        /// <summary>
        /// A class, so that MapWindowPoints writes the mapped point back through a by-value
        /// argument.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class POINT {
            internal int x;
            internal int y;

            internal POINT() {
            }

            internal POINT(int x, int y) {
                this.x = x;
                this.y = y;
            }
        }

        /// <summary>
        /// Edges in pixels; right and bottom lie just past the rectangle, so width is right minus
        /// left.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT {
            internal int left;
            internal int top;
            internal int right;
            internal int bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct WINDOWPOS {
            internal IntPtr hwnd;
            internal IntPtr hwndInsertAfter;
            internal int x;
            internal int y;
            internal int cx;
            internal int cy;
            internal int flags;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct HDLAYOUT {
            internal IntPtr prc;
            internal IntPtr pwpos;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct HDHITTESTINFO {
            /// <summary>
            /// Filled by the header's hit test: flags tells where the point lies, and item is the
            /// column index, or -1 when no column is hit.
            /// </summary>
            internal POINT pt;
            internal int flags;
            internal int item;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct LVHITTESTINFO {
            internal POINT pt;
            internal int flags;
            internal int iItem;
            internal int iSubItem;
            /// <summary>
            /// Group index of the hit, set together with the LVHT_EX flags.
            /// </summary>
            internal int iGroup;
        }

        /// <summary>
        /// The header of a WM_DEVICECHANGE message for a volume: unitmask has bit 0 for drive A,
        /// bit 1 for B and so on.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct DEV_BROADCAST_VOLUME {
            /// <summary>
            /// The unit mask has bit 0 for drive A; for example, 0x08 has bit 3 set and names drive
            /// D.
            /// </summary>
            internal int dbcv_size;
            internal int dbcv_devicetype;
            internal int dbcv_reserved;
            internal int dbcv_unitmask;
            internal short dbcv_flags;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct LVGROUP_V6 {
            /// <summary>
            /// Must be set to Marshal.SizeOf of this struct before each message, as every caller in
            /// VirtualGroupManager does.
            /// </summary>
            internal uint cbSize;
            internal uint mask;
            /// <summary>
            /// Unicode strings are marshaled as pointers to copies for the duration of the call.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            internal string pszHeader;
            internal int cchHeader;
            [MarshalAs(UnmanagedType.LPWStr)]
            internal string pszFooter;
            internal int cchFooter;
            internal int iGroupId;
            internal uint stateMask;
            internal uint state;
            internal uint uAlign;
            internal IntPtr pszSubtitle;
            internal uint cchSubtitle;
            internal IntPtr pszTask;
            internal uint cchTask;
            internal IntPtr pszDescriptionTop;
            internal uint cchDescriptionTop;
            internal IntPtr pszDescriptionBottom;
            internal uint cchDescriptionBottom;
            internal int iTitleImage;
            internal int iExtendedImage;
            internal int iFirstItem;
            /// <summary>
            /// Number of items in the group; the control reads it only when LVGF_ITEMS is in the
            /// mask.
            /// </summary>
            internal int cItems;
            internal IntPtr pszSubsetTitle;
            internal uint cchSubsetTitle;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct LVITEMINDEX {
            internal int iItem;
            internal int iGroup;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal class MENUITEMINFO_T_RW {
            /// <summary>
            /// The size is set when the object is created, so each instance is ready to pass to
            /// GetMenuItemInfo.
            /// </summary>
            internal int cbSize = Marshal.SizeOf(typeof(MENUITEMINFO_T_RW));
            internal uint fMask;
            internal int fType;
            internal int fState;
            internal int wID;
            /// <summary>
            /// Set when MENUITEMINFO_Mask selects them; dwTypeData and cch hold the text buffer and
            /// its length for MIIM_STRING.
            /// </summary>
            internal IntPtr hSubMenu = IntPtr.Zero;
            internal IntPtr hbmpChecked = IntPtr.Zero;
            internal IntPtr hbmpUnchecked = IntPtr.Zero;
            internal IntPtr dwItemData = IntPtr.Zero;
            internal IntPtr dwTypeData = IntPtr.Zero;
            internal int cch;
            internal IntPtr hbmpItem = IntPtr.Zero;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal class TPMPARAMS {
            /// <summary>
            /// rcExclude flattened into four ints: the screen area that a menu opened by
            /// TrackPopupMenuEx should not cover.
            /// </summary>
            internal int cbSize = Marshal.SizeOf(typeof(TPMPARAMS));
            internal int rcExclude_left;
            internal int rcExclude_top;
            internal int rcExclude_right;
            internal int rcExclude_bottom;
        }

        [StructLayout(LayoutKind.Explicit)]
        internal struct PROPSPECunion {
            [FieldOffset(0)]
            internal uint propId;
            [FieldOffset(0)]
            internal IntPtr lpwstr;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct PROPSPEC {
            internal uint ulKind;
            internal PROPSPECunion union;
        }

        [StructLayout(LayoutKind.Sequential)]
        internal struct STATPROPSTG {
            [MarshalAs(UnmanagedType.LPWStr)]
            internal string lpwstrName;
            internal uint propid;
            internal tagVT vt;
        }
        #endregion

        #region COM interfaces
        [ComImport, Guid("44C09D56-8D3B-419D-A462-7B956B105B47"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IOwnerDataCallback {
            void GetItemPosition(int itemIndex, out POINT pt);

            void SetItemPosition(int itemIndex, POINT pt);

            /// <summary>
            /// Returns the item index of the n-th member of group groupIndex.
            /// </summary>
            void GetItemInGroup(int groupIndex, int n, out int itemIndex);

            void GetItemGroup(int itemIndex, int occurrenceCount, out int groupIndex);

            /// <summary>
            /// The number of groups an item belongs to; GetItemGroup is then asked once for each
            /// occurrence.
            /// </summary>
            void GetItemGroupCount(int itemIndex, out int occurrenceCount);

            void OnCacheHint(LVITEMINDEX firstItem, LVITEMINDEX lastItem);
        }

        [ComImport, Guid("0000000B-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IStorage {
            void CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IntPtr ppstm);

            void OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IntPtr reserved1, uint grfMode, uint reserved2, out IntPtr ppstm);

            void CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, uint grfMode, uint reserved1, uint reserved2, out IStorage ppstg);

            void OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgPriority, uint grfMode, IntPtr snbExclude, uint reserved, out IStorage ppstg);

            void CopyTo(uint ciidExclude, [MarshalAs(UnmanagedType.LPArray)] Guid[] rgiidExclude, IntPtr snbExclude, IStorage pstgDest);

            void MoveElementTo([MarshalAs(UnmanagedType.LPWStr)] string pwcsName, IStorage pstgDest, [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName, uint grfFlags);

            void Commit(int grfCommitFlags);
        }

        [ComImport, Guid("0000013A-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IPropertySetStorage {
            /// <summary>
            /// PreserveSig returns the raw HRESULT instead of throwing, so a missing set gives
            /// STG_E_FILENOTFOUND, which the caller can test.
            /// </summary>
            [PreserveSig]
            int Create([In] ref Guid rfmtid, [In] ref Guid pclsid, uint grfFlags, uint grfMode, out IPropertyStorage ppprstg);

            [PreserveSig]
            int Open([In] ref Guid rfmtid, uint grfMode, out IPropertyStorage ppprstg);
        }

        [ComImport, Guid("00000138-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IPropertyStorage {
            /// <summary>
            /// SizeParamIndex = 0 sizes both arrays from cpspec. The return value is S_FALSE when
            /// none of the requested properties exist, and Succeeded still counts that as success.
            /// </summary>
            [PreserveSig]
            int ReadMultiple(uint cpspec, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] PROPSPEC[] rgpspec,
                [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] PropVariant[] rgpropvar);

            void WriteMultiple(uint cpspec, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] PROPSPEC[] rgpspec,
                [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] PropVariant[] rgpropvar, uint propidNameFirst);

            void DeleteMultiple(uint cpspec, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] PROPSPEC[] rgpspec);

            void ReadPropertyNames(uint cpropid, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] uint[] rgpropid,
                [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] rglpwstrName);

            void WritePropertyNames(uint cpropid, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] uint[] rgpropid,
                [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 0)] string[] rglpwstrName);

            void DeletePropertyNames(uint cpropid, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] uint[] rgpropid);

            void Commit(int grfCommitFlags);

            void Revert();

            void Enum(out IEnumSTATPROPSTG ppenum);
        }

        [ComImport, Guid("00000139-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IEnumSTATPROPSTG {
            /// <summary>
            /// Returns S_FALSE when fewer than celt entries remain; pceltFetched tells how many of
            /// rgelt were filled.
            /// </summary>
            [PreserveSig]
            int Next(uint celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] STATPROPSTG[] rgelt, out uint pceltFetched);
        }
        #endregion

        #region kernel32
        /// <summary>
        /// Continues a search whose handle is a SafeFindHandle; it returns false with
        /// ERROR_NO_MORE_FILES once no entries are left.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto, BestFitMapping = false)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FindNextFile(SafeFindHandle hndFindFile, [In, Out] WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern IntPtr GetModuleHandle(string modName);

        /// <summary>
        /// Ansi, because export names are single-byte strings.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, BestFitMapping = false)]
        internal static extern IntPtr GetProcAddress(HandleRef hModule, string lpProcName);

        /// <summary>
        /// The system's ANSI code page.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern uint GetACP();

        /// <summary>
        /// Returns a pointer to the memory of a global handle; each lock must be balanced with
        /// GlobalUnlock.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GlobalUnlock(IntPtr hMem);
        #endregion

        #region version
        /// <summary>
        /// Returns the buffer size needed by GetFileVersionInfo, or 0 when the file has no version
        /// resource.
        /// </summary>
        [DllImport("version.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int GetFileVersionInfoSize(string lptstrFilename, out int handle);

        [DllImport("version.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetFileVersionInfo(string lptstrFilename, int dwHandle, int dwLen, HandleRef lpData);

        /// <summary>
        /// lplpBuffer is set to point into pBlock itself, so the version block must stay allocated
        /// while the value is read.
        /// </summary>
        [DllImport("version.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool VerQueryValue(HandleRef pBlock, string lpSubBlock, [In, Out] ref IntPtr lplpBuffer, out int len);
        #endregion

        #region ole32
        /// <summary>
        /// Returns S_OK for a compound file and S_FALSE for any other file.
        /// </summary>
        [DllImport("ole32.dll", CharSet = CharSet.Unicode)]
        internal static extern int StgIsStorageFile(string pwcsName);

        [DllImport("ole32.dll", CharSet = CharSet.Unicode)]
        internal static extern int StgOpenStorage(string pwcsName, IStorage pstgPriority, uint grfMode, IntPtr snbExclude, int reserved,
            out IStorage ppstgOpen);

        /// <summary>
        /// With the IPropertySetStorage interface id in riid, returns the file's property sets; the
        /// HRESULT is returned, not thrown.
        /// </summary>
        [DllImport("ole32.dll", CharSet = CharSet.Unicode)]
        internal static extern int StgOpenStorageEx(string pwcsName, uint grfMode, int stgfmt, int grfAttrs, IntPtr pStgOptions,
            IntPtr reserved2, [In] ref Guid riid, out IPropertySetStorage ppObjectOpen);

        /// <summary>
        /// Frees what the medium holds, according to its tymed.
        /// </summary>
        [DllImport("ole32.dll", ExactSpelling = true)]
        internal static extern void ReleaseStgMedium(ref System.Runtime.InteropServices.ComTypes.STGMEDIUM pmedium);
        #endregion

        #region user32
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern uint RegisterClipboardFormat(string lpszFormat);

        /// <summary>
        /// SendMessage overloads; each one marshals lParam as the message expects, and the return
        /// value is defined by that message.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The struct is passed by reference, so the control both reads it and can write into it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, ref LVGROUP_V6 lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, ref HDLAYOUT lParam);

        /// <summary>
        /// Takes a raw window handle instead of a HandleRef.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref HDHITTESTINFO lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, ref LVHITTESTINFO lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetWindowLong(HandleRef hWnd, int nIndex);

        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern int GetScrollPos(HandleRef hWnd, int nBar);

        /// <summary>
        /// Private; it is reached only through WM_MOUSEENTER, which caches the result.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int RegisterWindowMessage(string msg);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool EndDialog(HandleRef hWnd, IntPtr result);

        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern int GetSystemMetrics(int nIndex);

        /// <summary>
        /// Fills rect with the client area; its zero origin makes right and bottom the width and
        /// height, the third and fourth fields of a Rectangle.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetClientRect(IntPtr hWnd, ref Rectangle rect);

        /// <summary>
        /// The caller passes a pointer to memory laid out as a RECT.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetClientRect(HandleRef hWnd, IntPtr rect);

        [DllImport("user32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetWindowRect(HandleRef hWnd, ref RECT rect);

        /// <summary>
        /// Converts points between window coordinates. The return value packs the horizontal shift
        /// in its low word and the vertical shift in its high word.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern int MapWindowPoints(HandleRef hWndFrom, HandleRef hWndTo, [In, Out] POINT pt, int cPoints);

        [DllImport("user32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool SetWindowPos(HandleRef hWnd, HandleRef hWndInsertAfter, int x, int y, int cx, int cy, int flags);

        [DllImport("user32.dll", EntryPoint = "InvalidateRect", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool InvalidateRectCore(IntPtr hWnd, IntPtr lpRect, [MarshalAs(UnmanagedType.Bool)] bool bErase);

        /// <summary>
        /// InvalidateRect with the rectangle given as an address; 0 invalidates the whole client
        /// area.
        /// </summary>
        internal static bool InvalidateRect(IntPtr hWnd, int lpRect, bool bErase) {
            // The int address is widened to IntPtr for the native call.
            return InvalidateRectCore(hWnd, new IntPtr(lpRect), bErase);
        }

        /// <summary>
        /// The device context must be handed back with ReleaseDC for the same window.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern IntPtr GetDCEx(HandleRef hWnd, HandleRef hrgnClip, int flags);

        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern int ReleaseDC(HandleRef hWnd, HandleRef hDC);

        /// <summary>
        /// The returned handle has to be freed with DestroyMenu.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern IntPtr CreatePopupMenu();

        [DllImport("user32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DestroyMenu(HandleRef hMenu);

        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern int GetMenuItemCount(HandleRef hMenu);

        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern int GetMenuItemID(HandleRef hMenu, int nPos);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetMenuItemInfo(HandleRef hMenu, int uItem, [MarshalAs(UnmanagedType.Bool)] bool fByPosition,
            [In, Out] MENUITEMINFO_T_RW lpmii);

        /// <summary>
        /// The text is written into lpString, up to nMaxCount characters; with MF_BYPOSITION,
        /// uIDItem is read as a position, not an id.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetMenuString(IntPtr hMenu, uint uIDItem, [Out] StringBuilder lpString, int nMaxCount, MenuFlags uFlag);

        /// <summary>
        /// tpm may be null when no area needs to stay uncovered.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling = true)]
        internal static extern int TrackPopupMenuEx(HandleRef hmenu, int fuFlags, int x, int y, HandleRef hwnd, TPMPARAMS tpm);
        #endregion

        #region uxtheme
        /// <summary>
        /// Changes the visual style used to draw the window; either string may be null.
        /// </summary>
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        internal static extern int SetWindowTheme(HandleRef hWnd, string pszSubAppName, string pszSubIdList);
        #endregion

        #region gdi32
        /// <summary>
        /// Creates a region handle that the caller owns and must free.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true)]
        internal static extern IntPtr CreateRectRgn(int x1, int y1, int x2, int y2);

        /// <summary>
        /// Removes the rectangle from the clipping region so that later drawing skips it; SaveDC
        /// and RestoreDC bracket such changes.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true)]
        internal static extern int ExcludeClipRect(IntPtr hdc, int left, int top, int right, int bottom);

        /// <summary>
        /// Returns a number that RestoreDC takes to bring the saved state back; 0 means the save
        /// failed.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true)]
        internal static extern int SaveDC(HandleRef hDC);

        [DllImport("gdi32.dll", ExactSpelling = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool RestoreDC(HandleRef hDC, int nSavedDC);
        #endregion
    }
}
