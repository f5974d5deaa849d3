/*
 * Mirrors a native PROPVARIANT in managed memory: an 8-byte header holding the variant type and
 * three reserved words, followed by an explicit-layout union whose members all start at offset 0,
 * so each accessor reads the same bytes as a different type. Values enter through
 * CopyFromIndirect, which sets the type (given or inferred by Common.GetVarEnumFromObject) and
 * writes the matching union member. They leave through ToObject as a managed object, or through
 * ToVariant, which retypes them into a Variant. Clear sets the type back to VT_EMPTY, first
 * passing array, BSTR, interface, variant and record payloads to oleaut32's VariantClear. Clear
 * and ToObject pin the struct and pass its address to native code, so the layout must match the
 * native one byte for byte.
 */
using System;
using System.Runtime.InteropServices;
using GarteRen.WF.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace GarteRen.WF.Controls.Runtime.InteropServices
{
    /// <summary>
    /// Explicit layout with the single typeUnion field at offset 0 makes the address of this struct
    /// the address of the vt word, which is what VariantClear and Marshal.GetObjectForNativeVariant
    /// expect.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    struct PropVariant: IPropVariant
    {
        #region TypeUnion
        /// <summary>
        /// Sequential layout: vt and three reserved ushorts take 8 bytes, and the union follows.
        /// Reordering or removing a field shifts the payload and breaks native interop.
        /// </summary>
        struct TypeUnion
        {
            internal ushort vt;
            internal ushort wReserved1;
            internal ushort wReserved2;
            internal ushort wReserved3;
            /// <summary>
            /// The payload; which member is meaningful is decided only by vt.
            /// </summary>
            internal UnionTypes unionTypes;
        }

        /// <summary>
        /// Every field sits at offset 0, so writing one member overwrites the others. The union's
        /// size is that of its largest member: 8 bytes for long/double, or Blob, which is 16 bytes
        /// on 64-bit because the pointer is aligned after the count.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct UnionTypes
        {
            [FieldOffset(0)]
            internal sbyte cVal;
            [FieldOffset(0)]
            internal byte bVal;
            [FieldOffset(0)]
            internal short iVal;
            [FieldOffset(0)]
            internal ushort uiVal;
            [FieldOffset(0)]
            internal int lVal;
            [FieldOffset(0)]
            internal uint ulVal;
            [FieldOffset(0)]
            internal IntPtr intVal;
            [FieldOffset(0)]
            internal UIntPtr uintVal;
            [FieldOffset(0)]
            internal long hVal;
            [FieldOffset(0)]
            internal ulong uhVal;
            [FieldOffset(0)]
            internal float fltVal;
            [FieldOffset(0)]
            internal double dblVal;
            /// <summary>
            /// Holds VARIANT_BOOL, where true is -1 and false is 0; see the boolVal property.
            /// </summary>
            [FieldOffset(0)]
            internal short boolVal;
            [FieldOffset(0)]
            internal int scode;
            [FieldOffset(0)]
            internal long cyVal;
            [FieldOffset(0)]
            internal double date;
            [FieldOffset(0)]
            internal IntPtr filetime;
            [FieldOffset(0)]
            internal IntPtr pclipdata;
            [FieldOffset(0)]
            internal IntPtr bstrVal;
            [FieldOffset(0)]
            internal Blob blob;
            [FieldOffset(0)]
            internal IntPtr pszVal;
            [FieldOffset(0)]
            internal IntPtr pwszVal;
            [FieldOffset(0)]
            internal IntPtr punkVal;
            [FieldOffset(0)]
            internal IntPtr pdispVal;
            [FieldOffset(0)]
            internal IntPtr parray;
            [FieldOffset(0)]
            internal IntPtr byref;
        }

        // BLOB: the length comes first and the pointer after it, so neither overwrites the other
        struct Blob
        {
            /// <summary>
            /// Shares offset 0 with lVal, so code that sets lVal also sets this byte count.
            /// CopyFromIndirect and ToVariant rely on this for VT_BLOB.
            /// </summary>
            internal uint cbSize;
            internal IntPtr pBlobData;
        }
        #endregion TypeUnion

        /// <summary>
        /// With PreserveSig = false a failing HRESULT is raised as an exception rather than
        /// returned.
        /// </summary>
        [DllImport("oleaut32.dll", PreserveSig = false)]
        public static extern void VariantClear(HandleRef pObject);

        [FieldOffset(0)]
        private TypeUnion typeUnion;

        /// <summary>
        /// After any branch the header reads VT_EMPTY, either set directly or by VariantClear.
        /// </summary>
        internal unsafe void Clear()
        {
            VarEnum vt = this.VariantType;

            // check if it is an array or byref, or one of the other types that need special handling
            // note, the array case is the most generic
            // we have to special case ByRef, BStr, Unknown, Dispatch, Variant, and Record because VariantClear will actually
            // access the referenced data and follow the pointer, rather than simply freeing the memory directly
            // as we don't know exactly how they were allocated (Alloc, AllocHGlobal, AllocCoTaskMem, etc...).
            // For those cases, we simply set the VarEnum to VT_EMPTY to avoid a possible memory leak and dereferencing of a random memory location.
            if ((vt & VarEnum.VT_BYREF) != 0)
            {
                // A ByRef payload is a pointer whose allocator is not known here, so only the type
                // is reset and the pointed-to memory is left alone.
                this.VariantType = VarEnum.VT_EMPTY;
            }
            else if (((vt & VarEnum.VT_ARRAY) != 0)
                   || vt == VarEnum.VT_BSTR
                   || vt == VarEnum.VT_UNKNOWN
                   || vt == VarEnum.VT_DISPATCH
                   || vt == VarEnum.VT_VARIANT
                   || vt == VarEnum.VT_RECORD
                   )
            {
                // Pinning keeps the struct from moving while native code reads and writes it
                // through the raw pointer.
                fixed (void* pv = &this)
                {
                    HandleRef hr = new HandleRef(null, (IntPtr)pv);
                    // VariantClear releases the payload according to vt and sets the type to
                    // VT_EMPTY.
                    VariantClear(hr);
                }
            }
            else
            {
                // Scalars need no release. String types such as VT_LPWSTR also land here, so their
                // buffers are only dropped by type, not freed.
                this.VariantType = VarEnum.VT_EMPTY; // so that we don't free this thing twice
            }
        }

        internal void SetAsNULL()
        {
            // Changes only the type word; the payload bytes are left as they were.
            VariantType = System.Runtime.InteropServices.VarEnum.VT_NULL;
        }

        internal void ToVariant(ref Variant variant)
        {
            // The BYREF flag is removed here so the switch matches on the base type. Each case
            // adds the flag back to the target when needed.
            VarEnum vt = VariantType & ~VarEnum.VT_BYREF;

            if (IsByRef)
            {
                // Copied before the switch, so the byref cases below only have to set the type and
                // flag.
                variant.ByRef = this.ByRef;
            }

            switch (vt)
            {
                case VarEnum.VT_I8:
                    variant.VariantType = VarEnum.VT_I8;

                    if (IsByRef)
                    {
                        variant.VariantType |= VarEnum.VT_BYREF;
                    }
                    else
                    {
                        variant.llVal = hVal;
                    }
                    break;

                case VarEnum.VT_UI8:
                    variant.VariantType = VarEnum.VT_UI8;

                    if (IsByRef)
                    {
                        variant.VariantType |= VarEnum.VT_BYREF;
                    }
                    else
                    {
                        variant.ullVal = uhVal;
                    }
                    break;

                case VarEnum.VT_FILETIME:
                    // FILETIME is converted to an automation date: the filetime accessor turns the
                    // stored 100-nanosecond ticks into a DateTime, which is then assigned to
                    // variant.date.
                    variant.VariantType = VarEnum.VT_DATE;

                    if (IsByRef)
                    {
                        variant.VariantType |= VarEnum.VT_BYREF;
                    }
                    else
                    {
                        variant.date = this.filetime;
                    }
                    break;

                case VarEnum.VT_LPWSTR:
                    // Both string types become a BSTR in the target. The string is first decoded
                    // from the native buffer (Unicode here, ANSI below) and then assigned.
                    variant.VariantType = VarEnum.VT_BSTR;
                    if (IsByRef)
                    {
                        variant.VariantType |= VarEnum.VT_BYREF;
                    }
                    else
                    {
                        variant.bstrVal = this.pwszVal;
                    }
                    break;

                case VarEnum.VT_LPSTR:
                    variant.VariantType = VarEnum.VT_BSTR;
                    if (IsByRef)
                    {
                        variant.VariantType |= VarEnum.VT_BYREF;
                    }
                    else
                    {
                        variant.bstrVal = this.pszVal;
                    }
                    break;

                case VarEnum.VT_BLOB:
                    // A blob becomes VT_ARRAY. Its data pointer and the byte count in lVal, which
                    // overlaps Blob.cbSize, are handed to BitConverterEx to build the array
                    // pointer.
                    variant.VariantType = VarEnum.VT_ARRAY;
                    if (IsByRef)
                    {
                        variant.VariantType |= VarEnum.VT_BYREF;
                    }
                    else
                    {
                        variant.parray = BitConverterEx.ToIntPtr(BitConverterEx.ToBytes(this.blob, this.lVal));
                    }
                    break; 

                case VarEnum.VT_CF:
                    // Clipboard data has its own conversion path that works on both structs
                    // directly.
                    Common.ConvertCFPicToOleStdPic(ref this, ref variant);
                    break;

                default:
                    // Every other type is copied by Common.CopyData with the flag-free type.
                    Common.CopyData(this, ref variant, vt);
                    break;
            }
        }

        public void CopyFromIndirect(object value)
        {
            // Infers the variant type from the runtime type of value; the overload below does the
            // writing.
            System.Runtime.InteropServices.VarEnum varEnum = Common.GetVarEnumFromObject(value);
            CopyFromIndirect(value, varEnum);
        }

        public void CopyFromIndirect(object value, System.Runtime.InteropServices.VarEnum varEnum)
        {
            // The type is written before anything else. Even on the null path below the header
            // keeps the requested type.
            this.VariantType = varEnum;
            VarEnum vt = this.VariantType & ~VarEnum.VT_BYREF;

            if (value == null)
            {
                // A null value zeroes the pointer only for interface and BSTR types. Every other
                // type keeps its old payload under the new type.
                switch (vt)
                {
                    case VarEnum.VT_UNKNOWN:
                    case VarEnum.VT_DISPATCH:
                    case VarEnum.VT_BSTR:
                        this.ByRef = IntPtr.Zero;
                        break;
                    default:
                        break;
                }
                return;
            }

            switch (vt)
            {
                case VarEnum.VT_I8:

                    // In the ByRef case the value is passed through BitConverterEx to get a
                    // pointer, which is written to the shared offset-0 slot instead of the inline
                    // value.
                    if (IsByRef)
                        this.ByRef = BitConverterEx.ToIntPtr(System.Convert.ToInt64(value));
                    else
                        this.hVal = System.Convert.ToInt64(value);
                    break;

                case VarEnum.VT_UI8:

                    if (IsByRef)
                        this.ByRef = BitConverterEx.ToIntPtr(System.Convert.ToUInt64(value));
                    else
                        this.uhVal = System.Convert.ToUInt64(value);
                    break;
                case VarEnum.VT_FILETIME:

                    // Stores the value as FILETIME ticks (DateTime.ToFileTime, so local time is
                    // converted to UTC). In the ByRef case the next write to the same 8 bytes
                    // replaces it.
                    this.hVal = System.Convert.ToDateTime(value).ToFileTime();

                    if (IsByRef)
                        this.ByRef = BitConverterEx.ToIntPtr(System.Convert.ToDateTime(value).ToFileTime());
                    else
                        this.filetime = System.Convert.ToDateTime(value);

                    break;

                case VarEnum.VT_LPSTR:

                    // The ByRef string goes into an HGlobal buffer, while the inline pszVal setter
                    // allocates with CoTaskMem.
                    if (IsByRef)
                        this.ByRef = Marshal.StringToHGlobalAnsi(value.ToString());
                    else
                        this.pszVal = value.ToString();
                    break;

                case VarEnum.VT_LPWSTR:
                    // The inline case goes through the bstrVal setter, so the stored pointer comes
                    // from Marshal.StringToBSTR.
                    if (IsByRef)
                        this.ByRef = Marshal.StringToHGlobalUni(value.ToString());
                    else
                        this.bstrVal = value.ToString();
                    break;

                case VarEnum.VT_BLOB:
                    // lVal overlaps Blob.cbSize, so this records the byte count. For example, a
                    // 3-byte array stores 3, followed by the pointer to its copy.
                    this.lVal = ((byte[])value).Length;
                    if (IsByRef)
                        this.ByRef = BitConverterEx.ToIntPtr((byte[])value);
                    else
                        this.blob = BitConverterEx.ToIntPtr((byte[])value);
                    break;

                default:
                    // Other types are written by Common.CopyFromIndirect using the flag-free type.
                    Common.CopyFromIndirect(ref this, value, vt);
                    break;
            }

        }

        /// <summary>
        /// Maps the variant type to a boxed managed value. The switch uses the full type including
        /// BYREF, so every byref value falls through to the native converter in the default case.
        /// </summary>
        public object ToObject()
        {
            if (this.IsEmpty)
                return null;

            VarEnum vt = this.VariantType;

            switch (vt)
            {
                case VarEnum.VT_NULL:
                    // VT_NULL becomes DBNull.Value, while VT_EMPTY returns null above.
                    return DBNull.Value;

                case VarEnum.VT_I1:
                    return this.cVal;

                case VarEnum.VT_I2:
                    return this.iVal;

                case VarEnum.VT_I4:
                    return this.lVal;

                case VarEnum.VT_I8:
                    return this.hVal;

                case VarEnum.VT_UI1:
                    return this.bVal;

                case VarEnum.VT_UI2:
                    return this.uiVal;

                case VarEnum.VT_UI4:
                    return this.ulVal;

                case VarEnum.VT_UI8:
                    return this.uhVal;

                case VarEnum.VT_INT:
                    return this.intVal;

                case VarEnum.VT_UINT:
                    return this.uintVal;

                case VarEnum.VT_BOOL:
                    // Returns the bool from the boolVal accessor, where only -1 counts as true.
                    return this.boolVal;

                case VarEnum.VT_ERROR:
                    return this.scode;

                case VarEnum.VT_R4:
                    return this.fltVal;

                case VarEnum.VT_R8:
                    return this.dblVal;

                case VarEnum.VT_CY:
                    // The cyVal accessor converts the scaled currency integer to a decimal.
                    return this.cyVal;
                    
                case VarEnum.VT_DATE:
                    // The date accessor converts the OLE automation double to a DateTime.
                    return this.date;
                    
                case VarEnum.VT_BSTR:
                    return this.bstrVal;

                case VarEnum.VT_UNKNOWN:
                    return this.punkVal;
                    
                case VarEnum.VT_DISPATCH:
                    return this.pdispVal;

                default:
                    unsafe
                    {
                        try
                        {
                            // Pinning lets Marshal.GetObjectForNativeVariant read the struct as a
                            // native variant in place.
                            fixed (void* pv = &this)
                            {
                                return Marshal.GetObjectForNativeVariant((IntPtr)pv);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any conversion failure is wrapped with the type code in the message,
                            // and the original exception is kept as the inner exception.
                            throw new NotImplementedException("Variant.ToObject cannot handle" + this.VariantType, ex);
                        }
                    }
            }
        }

        public bool IsEmpty
        {
            // Compares only the type word; the payload is not inspected.
            get { return typeUnion.vt == (ushort)VarEnum.VT_EMPTY; }
        }


        // Accessors for the union that depend on the VarEnum
        public VarEnum VariantType
        {
            // Raw cast in both directions. Flag bits such as VT_BYREF and VT_ARRAY are kept, so
            // callers mask them off when they want the base type.
            get { return (VarEnum)typeUnion.vt; }
            set { typeUnion.vt = (ushort)value; }
        }

        public bool IsByRef
        {
            get { return ((this.typeUnion.vt & (ushort)VarEnum.VT_BYREF) != 0); }
        }

        public IntPtr ByRef
        {
            // Shares offset 0 with every other member, so setting ByRef replaces any inline value.
            get { return this.typeUnion.unionTypes.byref; }
            set { this.typeUnion.unionTypes.byref = value; }
        }


        // Constant Accessors
        public sbyte cVal
        {
            get { return typeUnion.unionTypes.cVal; }
            set { typeUnion.unionTypes.cVal = value; }
        }

        public short iVal
        {
            get { return typeUnion.unionTypes.iVal; }
            set { typeUnion.unionTypes.iVal = value; }
        }

        public int lVal
        {
            get { return typeUnion.unionTypes.lVal; }
            set { typeUnion.unionTypes.lVal = value; }
        }

        public byte bVal
        {
            get { return typeUnion.unionTypes.bVal; }
            set { typeUnion.unionTypes.bVal = value; }
        }

        public ushort uiVal
        {
            get { return typeUnion.unionTypes.uiVal; }
            set { typeUnion.unionTypes.uiVal = value; }
        }

        public uint ulVal
        {
            get { return typeUnion.unionTypes.ulVal; }
            set { typeUnion.unionTypes.ulVal = value; }
        }

        public IntPtr intVal
        {
            get { return typeUnion.unionTypes.intVal; }
            set { typeUnion.unionTypes.intVal = value; }
        }

        public UIntPtr uintVal
        {
            get { return typeUnion.unionTypes.uintVal; }
            set { typeUnion.unionTypes.uintVal = value; }
        }

        public bool boolVal
        {
            get
            {
                // Only VARIANT_TRUE (-1) reads as true; any other nonzero value, such as 1, reads
                // as false.
                if (typeUnion.unionTypes.boolVal == -1)
                {
                    return true;
                }
                return false;
            }
            set
            {
                // Writes -1 for true, the value native code expects.
                typeUnion.unionTypes.boolVal = value ? (short)-1 : (short)0;
            }
        }

        public int scode
        {
            get { return typeUnion.unionTypes.scode; }
            set { typeUnion.unionTypes.scode = value; }
        }

        public float fltVal
        {
            get { return typeUnion.unionTypes.fltVal; }
            set { typeUnion.unionTypes.fltVal = value; }
        }

        public double dblVal
        {
            get { return typeUnion.unionTypes.dblVal; }
            set { typeUnion.unionTypes.dblVal = value; }
        }

        /// <summary>
        /// OLE currency is a 64-bit integer scaled by 10,000; for example, a stored 12345 reads as
        /// 1.2345m.
        /// </summary>
        public decimal cyVal
        {
            get
            {
                // decimal.FromOACurrency undoes the 10,000 scale.
                return decimal.FromOACurrency(typeUnion.unionTypes.cyVal);
            }
            set
            {
                // decimal.ToOACurrency throws OverflowException when the value does not fit the
                // currency range.
                typeUnion.unionTypes.cyVal = decimal.ToOACurrency(value);
            }
        }

        public DateTime date
        {
            get
            {
                // The double counts days, and its fraction is the time of day; for example, .5 is
                // noon.
                return DateTime.FromOADate(typeUnion.unionTypes.date);
            }
            set
            {
                typeUnion.unionTypes.date = value.ToOADate();
            }
        }

        /// <summary>
        /// Each non-null set allocates a new BSTR with Marshal.StringToBSTR; null stores a zero
        /// pointer.
        /// </summary>
        public string bstrVal
        {
            get
            {
                return Marshal.PtrToStringBSTR(typeUnion.unionTypes.bstrVal);
            }
            set
            {
                if (value == null)
                {
                    typeUnion.unionTypes.bstrVal = IntPtr.Zero;
                    return;
                }
                typeUnion.unionTypes.bstrVal = Marshal.StringToBSTR(value);
            }
        }

        public object punkVal
        {
            get
            {
                // A zero pointer maps to null, so Marshal.GetObjectForIUnknown is never called
                // with zero.
                if (typeUnion.unionTypes.punkVal == IntPtr.Zero)
                    return null;

                return Marshal.GetObjectForIUnknown(typeUnion.unionTypes.punkVal);
            }
            set
            {
                if (value == null)
                {
                    typeUnion.unionTypes.punkVal = IntPtr.Zero;
                    return;
                }
                // Stores the IUnknown pointer returned by Marshal.GetIUnknownForObject.
                typeUnion.unionTypes.punkVal = Marshal.GetIUnknownForObject(value);
            }
        }

        public object pdispVal
        {
            get
            {
                if (typeUnion.unionTypes.pdispVal == IntPtr.Zero)
                    return null;

                // The IDispatch pointer is wrapped through the IUnknown path, which works because
                // IDispatch derives from IUnknown.
                return Marshal.GetObjectForIUnknown(typeUnion.unionTypes.pdispVal);
            }
            set
            {
                if (value == null)
                {
                    typeUnion.unionTypes.pdispVal = IntPtr.Zero;
                    return;
                }
                // Marshal.GetIDispatchForObject requires the object to expose IDispatch.
                typeUnion.unionTypes.pdispVal = Marshal.GetIDispatchForObject(value);
            }
        }

        public IntPtr parray
        {
            get { return typeUnion.unionTypes.parray; }
            // punkVal is also a pointer-sized field at offset 0, so the getter above reads back
            // exactly what is written here.
            set { typeUnion.unionTypes.punkVal = value; }
        }


        // Special Cases
        public long hVal
        {
            // The same 8 bytes also hold FILETIME ticks; see filetime.
            get { return typeUnion.unionTypes.hVal; }
            set { typeUnion.unionTypes.hVal = value; }
        }

        public ulong uhVal
        {
            get { return typeUnion.unionTypes.uhVal; }
            set { typeUnion.unionTypes.uhVal = value; }
        }

        /// <summary>
        /// Reads and writes the 64-bit hVal slot as FILETIME ticks, not the pointer-sized filetime
        /// field, so all 8 bytes are used on 32-bit too.
        /// </summary>
        internal DateTime filetime
        {
            get
            {
                // FromFileTime returns local time; for example, a stored 0 reads as the FILETIME
                // epoch converted to local time.
                return DateTime.FromFileTime(typeUnion.unionTypes.hVal);
            }
            set
            {
                // ToFileTime throws ArgumentOutOfRangeException for dates before the FILETIME
                // epoch.
                typeUnion.unionTypes.hVal = value.ToFileTime();
            }
        }

        public string pszVal
        {
            get
            {
                return Marshal.PtrToStringAnsi(typeUnion.unionTypes.pszVal);
            }
            set
            {
                if (value == null)
                {
                    typeUnion.unionTypes.pszVal = IntPtr.Zero;
                    return;
                }
                // Each non-null set allocates ANSI text with CoTaskMem; null stores a zero
                // pointer.
                typeUnion.unionTypes.pszVal = Marshal.StringToCoTaskMemAnsi(value);
            }
        }

        public string pwszVal
        {
            get
            {
                return Marshal.PtrToStringUni(typeUnion.unionTypes.pwszVal);
            }
            set
            {
                if (value == null)
                {
                    typeUnion.unionTypes.pwszVal = IntPtr.Zero;
                    return;
                }
                // Same as pszVal, but the text is stored as UTF-16.
                typeUnion.unionTypes.pwszVal = Marshal.StringToCoTaskMemUni(value);
            }
        }

        /// <summary>
        /// Accesses only the data pointer. The byte count is read and written through lVal, which
        /// overlaps Blob.cbSize.
        /// </summary>
        public IntPtr blob
        {
            get { return typeUnion.unionTypes.blob.pBlobData; }
            set { typeUnion.unionTypes.blob.pBlobData = value; }

        }

        internal IntPtr pclipdata
        {
            get { return typeUnion.unionTypes.pclipdata; }
            set { typeUnion.unionTypes.pclipdata = value; }
        }
    }
}
