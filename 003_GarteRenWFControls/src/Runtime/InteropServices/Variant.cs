/*
 * Lays out an OLE Automation VARIANT in managed memory so it can be handed to native code, turned
 * into a .NET object, filled from a .NET value, copied into a PropVariant, or cleared. The type
 * tag and the payload share one explicit-layout overlay: VariantType reads and writes the 16-bit
 * tag, and every typed property reinterprets the same payload bytes that follow the tag and the
 * reserved words. CopyFromIndirect sets the tag first and then stores the value, ToObject switches
 * on the tag to pick the matching property, and Clear reads the tag to decide whether oleaut32
 * must release what the payload points to.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using GarteRen.WF.Runtime.InteropServices;
using System.Security.Permissions;

namespace GarteRen.WF.Controls.Runtime.InteropServices
{
	/// <summary>
	/// Both fields sit at offset 0, so typeUnion gives the tag-plus-payload view while _decimal
	/// spans the same leading bytes as one 16-byte value.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal struct Variant : IPropVariant
	{
		[FieldOffset(0)]
		private TypeUnion typeUnion;

		/// <summary>
		/// Because _decimal starts at the first byte, a write through decVal also rewrites the two
		/// bytes that VariantType reads as the tag.
		/// </summary>
		[FieldOffset(0)]
		private decimal _decimal;

		/// <summary>
		/// Release the object and set VarEnum value to VT_EMPTY
		/// </summary>
		/// <param name="pObject">A pointer to a Variant</param>
		[DllImport("oleaut32.dll", EntryPoint = "VariantClear", PreserveSig = false)]
		public static extern void VariantClear(
			HandleRef pObject);

		/// <summary>
		/// Chooses by the tag read before anything changes. By-reference values are only retagged,
		/// and the memory they point to is left alone. Arrays, BSTRs, interface pointers, nested
		/// variants and records go through VariantClear. Plain value types are simply retagged as
		/// VT_EMPTY.
		/// </summary>
		internal unsafe void Clear()
		{
			VarEnum vt = this.VariantType;

			if ((vt & VarEnum.VT_BYREF) != 0)
			{
				// This works for LPWStr and other BYREF fields.
				VariantType = VarEnum.VT_EMPTY;
			}
			else if (((vt & VarEnum.VT_ARRAY) != 0) ||
				vt == VarEnum.VT_BSTR ||
				vt == VarEnum.VT_UNKNOWN ||
				vt == VarEnum.VT_DISPATCH ||
				vt == VarEnum.VT_VARIANT ||
				vt == VarEnum.VT_RECORD)
			{
				// fixed pins this struct so its address can be passed to VariantClear as a VARIANT
				// pointer; the HandleRef carries no managed wrapper.
				fixed (void* o = &this)
				{
					VariantClear(new HandleRef(null, (IntPtr)o));
				}
				// VariantClear sets vt to Empty.
			}
			else
			{
				VariantType = VarEnum.VT_EMPTY;
			}

			typeUnion.unionTypes.byref = (IntPtr)0;
		}

		/// <summary>
		/// VT_NULL is the database-style null that ToObject maps to DBNull.Value, unlike VT_EMPTY,
		/// which ToObject maps to null; the payload is left as it was.
		/// </summary>
		internal void SetAsNULL()
		{
			this.VariantType = VarEnum.VT_NULL;
		}

		/// <summary>
		/// The switch runs on the tag with VT_BYREF masked off. For a by-reference variant the
		/// stored pointer becomes propVariant's own ByRef pointer, and only the tag is set, with
		/// VT_BYREF added back. For example, 0x4014 (VT_I8 | VT_BYREF) switches as VT_I8 and leaves
		/// propVariant tagged 0x4014. Tags without a case here are delegated to
		/// Common.CopyData.
		/// </summary>
		internal void ToPropVariant(ref PropVariant propVariant)
		{
			VarEnum vt = (VariantType & (~VarEnum.VT_BYREF));
			if (IsByRef)
				propVariant.ByRef = ByRef;

			switch (vt)
			{
				case VarEnum.VT_I8:
					propVariant.VariantType = VarEnum.VT_I8;
					if (IsByRef)
					{
						propVariant.VariantType |= VarEnum.VT_BYREF;
					}
					else
					{
						propVariant.hVal = llVal;
					}
					break;
				case VarEnum.VT_UI8:
					propVariant.VariantType = VarEnum.VT_UI8;
					if (IsByRef)
					{
						propVariant.VariantType |= VarEnum.VT_BYREF;
					}
					else
					{
						propVariant.uhVal = ullVal;
					}
					break;
				// VT_DATE leaves as VT_FILETIME, and the OLE date is handed over as a DateTime
				// through the date property.
				case VarEnum.VT_DATE:
					propVariant.VariantType = VarEnum.VT_FILETIME;
					if (IsByRef)
					{
						propVariant.VariantType |= VarEnum.VT_BYREF;
					}
					else
					{
						propVariant.filetime = date;
					}
					break;
				// FILETIME keeps its raw 64 bits, copied from llVal into hVal with no conversion.
				case VarEnum.VT_FILETIME:
					propVariant.VariantType = VarEnum.VT_FILETIME;
					if (IsByRef)
					{
						propVariant.VariantType |= VarEnum.VT_BYREF;
					}
					else
					{
						propVariant.hVal = llVal;
					}
					break;
				// VT_DECIMAL is retagged as VT_CY, and the decimal is handed to propVariant.cyVal.
				case VarEnum.VT_DECIMAL:
					propVariant.VariantType = VarEnum.VT_CY;
					if (IsByRef)
					{
						propVariant.VariantType |= VarEnum.VT_BYREF;
					}
					else
					{
						propVariant.cyVal = this.decVal;
					}
					break;
				default:
					Common.CopyData<PropVariant>(this, ref propVariant, vt);
					break;
			}
		}

		/// <summary>
		/// The tag comes from the value's runtime type via Common.GetVarEnumFromObject; the
		/// two-argument overload then stores the value.
		/// </summary>
		public void CopyFromIndirect(object value)
		{
			VarEnum vt = Common.GetVarEnumFromObject(value);
			CopyFromIndirect(value, vt);
		}

		/// <summary>
		/// The tag is set before the value is stored (and again after a decimal, which overwrites
		/// it), and the switch runs with VT_BYREF masked off.
		/// </summary>
		public void CopyFromIndirect(object value, VarEnum varEnum)
		{
			this.VariantType = varEnum;

			VarEnum vt = this.VariantType & (~VarEnum.VT_BYREF);

			// A null value stores nothing. For BSTR, IDispatch and IUnknown it zeroes the pointer,
			// so bstrVal, punkVal and pdispVal then read back as null.
			if (value == null)
			{
				switch (vt)
				{
					case VarEnum.VT_BSTR:
					case VarEnum.VT_DISPATCH:
					case VarEnum.VT_UNKNOWN:
						ByRef = (IntPtr)0;
						break;
				}
				return;
			}

			switch (vt)
			{
				// Convert.ToInt64 accepts any IConvertible, so both an int 5 and a string "5"
				// store 5. Input that cannot be converted throws before anything is written to the
				// payload.
				case VarEnum.VT_I8:
					if (IsByRef)
					{
						// In by-reference form the number itself is packed into the pointer slot
						// by BitConverterEx.ToIntPtr; no memory is allocated.
						ByRef = BitConverterEx.ToIntPtr(Convert.ToInt64(value));
					}
					else
					{
						llVal = Convert.ToInt64(value);
					}
					break;
				case VarEnum.VT_UI8:
					if (IsByRef)
					{
						ByRef = BitConverterEx.ToIntPtr(Convert.ToUInt64(value));
					}
					else
					{
						ullVal = Convert.ToUInt64(value);
					}
					break;
				case VarEnum.VT_DECIMAL:
					if (IsByRef)
					{
						// A by-reference decimal is first converted to OLE currency, so 1.5m packs
						// as 15000.
						ByRef = BitConverterEx.ToIntPtr(decimal.ToOACurrency(Convert.ToDecimal(value)));
					}
					else
					{
						decVal = Convert.ToDecimal(value);
						this.VariantType = varEnum;
					}
					break;
				default:
					Common.CopyFromIndirect<Variant>(ref this, value, vt);
					break;
			}
		}

		/// <summary>
		/// Returns null for VT_EMPTY and DBNull.Value for VT_NULL, and each scalar tag returns its
		/// typed property boxed. Any other tag, including by-reference and array forms, goes to
		/// Marshal.GetObjectForNativeVariant on the pinned struct. A failure there is rethrown as
		/// NotImplementedException that names the tag and keeps the original exception as its inner
		/// exception.
		/// </summary>
		public unsafe object ToObject()
		{
			if (IsEmpty)
				return null;

			VarEnum vt = VariantType;
			switch (vt)
			{
				case VarEnum.VT_NULL:
					return DBNull.Value;
				case VarEnum.VT_I1:
					return cVal;
				case VarEnum.VT_I2:
					return iVal;
				case VarEnum.VT_I4:
					return lVal;
				case VarEnum.VT_I8:
					return llVal;
				case VarEnum.VT_UI1:
					return bVal;
				case VarEnum.VT_UI2:
					return uiVal;
				case VarEnum.VT_UI4:
					return ulVal;
				case VarEnum.VT_UI8:
					return ullVal;
				case VarEnum.VT_INT:
					return intVal;
				case VarEnum.VT_UINT:
					return uintVal;
				// Only -1 reads as true; see boolVal.
				case VarEnum.VT_BOOL:
					return boolVal;
				case VarEnum.VT_ERROR:
					return scode;
				case VarEnum.VT_R4:
					return fltVal;
				case VarEnum.VT_R8:
					return dblVal;
				case VarEnum.VT_DECIMAL:
					return decVal;
				case VarEnum.VT_CY:
					return cyVal;
				case VarEnum.VT_DATE:
					return date;
				case VarEnum.VT_BSTR:
					return bstrVal;
				case VarEnum.VT_UNKNOWN:
					return punkVal;
				case VarEnum.VT_DISPATCH:
					return pdispVal;
				default:
					try
					{
						fixed (void* o = &this)
						{
							return Marshal.GetObjectForNativeVariant((IntPtr)o);
						}
					}
					catch (Exception exception)
					{
						throw new NotImplementedException("Variant.ToObject cannot handle" + VariantType, exception);
					}
			}
		}

		/// <summary>
		/// The tag is stored as a raw 16-bit value, so combined flags such as VT_ARRAY and VT_BYREF
		/// survive the cast in both directions.
		/// </summary>
		public VarEnum VariantType
		{
			get
			{
				return (VarEnum)typeUnion.vt;
			}
			set
			{
				typeUnion.vt = (ushort)value;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return typeUnion.vt == (ushort)VarEnum.VT_EMPTY;
			}
		}

		/// <summary>
		/// Tests the VT_BYREF bit (0x4000) on the raw tag.
		/// </summary>
		public bool IsByRef
		{
			get
			{
				return (typeUnion.vt & (ushort)VarEnum.VT_BYREF) != 0;
			}
		}

		public IntPtr ByRef
		{
			get
			{
				return this.typeUnion.unionTypes.byref;
			}
			set
			{
				this.typeUnion.unionTypes.byref = value;
			}
		}

		public sbyte cVal
		{
			get
			{
				return this.typeUnion.unionTypes.cVal;
			}
			set
			{
				this.typeUnion.unionTypes.cVal = value;
			}
		}

		public short iVal
		{
			get
			{
				return this.typeUnion.unionTypes.iVal;
			}
			set
			{
				this.typeUnion.unionTypes.iVal = value;
			}
		}

		public int lVal
		{
			get
			{
				return this.typeUnion.unionTypes.lVal;
			}
			set
			{
				this.typeUnion.unionTypes.lVal = value;
			}
		}

		public byte bVal
		{
			get
			{
				return this.typeUnion.unionTypes.bVal;
			}
			set
			{
				this.typeUnion.unionTypes.bVal = value;
			}
		}

		public ushort uiVal
		{
			get
			{
				return this.typeUnion.unionTypes.uiVal;
			}
			set
			{
				this.typeUnion.unionTypes.uiVal = value;
			}
		}

		public uint ulVal
		{
			get
			{
				return this.typeUnion.unionTypes.ulVal;
			}
			set
			{
				this.typeUnion.unionTypes.ulVal = value;
			}
		}

		public IntPtr intVal
		{
			get
			{
				return this.typeUnion.unionTypes.intVal;
			}
			set
			{
				this.typeUnion.unionTypes.intVal = value;
			}
		}

		public UIntPtr uintVal
		{
			get
			{
				return this.typeUnion.unionTypes.uintVal;
			}
			set
			{
				this.typeUnion.unionTypes.uintVal = value;
			}
		}

		/// <summary>
		/// VARIANT_BOOL uses -1 for true and 0 for false. The getter treats only -1 as true, so a
		/// stored 1 reads as false.
		/// </summary>
		public bool boolVal
		{
			get
			{
				return (this.typeUnion.unionTypes.boolVal != -1) ? false : true;
			}
			set
			{
				this.typeUnion.unionTypes.boolVal = value ? (short)-1 : (short)0;
			}
		}

		public int scode
		{
			get
			{
				return this.typeUnion.unionTypes.scode;
			}
			set
			{
				this.typeUnion.unionTypes.scode = value;
			}
		}

		public float fltVal
		{
			get
			{
				return this.typeUnion.unionTypes.fltVal;
			}
			set
			{
				this.typeUnion.unionTypes.fltVal = value;
			}
		}

		public double dblVal
		{
			get
			{
				return this.typeUnion.unionTypes.dblVal;
			}
			set
			{
				this.typeUnion.unionTypes.dblVal = value;
			}
		}

		/// <summary>
		/// OLE currency is a 64-bit integer scaled by 10,000. Setting 12.5m stores 125000, and the
		/// getter divides back to 12.5.
		/// </summary>
		public decimal cyVal
		{
			get
			{
				return decimal.FromOACurrency(this.typeUnion.unionTypes.cyVal);
			}
			set
			{
				this.typeUnion.unionTypes.cyVal = decimal.ToOACurrency(value);
			}
		}

		/// <summary>
		/// An OLE Automation date is a double counting days from the OLE epoch, with the time of
		/// day as the fraction, so 0.5 is noon on the epoch day.
		/// </summary>
		public DateTime date
		{
			get
			{
				return DateTime.FromOADate(this.typeUnion.unionTypes.date);
			}
			set
			{
				this.typeUnion.unionTypes.date = value.ToOADate();
			}
		}

		/// <summary>
		/// The getter copies the BSTR into a new managed string. The setter allocates a new
		/// unmanaged BSTR with Marshal.StringToBSTR, and null stores a zero pointer.
		/// </summary>
		public string bstrVal
		{
			get
			{
				if (this.typeUnion.unionTypes.bstrVal != IntPtr.Zero)
				{
					return Marshal.PtrToStringBSTR(this.typeUnion.unionTypes.bstrVal);
				}

				return null;
			}
			set
			{
				if (value == null)
				{
					this.typeUnion.unionTypes.bstrVal = (IntPtr)0;

				}
				else
				{
					this.typeUnion.unionTypes.bstrVal = Marshal.StringToBSTR(value);
				}
			}
		}

		/// <summary>
		/// The setter stores the IUnknown pointer returned by Marshal.GetIUnknownForObject, which
		/// has its reference count incremented. The getter wraps the pointer in a runtime callable
		/// wrapper.
		/// </summary>
		public object punkVal
		{
			get
			{
				if (this.typeUnion.unionTypes.punkVal == IntPtr.Zero)
				{
					return null;
				}

				return Marshal.GetObjectForIUnknown(this.typeUnion.unionTypes.punkVal);
			}
			set
			{
				if (value == null)
				{
					this.typeUnion.unionTypes.punkVal = (IntPtr)0;

				}
				else
				{
					this.typeUnion.unionTypes.punkVal = Marshal.GetIUnknownForObject(value);
				}
			}
		}

		public object pdispVal
		{
			get
			{
				if (this.typeUnion.unionTypes.pdispVal == IntPtr.Zero)
				{
					return null;
				}

				return Marshal.GetObjectForIUnknown(this.typeUnion.unionTypes.pdispVal);
			}
			set
			{
				if (value == null)
				{
					this.typeUnion.unionTypes.pdispVal = (IntPtr)0;

				}
				else
				{
					this.typeUnion.unionTypes.pdispVal = Marshal.GetIDispatchForObject(value);
				}
			}
		}

		/// <summary>
		/// parray and punkVal share offset 0 of the union, so the setter writes the same bytes that
		/// the getter reads.
		/// </summary>
		public IntPtr parray
		{
			get
			{
				return this.typeUnion.unionTypes.parray;
			}
			set
			{
				this.typeUnion.unionTypes.punkVal = value;
			}
		}

		public long llVal
		{
			get
			{
				return this.typeUnion.unionTypes.llVal;
			}
			set
			{
				this.typeUnion.unionTypes.llVal = value;
			}
		}

		public ulong ullVal
		{
			get
			{
				return this.typeUnion.unionTypes.ullVal;
			}
			set
			{
				this.typeUnion.unionTypes.ullVal = value;
			}
		}

		/// <summary>
		/// Reads the full 16-byte overlay at offset 0, not the union payload; the tag, which sits
		/// in the decimal's reserved word, is read as zero.
		/// </summary>
		public decimal decVal
		{
			get
			{
				Variant value = this;
				value.typeUnion.vt = 0;
				return value._decimal;
			}
			set
			{
				this._decimal = value;
			}
		}

		/// <summary>
		/// In sequential layout the tag and three reserved words take 8 bytes, so unionTypes starts
		/// at offset 8.
		/// </summary>
		private struct TypeUnion
		{
			//The VARENUM for the variant
			internal ushort vt;
			//WORD reserved, must be zero
			internal ushort wReserved1;
			//WORD reserved, must be zero
			internal ushort wReserved2;
			//WORD reserved, must be zero
			internal ushort wReserved3;
			//The data inside the variant
			internal UnionTypes unionTypes;
		}

		// UnionTypes
		[StructLayout(LayoutKind.Explicit)]
		private struct UnionTypes
		{
			/// <summary>
			/// 8 bit int
			/// </summary>
			[FieldOffset(0)]
			internal sbyte cVal;
			/// <summary>
			/// 16 bit int
			/// </summary>
			[FieldOffset(0)]
			internal short iVal;
			/// <summary>
			/// 32 bit int
			/// </summary>
			[FieldOffset(0)]
			internal int lVal;
			/// <summary>
			/// 64 bit int
			/// </summary>
			[FieldOffset(0)]
			internal long llVal;
			/// <summary>
			/// unsigned 8 bit int
			/// </summary>
			[FieldOffset(0)]
			internal byte bVal;
			/// <summary>
			/// unsigned 16 bit int
			/// </summary>
			[FieldOffset(0)]
			internal ushort uiVal;
			/// <summary>
			/// unsigned 32 bit int
			/// </summary>
			[FieldOffset(0)]
			internal uint ulVal;
			/// <summary>
			/// unsigned 64 bit int
			/// </summary>
			[FieldOffset(0)]
			internal ulong ullVal;
			/// <summary>
			/// 32 bit signed int*
			/// </summary>
			[FieldOffset(0)]
			internal IntPtr intVal;
			/// <summary>
			/// 32 bit unsigned int*
			/// </summary>
			[FieldOffset(0)]
			internal UIntPtr uintVal;
			/// <summary>
			/// Boolean value over 16 bit
			/// </summary>
			[FieldOffset(0)]
			internal short boolVal;
			/// <summary>
			/// 32 bit scode value
			/// </summary>
			[FieldOffset(0)]
			internal int scode;
			/// <summary>
			/// 32 bit float
			/// </summary>
			[FieldOffset(0)]
			internal float fltVal;
			/// <summary>
			/// 64 bit dobule
			/// </summary>
			[FieldOffset(0)]
			internal double dblVal;
			/// <summary>
			/// Currency stored as 64 bit integer for OLE Automation
			/// </summary>
			[FieldOffset(0)]
			internal long cyVal;
			/// <summary>
			/// OLE Automation date stored as 64bit double
			/// </summary>
			[FieldOffset(0)]
			internal double date;
			/// <summary>
			/// OLE Automation string pointer
			/// </summary>
			[FieldOffset(0)]
			internal IntPtr bstrVal;
			/// <summary>
			/// IUnknown pointer
			/// </summary>
			[FieldOffset(0)]
			internal IntPtr punkVal;
			/// <summary>
			/// IDispatch pointer
			/// </summary>
			[FieldOffset(0)]
			internal IntPtr pdispVal;
			/// <summary>
			/// paramaeter is an array stored at this location
			/// </summary>
			[FieldOffset(0)]
			internal IntPtr parray;
			/// <summary>
			/// parameter is by reference to value specififed by type flags
			/// </summary>
			[FieldOffset(0)]
			internal IntPtr byref;
			/// <summary>
			/// C Style Record
			/// </summary>
			[FieldOffset(0)]
			internal Record record;
		}

		/// <summary>
		/// Two pointers, so this member sets the union to twice the pointer size.
		/// </summary>
		private struct Record
		{
			private IntPtr record;
			private IntPtr recordInfo;
		}
	}
}
