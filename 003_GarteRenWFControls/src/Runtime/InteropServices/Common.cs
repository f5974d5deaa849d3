/*
 * Converts values between .NET objects and the variant structures used in COM interop.
 * GetVarEnumFromObject picks a VarEnum for a managed value. CopyFromIndirect writes that value
 * into an IPropVariant, either in its typed field or as a ByRef pointer, and CopyData copies one
 * IPropVariant into another for a VarEnum the caller chooses. ConvertCFPicToOleStdPic turns
 * clipboard picture data held in a VT_CF PropVariant into an OLE picture, returned through a
 * VT_DISPATCH Variant. Two private helpers convert between FILETIME and DateTime through
 * SYSTEMTIME and OLE automation dates, and every method is static with no shared state.
 */
using System;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Resources;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Controls.Runtime.InteropServices
{
    internal static class Common
    {
        /// <summary>
        /// Turns a FILETIME into a local DateTime by chaining FileTimeToLocalFileTime,
        /// FileTimeToSystemTime and SystemTimeToVariantTime, then DateTime.FromOADate. An all-zero
        /// FILETIME returns false with date left at default. Because pft is passed by ref, a
        /// successful local conversion overwrites the caller's FILETIME with the local value.
        /// </summary>
        private static bool FileTimeToDateTime(ref System.Runtime.InteropServices.ComTypes.FILETIME pft, out DateTime date)
        {
            date = default(DateTime);
            if (pft.dwLowDateTime != 0 || pft.dwHighDateTime != 0)
            {
                System.Runtime.InteropServices.ComTypes.FILETIME lpLocalFileTime;
                // If the local conversion fails, pft stays as given and is converted unchanged.
                if (GarteRen.WF.Controls.Win32.NativeMethods.FileTimeToLocalFileTime(ref pft, out lpLocalFileTime))
                {
                    pft = lpLocalFileTime;
                }
                GarteRen.WF.Controls.Win32.NativeMethods.SYSTEMTIME systemtime;
                double num;
                // Both calls must succeed; the && stops at the first failure, which leaves date at
                // default and returns false.
                if (GarteRen.WF.Controls.Win32.NativeMethods.FileTimeToSystemTime(ref pft, out systemtime) && GarteRen.WF.Controls.Win32.NativeMethods.SystemTimeToVariantTime(ref systemtime, out num))
                {
                    date = DateTime.FromOADate(num);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Works in the reverse direction of FileTimeToDateTime: the DateTime becomes an OLE
        /// automation date, then a SYSTEMTIME, then a FILETIME read as local time, and
        /// LocalFileTimeToFileTime writes the UTC result into utc. Any failing step short-circuits
        /// the chain and returns false. Only the last call writes utc, so it keeps the caller's
        /// value when an earlier step fails.
        /// </summary>
        private static bool DateTimeToFileTime(DateTime dateTime, ref System.Runtime.InteropServices.ComTypes.FILETIME utc)
        {
            System.Runtime.InteropServices.ComTypes.FILETIME fileTime;
            GarteRen.WF.Controls.Win32.NativeMethods.SYSTEMTIME sysTime = default(GarteRen.WF.Controls.Win32.NativeMethods.SYSTEMTIME);
            if (GarteRen.WF.Controls.Win32.NativeMethods.VariantTimeToSystemTime(dateTime.ToOADate(), out sysTime) && GarteRen.WF.Controls.Win32.NativeMethods.SystemTimeToFileTime(ref sysTime, out fileTime) && GarteRen.WF.Controls.Win32.NativeMethods.LocalFileTimeToFileTime(ref fileTime, out utc))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Copies source into destination as the type vt names. For by-value data it copies the
        /// matching typed field. For by-reference data it copies only the ByRef pointer and adds
        /// VT_BYREF to the type.
        /// </summary>
        internal static void CopyData<T>(IPropVariant source, ref T destination, VarEnum vt) where T : IPropVariant
        {
            // The pointer is copied before the switch, so by-ref cases need only the VT_BYREF
            // flag; an unsupported vt still throws after this write has happened.
            if (source.IsByRef)
                destination.ByRef = source.ByRef;
            // vt, not source.VariantType, picks the field. VT_I8, VT_UI8, VT_DECIMAL and any other
            // type with no case here fall through to the InvalidCastException.
            switch (vt)
            {
                case VarEnum.VT_I1:
                    destination.VariantType = VarEnum.VT_I1;
                    if (!source.IsByRef)
                    {
                        destination.cVal = source.cVal;
                        return;
                    }
                    // Every case follows this pattern: set the base type, then either copy the
                    // typed field for by-value data or OR in VT_BYREF, giving for example VT_I1 |
                    // VT_BYREF when ByRef was copied above.
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_I2:
                    destination.VariantType = VarEnum.VT_I2;
                    if (!source.IsByRef)
                    {
                        destination.iVal = source.iVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_I4:
                    destination.VariantType = VarEnum.VT_I4;
                    if (!source.IsByRef)
                    {
                        destination.lVal = source.lVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_UI1:
                    destination.VariantType = VarEnum.VT_UI1;
                    if (!source.IsByRef)
                    {
                        destination.bVal = source.bVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_UI2:
                    destination.VariantType = VarEnum.VT_UI2;
                    if (!source.IsByRef)
                    {
                        destination.uiVal = source.uiVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_UI4:
                    destination.VariantType = VarEnum.VT_UI4;
                    if (!source.IsByRef)
                    {
                        destination.ulVal = source.ulVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_INT:
                    destination.VariantType = VarEnum.VT_INT;
                    if (!source.IsByRef)
                    {
                        destination.intVal = source.intVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_UINT:
                    destination.VariantType = VarEnum.VT_UINT;
                    if (!source.IsByRef)
                    {
                        destination.uintVal = source.uintVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_BOOL:
                    destination.VariantType = VarEnum.VT_BOOL;
                    if (!source.IsByRef)
                    {
                        destination.boolVal = source.boolVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_ERROR:
                    destination.VariantType = VarEnum.VT_ERROR;
                    if (!source.IsByRef)
                    {
                        destination.scode = source.scode;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_R4:
                    destination.VariantType = VarEnum.VT_R4;
                    if (!source.IsByRef)
                    {
                        destination.fltVal = source.fltVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_R8:
                    destination.VariantType = VarEnum.VT_R8;
                    if (!source.IsByRef)
                    {
                        destination.dblVal = source.dblVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_CY:
                    destination.VariantType = VarEnum.VT_CY;
                    if (!source.IsByRef)
                    {
                        destination.cyVal = source.cyVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_DATE:
                    destination.VariantType = VarEnum.VT_DATE;
                    if (!source.IsByRef)
                    {
                        destination.date = source.date;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_BSTR:
                    destination.VariantType = VarEnum.VT_BSTR;
                    if (!source.IsByRef)
                    {
                        destination.bstrVal = source.bstrVal;
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_UNKNOWN:
                    destination.VariantType = VarEnum.VT_UNKNOWN;
                    if (!source.IsByRef)
                    {
                        // The interface is wrapped in UnknownWrapper so it is marshaled as
                        // IUnknown; VT_DISPATCH below uses DispatchWrapper the same way.
                        destination.punkVal = new UnknownWrapper(source.punkVal);
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_DISPATCH:
                    destination.VariantType = VarEnum.VT_DISPATCH;
                    if (!source.IsByRef)
                    {
                        destination.pdispVal = new DispatchWrapper(source.pdispVal);
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
                case VarEnum.VT_ARRAY:
                    destination.VariantType = VarEnum.VT_ARRAY;
                    if (!source.IsByRef)
                    {
                        // source.lVal supplies the byte length of the array, the value
                        // CopyFromIndirect stores in lVal for VT_ARRAY; the bytes are read from
                        // source.parray and turned back into a pointer through BitConverterEx.
                        destination.parray = BitConverterEx.ToIntPtr(BitConverterEx.ToBytes(source.parray, source.lVal));
                        return;
                    }
                    destination.VariantType |= VarEnum.VT_BYREF;
                    return;
            }
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, EnvironmentEx.GetResourceString("InvalidCast_CannotCoerceByRefVariant"), new object[0]));
        }
        /// <summary>
        /// Builds an OLE picture from clipboard data in a VT_CF PropVariant and returns it as
        /// VT_DISPATCH in variantStdPicture. It returns true only when a picture was created; on
        /// every other path variantStdPicture is left untouched.
        /// </summary>
        internal static bool ConvertCFPicToOleStdPic(ref PropVariant propVariantClipboard, ref Variant variantStdPicture)
        {
            // Anything other than VT_CF returns false at once.
            if (propVariantClipboard.VariantType != VarEnum.VT_CF)
            {
                return false;
            }
            GarteRen.WF.Controls.Win32.NativeMethods.CLIPDATA clData = default(GarteRen.WF.Controls.Win32.NativeMethods.CLIPDATA);
            try
            {
                // pclipdata points to a CLIPDATA whose pClipData starts with a four-byte format
                // value. That value decides the branch: 3 takes the metafile path, 8 or 2 the
                // bitmap path, and any other value returns false.
                clData = (GarteRen.WF.Controls.Win32.NativeMethods.CLIPDATA)Marshal.PtrToStructure(propVariantClipboard.pclipdata, typeof(GarteRen.WF.Controls.Win32.NativeMethods.CLIPDATA));
                if (Marshal.ReadInt32(clData.pClipData) == 3)
                {
                    // pClipData holds cbSize less the four bytes of ulClipFmt: the format, the mapping
                    // mode, the extent (x, y) and a reserved word, then the metafile's bits.
                    uint offset = 12u;
                    // With cbSize 116, bitsLen is 116 - 4 - 12 = 100 bytes of metafile data
                    // starting at pClipData + 12, and hMem is sized 104 bytes, enough to hold
                    // them.
                    uint bitsLen = clData.cbSize - 4 - offset;
                    IntPtr hMem = Marshal.AllocHGlobal((int)(clData.cbSize - offset));
                    GarteRen.WF.Controls.Win32.NativeMethods.MoveMemory(hMem, clData.pClipData + (int)offset, bitsLen);
                    IntPtr hMetafile = GarteRen.WF.Controls.Win32.NativeMethods.SetMetaFileBitsEx(bitsLen, hMem);
                    // The buffer is freed once SetMetaFileBitsEx has built the metafile from it,
                    // whether or not that call succeeded.
                    Marshal.FreeHGlobal(hMem);
                    GarteRen.WF.Controls.Win32.NativeMethods.IDispatch pDispMetafilePic;
                    // The extents given to the picture descriptor are the two 16-bit values at
                    // offsets 6 and 8, the x and y extent in the layout described above.
                    if (hMetafile != IntPtr.Zero && GarteRen.WF.Controls.Win32.NativeMethods.OleCreatePictureIndirect(GarteRen.WF.Controls.Win32.NativeMethods.PICTDESC.CreateWinMetafilePICTDESC(hMetafile, Marshal.ReadInt16(clData.pClipData, 6), Marshal.ReadInt16(clData.pClipData, 8)), ref IdGuid.IID_IDispatch, true, out pDispMetafilePic))
                    {
                        variantStdPicture.VariantType = VarEnum.VT_DISPATCH;
                        variantStdPicture.pdispVal = pDispMetafilePic;
                        return true;
                    }
                    // Reached only when no picture was made, so the metafile handle is deleted
                    // here; on success it is kept, since the picture was built from it.
                    GarteRen.WF.Controls.Win32.NativeMethods.DeleteMetaFile(hMetafile);
                }
                else if (Marshal.ReadInt32(clData.pClipData) == 8 || Marshal.ReadInt32(clData.pClipData) == 2)
                {
                    IntPtr hBitmap;
                    GarteRen.WF.Controls.Win32.NativeMethods.BITMAP bm = new GarteRen.WF.Controls.Win32.NativeMethods.BITMAP();
                    GarteRen.WF.Controls.Win32.NativeMethods.BITMAPINFOHEADER bmhImageHeader = new GarteRen.WF.Controls.Win32.NativeMethods.BITMAPINFOHEADER();
                    // For the bitmap formats a BITMAPINFOHEADER follows the four-byte format
                    // value, and its fields fill a BITMAP for CreateBitmapIndirect.
                    bmhImageHeader = (GarteRen.WF.Controls.Win32.NativeMethods.BITMAPINFOHEADER)Marshal.PtrToStructure((IntPtr)(clData.pClipData + 4), typeof(GarteRen.WF.Controls.Win32.NativeMethods.BITMAPINFOHEADER));
                    bm.bmType = 0;
                    bm.bmWidth = bmhImageHeader.biWidth;
                    bm.bmHeight = bmhImageHeader.biHeight;
                    bm.bmPlanes = bmhImageHeader.biPlanes;
                    bm.bmBitsPixel = bmhImageHeader.biBitCount;
                    // Bytes per scan line come from the image size divided by the height, so
                    // biSizeImage 3000 with biHeight 10 gives 300. A zero height throws
                    // DivideByZeroException, which the catch turns into a false result.
                    bm.bmWidthBytes = bmhImageHeader.biSizeImage / bm.bmHeight;
                    // Pixel bits start right after the format value and the header, so biSize 40
                    // puts them at pClipData + 44.
                    bm.bmBits = (IntPtr)(clData.pClipData.ToInt64() + 4 + bmhImageHeader.biSize);
                    hBitmap = GarteRen.WF.Controls.Win32.NativeMethods.CreateBitmapIndirect(ref bm);
                    GarteRen.WF.Controls.Win32.NativeMethods.IDispatch pDispBitmapPic;
                    // If either the bitmap or the picture cannot be created, control falls out of
                    // the try and the method returns false.
                    if (hBitmap != IntPtr.Zero && GarteRen.WF.Controls.Win32.NativeMethods.OleCreatePictureIndirect(GarteRen.WF.Controls.Win32.NativeMethods.PICTDESC.CreateBitmapPICTDESC(hBitmap, IntPtr.Zero), ref IdGuid.IID_IDispatch, true, out pDispBitmapPic))
                    {
                        variantStdPicture.VariantType = VarEnum.VT_DISPATCH;
                        variantStdPicture.pdispVal = pDispBitmapPic;
                        return true;
                    }
                }
            }
            catch
            {
            }
            // Every exception from reading or converting the clip data also ends here as false, so
            // callers cannot tell a parse failure from an unsupported format.
            return false;
        }
        /// <summary>
        /// Returns true for the integer, floating-point, date, string, boolean and VT_DECIMAL types
        /// listed. VT_CY, VT_ERROR, VT_EMPTY, VT_NULL, the interface types and VT_ARRAY return
        /// false. Any VT_BYREF-flagged value also returns false, because the flag changes the value
        /// so it matches no case.
        /// </summary>
        public static bool IsPrimitiveType(VarEnum varEnum)
        {
            switch (varEnum)
            {
                case VarEnum.VT_I2:
                case VarEnum.VT_I4:
                case VarEnum.VT_R4:
                case VarEnum.VT_R8:
                case VarEnum.VT_DATE:
                case VarEnum.VT_BSTR:
                case VarEnum.VT_BOOL:
                case VarEnum.VT_DECIMAL:
                case VarEnum.VT_I1:
                case VarEnum.VT_UI1:
                case VarEnum.VT_UI2:
                case VarEnum.VT_UI4:
                case VarEnum.VT_I8:
                case VarEnum.VT_UI8:
                case VarEnum.VT_INT:
                case VarEnum.VT_UINT:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Maps a managed value to a VarEnum by its TypeCode, so 42 gives VT_I4, "abc" gives
        /// VT_BSTR and a DateTime gives VT_DATE. Null and DBNull.Value give VT_NULL before any
        /// other check, and a value that is not IConvertible throws NotSupportedException.
        /// </summary>
        public static VarEnum GetVarEnumFromObject(object value)
        {
            IConvertible convertible = value as IConvertible;
            if (value == null || System.DBNull.Value.Equals(value))
            {
                return VarEnum.VT_NULL;
            }
            if (convertible == null)
            {
                // The message is formatted with the literal text UnknownTypeCode, since there is
                // no TypeCode to report.
                throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, EnvironmentEx.GetResourceString("NotSupported_UnknownTypeCode"), new object[]
				{
					"UnknownTypeCode"
				}));
            }
            switch (convertible.GetTypeCode())
            {
                case TypeCode.DBNull:
                    return VarEnum.VT_NULL;
                case TypeCode.Empty:
                    return VarEnum.VT_EMPTY;
                // An IConvertible that reports TypeCode.Object is mapped to VT_VARIANT rather than
                // rejected.
                case TypeCode.Object:
                    return VarEnum.VT_VARIANT;
                case TypeCode.Boolean:
                    return VarEnum.VT_BOOL;
                // Char shares VT_I1 with SByte, so a char ends up stored as a signed byte.
                case TypeCode.Char:
                case TypeCode.SByte:
                    return VarEnum.VT_I1;
                case TypeCode.Int16:
                    return VarEnum.VT_I2;
                case TypeCode.Int32:
                    return VarEnum.VT_I4;
                case TypeCode.Int64:
                    return VarEnum.VT_I8;
                case TypeCode.Byte:
                    return VarEnum.VT_UI1;
                case TypeCode.UInt16:
                    return VarEnum.VT_UI2;
                case TypeCode.UInt32:
                    return VarEnum.VT_UI4;
                case TypeCode.UInt64:
                    return VarEnum.VT_UI8;
                case TypeCode.Single:
                    return VarEnum.VT_R4;
                case TypeCode.Double:
                    return VarEnum.VT_R8;
                case TypeCode.Decimal:
                    return VarEnum.VT_DECIMAL;
                case TypeCode.DateTime:
                    return VarEnum.VT_DATE;
                case TypeCode.String:
                    return VarEnum.VT_BSTR;
                // Reached only when GetTypeCode returns a value outside the named TypeCode
                // members; the message carries that value.
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, EnvironmentEx.GetResourceString("NotSupported_UnknownTypeCode"), new object[]
					{
						convertible.GetTypeCode()
					}));
            }
        }
        /// <summary>
        /// Writes value into destination as the type varEnum names, converting it with the Convert
        /// class. When destination.IsByRef is set, BitConverterEx turns the converted value into a
        /// pointer stored in ByRef; otherwise it goes into the matching typed field. VariantType is
        /// not changed here, so the caller sets it. Conversion errors from Convert propagate, as
        /// does the InvalidCastException for types with no case, such as VT_I8, VT_UI8 and
        /// VT_DECIMAL.
        /// </summary>
        public static void CopyFromIndirect<T>(ref T destination, object value, VarEnum varEnum) where T : IPropVariant
        {
            switch (varEnum)
            {
                case VarEnum.VT_I1:
                    if (destination.IsByRef)
                    {
                        // An sbyte is taken as is. Any other value goes through Convert.ToChar, so
                        // a string must have exactly one character and a number must lie in the
                        // char range; 'A' gives 65.
                        destination.ByRef = BitConverterEx.ToIntPtr(value is sbyte ? (char)(sbyte)value : Convert.ToChar(value));
                        return;
                    }
                    destination.cVal = value is sbyte ? (sbyte)value : (sbyte)Convert.ToChar(value);
                    return;
                case VarEnum.VT_I2:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToInt16(value));
                        return;
                    }
                    destination.iVal = Convert.ToInt16(value);
                    return;
                case VarEnum.VT_I4:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToInt32(value));
                        return;
                    }
                    destination.lVal = Convert.ToInt32(value);
                    return;
                case VarEnum.VT_UI1:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToByte(value));
                        return;
                    }
                    destination.bVal = Convert.ToByte(value);
                    return;
                case VarEnum.VT_UI2:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToUInt16(value));
                        return;
                    }
                    destination.uiVal = Convert.ToUInt16(value);
                    return;
                case VarEnum.VT_UI4:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToUInt32(value));
                        return;
                    }
                    destination.ulVal = Convert.ToUInt32(value);
                    return;
                case VarEnum.VT_INT:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToInt32(value));
                        return;
                    }
                    // VT_INT and VT_UINT are filled from 32-bit conversions and then widened to
                    // IntPtr or UIntPtr.
                    destination.intVal = (IntPtr)Convert.ToInt32(value);
                    return;
                case VarEnum.VT_UINT:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToUInt32(value));
                        return;
                    }
                    destination.uintVal = (UIntPtr)Convert.ToUInt32(value);
                    return;
                case VarEnum.VT_BOOL:
                    if (destination.IsByRef)
                    {
                        // By reference, a boolean is stored as a 16-bit value: -1 for true and 0
                        // for false.
                        short boolean = Convert.ToBoolean(value) ? (short)(-1) : (short)0;
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToInt16(boolean));
                        return;
                    }
                    destination.boolVal = Convert.ToBoolean(value);
                    return;
                case VarEnum.VT_ERROR:
                    {
                        ErrorWrapper errorWrapper;
                        // An exception supplies its HRESULT through ErrorWrapper. Any other value
                        // must be an Int32, or the ErrorWrapper constructor throws
                        // ArgumentException.
                        if (value is Exception exception)
                        {
                            errorWrapper = new ErrorWrapper(exception);
                        }
                        else
                        {
                            errorWrapper = new ErrorWrapper(value);
                        }
                        if (destination.IsByRef)
                        {
                            destination.ByRef = BitConverterEx.ToIntPtr(errorWrapper.ErrorCode);
                            return;
                        }
                        destination.scode = errorWrapper.ErrorCode;
                        return;
                    }
                case VarEnum.VT_R4:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToSingle(value));
                        return;
                    }
                    destination.fltVal = Convert.ToSingle(value);
                    return;
                case VarEnum.VT_R8:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToDouble(value));
                        return;
                    }
                    destination.dblVal = Convert.ToDouble(value);
                    return;
                case VarEnum.VT_CY:
                    if (destination.IsByRef)
                    {
                        // By reference, currency is stored in the OLE integer form, the decimal
                        // scaled by 10000, so 1.5m becomes 15000; by value, cyVal takes the
                        // decimal itself.
                        destination.ByRef = BitConverterEx.ToIntPtr(decimal.ToOACurrency(Convert.ToDecimal(value)));
                        return;
                    }
                    destination.cyVal = Convert.ToDecimal(value);
                    return;
                case VarEnum.VT_DATE:
                    if (destination.IsByRef)
                    {
                        ref var destination2 = ref destination;
                        var date = Convert.ToDateTime(value);
                        // By reference, the date is stored as its OLE automation double: whole
                        // days with the time of day as the fraction, so noon adds 0.5.
                        destination2.ByRef = BitConverterEx.ToIntPtr(date.ToOADate());
                        return;
                    }
                    destination.date = Convert.ToDateTime(value);
                    return;
                case VarEnum.VT_BSTR:
                    if (destination.IsByRef)
                    {
                        // Marshal.StringToBSTR allocates an unmanaged BSTR that the destination
                        // now points to and that must be released with Marshal.FreeBSTR. A null
                        // value throws NullReferenceException in ToString, here and in the
                        // by-value branch.
                        destination.ByRef = Marshal.StringToBSTR(value.ToString());
                        Marshal.PtrToStringBSTR(destination.ByRef);
                        return;
                    }
                    destination.bstrVal = value.ToString();
                    return;
                case VarEnum.VT_UNKNOWN:
                    if (destination.IsByRef)
                    {
                        // GetIUnknownForObject, like GetIDispatchForObject below, returns an
                        // interface pointer with an added reference that whoever owns destination
                        // must release.
                        destination.ByRef = Marshal.GetIUnknownForObject(value);
                        return;
                    }
                    destination.punkVal = Marshal.GetIUnknownForObject(value);
                    return;
                case VarEnum.VT_DISPATCH:
                    if (destination.IsByRef)
                    {
                        destination.ByRef = Marshal.GetIDispatchForObject(value);
                        return;
                    }
                    destination.pdispVal = Marshal.GetIDispatchForObject(value);
                    return;
                case VarEnum.VT_ARRAY:
                    // value must be a byte[] or the cast throws InvalidCastException. Its length
                    // is stored in lVal in both branches, and CopyData reads it back from there.
                    destination.lVal = ((byte[])value).Length;
                    if (destination.IsByRef)
                    {
                        destination.ByRef = BitConverterEx.ToIntPtr((byte[])value);
                        return;
                    }
                    destination.parray = BitConverterEx.ToIntPtr((byte[])value);
                    return;
            }
            // Any varEnum without a case ends here, after nothing in destination has been written.
            throw new InvalidCastException(string.Format(CultureInfo.CurrentCulture, EnvironmentEx.GetResourceString("InvalidCast_CannotCoerceByRefVariant"), new object[0]));
        }
    }
}
