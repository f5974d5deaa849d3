/*
 * The Windows object picker (objsel.h: CLSID_DsObjectPicker, IDsObjectPicker) as a component:
 * it picks users and groups of a computer or of its domains, for example a Windows login of a
 * SQL Server.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using GarteRen.WF.Controls.Win32;
using IDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The kinds of objects the picker offers.
    /// </summary>
    [Flags]
    internal enum ADsObjectTypes
    {
        /// <summary>
        /// Single bits, so kinds combine with |; GetScopes tests each bit separately.
        /// </summary>
        Users = 0x1,
        Groups = 0x2,
        BuiltinGroups = 0x4,
        BuiltinPrincipals = 0x8,
        Computers = 0x10,
        /// <summary>
        /// 0x1 | 0x2 | 0x4 | 0x8 = 0xF; Computers is left out, and this value is the constructor's
        /// default.
        /// </summary>
        UsersGroupsBuiltinGroupsBuiltinPrincipals = Users | Groups | BuiltinGroups | BuiltinPrincipals
    }

    /// <summary>
    /// An object chosen in the picker.
    /// </summary>
    internal sealed class ADsObject
    {
        /// <summary>
        /// Stores the strings of one DS_SELECTION as read; any of them is null when the picker
        /// returned a null pointer for it.
        /// </summary>
        internal ADsObject(string name, string adsPath, string className, string upn)
        {
            Name = name;
            ADsPath = adsPath;
            ClassName = className;
            Upn = upn;
        }

        internal string Name { get; private set; }
        /// <summary>For example WinNT://DOMAIN/COMPUTER/user or LDAP://CN=...</summary>
        internal string ADsPath { get; private set; }
        internal string ClassName { get; private set; }
        internal string Upn { get; private set; }
    }

    /// <summary>
    /// Where the picker looks (DSOP_SCOPE_INIT_INFO): a DSOP_SCOPE_TYPE_* and DSOP_SCOPE_FLAG_* value.
    /// </summary>
    internal struct ADsScopeSettings
    {
        /// <summary>
        /// Copied unchanged into flType of each DSOP_SCOPE_INIT_INFO; several DSOP_SCOPE_TYPE_*
        /// bits may be combined in one entry, as the default scopes do.
        /// </summary>
        internal uint ScopeType;
        /// <summary>
        /// Copied into flScope; DSOP_SCOPE_FLAG_STARTING_SCOPE, for example, marks the scope shown
        /// first.
        /// </summary>
        internal uint ScopeFlags;
    }

    /// <summary>
    /// Hidden from the toolbox; it is created in code and shown through ShowDialog.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class ADsObjectPickerDialog : Component
    {
        #region objsel.h

        private const uint DSOP_SCOPE_TYPE_TARGET_COMPUTER = 0x00000001;
        private const uint DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN = 0x00000002;
        private const uint DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN = 0x00000004;
        private const uint DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN = 0x00000008;
        private const uint DSOP_SCOPE_TYPE_GLOBAL_CATALOG = 0x00000010;
        private const uint DSOP_SCOPE_FLAG_STARTING_SCOPE = 0x00000001;
        private const uint DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT = 0x00000002;
        /// <summary>
        /// Set in DSOP_INIT_INFO.flOptions only when Multiselect is true.
        /// </summary>
        private const uint DSOP_FLAG_MULTISELECT = 0x00000001;

        private const uint DSOP_FILTER_USERS = 0x00000002;
        private const uint DSOP_FILTER_BUILTIN_GROUPS = 0x00000004;
        private const uint DSOP_FILTER_WELL_KNOWN_PRINCIPALS = 0x00000008;
        private const uint DSOP_FILTER_UNIVERSAL_GROUPS_SE = 0x00000020;
        private const uint DSOP_FILTER_GLOBAL_GROUPS_SE = 0x00000080;
        private const uint DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE = 0x00000200;
        private const uint DSOP_FILTER_COMPUTERS = 0x00000800;
        /// <summary>
        /// The downlevel filter values all carry the high bit 0x80000000, so OR-ing them keeps it:
        /// USERS | LOCAL_GROUPS gives 0x80000003.
        /// </summary>
        private const uint DSOP_DOWNLEVEL_FILTER_USERS = 0x80000001;
        private const uint DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS = 0x80000002;
        private const uint DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS = 0x80000004;
        private const uint DSOP_DOWNLEVEL_FILTER_COMPUTERS = 0x80000008;
        private const uint DSOP_DOWNLEVEL_FILTER_ALL_WELLKNOWN_SIDS = 0x80020000;

        /// <summary>
        /// RegisterClipboardFormat turns this name into the format ID under which the picker's data
        /// object offers the selection.
        /// </summary>
        private const string CFSTR_DSOP_DS_SELECTION_LIST = "CFSTR_DSOP_DS_SELECTION_LIST";
        private const int S_OK = 0;
        /// <summary>
        /// ShowDialog reads an InvokeDialog result of S_FALSE as the picker being closed without a
        /// choice.
        /// </summary>
        private const int S_FALSE = 1;

        /// <summary>
        /// The coclass: new DSObjectPicker() creates the COM object, and the cast to
        /// IDsObjectPicker queries it for that interface.
        /// </summary>
        [ComImport, Guid("17D6CCD8-3B7B-11D2-B9E0-00C04FD8DBF7")]
        private class DSObjectPicker
        {
        }

        /// <summary>
        /// Only the two methods after IUnknown are declared, in native order, since an
        /// InterfaceIsIUnknown interface maps vtable slots by declaration order.
        /// </summary>
        [ComImport, Guid("0C87E64E-3B7A-11D2-B9E0-00C04FD8DBF7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IDsObjectPicker
        {
            [PreserveSig]
            int Initialize(ref DSOP_INIT_INFO pInitInfo);

            [PreserveSig]
            int InvokeDialog(IntPtr hwndParent, out IDataObject lpDataObject);
        }

        /// <summary>
        /// flBothModes is the only member set here; the mixed-mode-only and native-mode-only
        /// members stay 0.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DSOP_UPLEVEL_FILTER_FLAGS
        {
            public uint flBothModes;
            public uint flMixedModeOnly;
            public uint flNativeModeOnly;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DSOP_FILTER_FLAGS
        {
            public DSOP_UPLEVEL_FILTER_FLAGS Uplevel;
            public uint flDownlevel;
        }

        /// <summary>
        /// Its two LPWStr fields become native strings when StructureToPtr marshals it, which is
        /// why ShowDialog calls DestroyStructure on each copy.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DSOP_SCOPE_INIT_INFO
        {
            public uint cbSize;
            public uint flType;
            public uint flScope;
            public DSOP_FILTER_FLAGS FilterFlags;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzDcName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzADsPath;
            public int hr;
        }

        /// <summary>
        /// Passed by ref; aDsScopeInfos points to the contiguous array ShowDialog builds, and
        /// cAttributesToFetch stays 0, so no extra attributes are requested.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DSOP_INIT_INFO
        {
            public uint cbSize;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzTargetComputer;
            public uint cDsScopeInfos;
            public IntPtr aDsScopeInfos;
            public uint flOptions;
            public uint cAttributesToFetch;
            public IntPtr apwzAttributeNames;
        }

        /// <summary>
        /// Only the header: the DS_SELECTION items follow it in the same block, so ReadSelection
        /// starts them at SizeOf(DS_SELECTION_LIST), 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct DS_SELECTION_LIST
        {
            public uint cItems;
            public uint cFetchedAttributes;
        }

        /// <summary>
        /// PtrToStructure copies each LPWStr into a managed string; the native strings stay owned
        /// by the medium.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DS_SELECTION
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzADsPath;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzClass;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pwzUPN;
            public IntPtr pvarFetchedAttributes;
            public uint flScopeType;
        }

        #endregion

        /// <summary>
        /// Defaults: users, groups, built-in groups and well-known principals, with no selection
        /// yet.
        /// </summary>
        public ADsObjectPickerDialog()
        {
            ObjectTypes = ADsObjectTypes.UsersGroupsBuiltinGroupsBuiltinPrincipals;
            SelectedObjects = new ADsObject[0];
        }

        /// <summary>
        /// The computer whose accounts and domains are offered; null or empty: this computer.
        /// </summary>
        [DefaultValue(null)]
        public string ComputerName { get; set; }

        /// <summary>
        /// The scopes to look in; null: the computer, its domain and the enterprise domains.
        /// </summary>
        [DefaultValue(null)]
        public ADsScopeSettings[] CustomScopeSettings { get; set; }

        [DefaultValue(false)]
        public bool Multiselect { get; set; }

        /// <summary>
        /// With no bit set, both filters in GetScopes stay 0.
        /// </summary>
        public ADsObjectTypes ObjectTypes { get; set; }

        /// <summary>
        /// The objects chosen by the last ShowDialog that ended with OK.
        /// </summary>
        [Browsable(false)]
        public ADsObject[] SelectedObjects { get; private set; }

        /// <summary>
        /// Shows the picker over the owner; OK when objects were chosen (SelectedObjects).
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            // Cleared first, so a cancel or an exception leaves an empty array, never the previous
            // selection.
            SelectedObjects = new ADsObject[0];

            // ReleaseComObject in finally releases this object on every path out of the method.
            IDsObjectPicker picker = (IDsObjectPicker)new DSObjectPicker();
            IntPtr scopes = IntPtr.Zero;
            // Built before try; scopes stays IntPtr.Zero until the block is allocated, which the
            // finally checks.
            DSOP_SCOPE_INIT_INFO[] scopeInfos = GetScopes();
            int scopeSize = Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO));

            try
            {
                // One contiguous native block for all scopes, e.g. the three default scopes take 3
                // * scopeSize bytes.
                scopes = Marshal.AllocHGlobal(scopeSize * scopeInfos.Length);
                for (int i = 0; i < scopeInfos.Length; i++)
                {
                    // fDeleteOld is false because the fresh block holds no earlier structures;
                    // true would try to free whatever bytes it happened to contain as string
                    // pointers.
                    Marshal.StructureToPtr(scopeInfos[i], new IntPtr(scopes.ToInt64() + i * scopeSize), false);
                }

                // A null pwzTargetComputer makes the picker target this computer.
                DSOP_INIT_INFO initInfo = new DSOP_INIT_INFO
                {
                    cbSize = (uint)Marshal.SizeOf(typeof(DSOP_INIT_INFO)),
                    pwzTargetComputer = string.IsNullOrEmpty(ComputerName) ? null : ComputerName,
                    cDsScopeInfos = (uint)scopeInfos.Length,
                    aDsScopeInfos = scopes,
                    flOptions = Multiselect ? DSOP_FLAG_MULTISELECT : 0
                };

                // A negative HRESULT throws here; the finally still frees the scopes and the
                // picker.
                Marshal.ThrowExceptionForHR(picker.Initialize(ref initInfo));

                IDataObject data;
                // With no owner the picker gets IntPtr.Zero as its parent window.
                int hr = picker.InvokeDialog(owner == null ? IntPtr.Zero : owner.Handle, out data);
                // A null data object is treated the same as S_FALSE.
                if (hr == S_FALSE || data == null)
                {
                    return DialogResult.Cancel;
                }

                // Any negative code throws; S_OK falls through to reading the selection.
                Marshal.ThrowExceptionForHR(hr);
                SelectedObjects = ReadSelection(data);
                // OK needs at least one item; a selection list with cItems 0 ends as Cancel.
                return SelectedObjects.Length > 0 ? DialogResult.OK : DialogResult.Cancel;
            }
            finally
            {
                // Zero means the block was never allocated, so there is nothing to destroy or
                // free.
                if (scopes != IntPtr.Zero)
                {
                    for (int i = 0; i < scopeInfos.Length; i++)
                    {
                        // Frees the native strings StructureToPtr made for each scope before the
                        // block itself is freed.
                        Marshal.DestroyStructure(new IntPtr(scopes.ToInt64() + i * scopeSize), typeof(DSOP_SCOPE_INIT_INFO));
                    }

                    Marshal.FreeHGlobal(scopes);
                }

                // Releases the runtime callable wrapper so the COM object goes at once rather than
                // at finalization.
                Marshal.ReleaseComObject(picker);
            }
        }

        /// <summary>
        /// One filter is built from ObjectTypes and given to every scope; with the default types
        /// flBothModes is 0x2 | 0x20 | 0x80 | 0x200 | 0x4 | 0x8 = 0x2AE and flDownlevel is
        /// 0x80000001 | 0x80000002 | 0x80000004 | 0x80020000 = 0x80020007.
        /// </summary>
        private DSOP_SCOPE_INIT_INFO[] GetScopes()
        {
            DSOP_FILTER_FLAGS filter = new DSOP_FILTER_FLAGS();

            if ((ObjectTypes & ADsObjectTypes.Users) != 0)
            {
                filter.Uplevel.flBothModes |= DSOP_FILTER_USERS;
                filter.flDownlevel |= DSOP_DOWNLEVEL_FILTER_USERS;
            }

            if ((ObjectTypes & ADsObjectTypes.Groups) != 0)
            {
                filter.Uplevel.flBothModes |= DSOP_FILTER_UNIVERSAL_GROUPS_SE | DSOP_FILTER_GLOBAL_GROUPS_SE | DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE;
                filter.flDownlevel |= DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS | DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS;
            }

            // Built-in groups set no downlevel bit, so only the uplevel filter selects them.
            if ((ObjectTypes & ADsObjectTypes.BuiltinGroups) != 0)
            {
                filter.Uplevel.flBothModes |= DSOP_FILTER_BUILTIN_GROUPS;
            }

            if ((ObjectTypes & ADsObjectTypes.BuiltinPrincipals) != 0)
            {
                filter.Uplevel.flBothModes |= DSOP_FILTER_WELL_KNOWN_PRINCIPALS;
                filter.flDownlevel |= DSOP_DOWNLEVEL_FILTER_ALL_WELLKNOWN_SIDS;
            }

            if ((ObjectTypes & ADsObjectTypes.Computers) != 0)
            {
                filter.Uplevel.flBothModes |= DSOP_FILTER_COMPUTERS;
                filter.flDownlevel |= DSOP_DOWNLEVEL_FILTER_COMPUTERS;
            }

            // A CustomScopeSettings array replaces the three default scopes outright; of the
            // defaults, only the target-computer scope is marked as starting scope.
            ADsScopeSettings[] settings = CustomScopeSettings ?? new[]
            {
                new ADsScopeSettings { ScopeType = DSOP_SCOPE_TYPE_TARGET_COMPUTER, ScopeFlags = DSOP_SCOPE_FLAG_STARTING_SCOPE | DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT },
                new ADsScopeSettings { ScopeType = DSOP_SCOPE_TYPE_UPLEVEL_JOINED_DOMAIN | DSOP_SCOPE_TYPE_DOWNLEVEL_JOINED_DOMAIN, ScopeFlags = DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT },
                new ADsScopeSettings { ScopeType = DSOP_SCOPE_TYPE_ENTERPRISE_DOMAIN | DSOP_SCOPE_TYPE_GLOBAL_CATALOG, ScopeFlags = DSOP_SCOPE_FLAG_WANT_PROVIDER_WINNT }
            };

            // Each element gets its own copy of filter, since DSOP_FILTER_FLAGS is a struct;
            // pwzDcName and pwzADsPath stay null.
            DSOP_SCOPE_INIT_INFO[] result = new DSOP_SCOPE_INIT_INFO[settings.Length];
            for (int i = 0; i < settings.Length; i++)
            {
                result[i] = new DSOP_SCOPE_INIT_INFO
                {
                    cbSize = (uint)Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO)),
                    flType = settings[i].ScopeType,
                    flScope = settings[i].ScopeFlags,
                    FilterFlags = filter
                };
            }

            return result;
        }

        private static ADsObject[] ReadSelection(IDataObject data)
        {
            // Registered format IDs lie in 0xC000 to 0xFFFF, above short.MaxValue; unchecked keeps
            // the same 16 bits, so 0xC123 becomes -16093 in cfFormat. lindex -1 asks for the whole
            // data.
            FORMATETC format = new FORMATETC
            {
                cfFormat = unchecked((short)NativeMethods.RegisterClipboardFormat(CFSTR_DSOP_DS_SELECTION_LIST)),
                dwAspect = DVASPECT.DVASPECT_CONTENT,
                lindex = -1,
                tymed = TYMED.TYMED_HGLOBAL
            };
            STGMEDIUM medium;
            // GetData throws a COMException on a failing HRESULT; that happens before the try, so
            // no medium is released then.
            data.GetData(ref format, out medium);

            try
            {
                // Locks the medium's HGLOBAL and returns the address of the selection list.
                IntPtr list = NativeMethods.GlobalLock(medium.unionmember);
                try
                {
                    DS_SELECTION_LIST header = (DS_SELECTION_LIST)Marshal.PtrToStructure(list, typeof(DS_SELECTION_LIST));
                    // Sized by cItems; cItems 0 gives an empty array.
                    ADsObject[] result = new ADsObject[header.cItems];
                    int offset = Marshal.SizeOf(typeof(DS_SELECTION_LIST));
                    int size = Marshal.SizeOf(typeof(DS_SELECTION));

                    for (int i = 0; i < result.Length; i++)
                    {
                        // Item i sits at the header size plus i times the item size, e.g. item 2
                        // at 8 + 2 * size bytes from the start.
                        DS_SELECTION item = (DS_SELECTION)Marshal.PtrToStructure(new IntPtr(list.ToInt64() + offset + i * size), typeof(DS_SELECTION));
                        result[i] = new ADsObject(item.pwzName, item.pwzADsPath, item.pwzClass, item.pwzUPN);
                    }

                    return result;
                }
                finally
                {
                    // Unlocked before the medium is released, so the pointer is never used after
                    // its block is freed.
                    NativeMethods.GlobalUnlock(medium.unionmember);
                }
            }
            finally
            {
                // Frees the HGLOBAL; the strings were copied to managed ones before, so the
                // returned ADsObject values stay valid.
                NativeMethods.ReleaseStgMedium(ref medium);
            }
        }
    }
}
