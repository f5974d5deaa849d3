/*
 * Converts between managed values and COM property variants. GetVarEnumFromObject picks a variant
 * type from a value's TypeCode, CopyFromIndirect writes a value into a destination variant, and
 * CopyData copies one variant's payload into another under a given type; in all three, a type
 * without a case ends in an exception. ConvertCFPicToOleStdPic turns a clipboard picture held as
 * VT_CF into an OLE picture held as VT_DISPATCH. Two private helpers move times between FILETIME
 * and DateTime by way of local time. The class keeps no state between calls.
 */
using GarteRen.WF.Win32;
using GarteRen.WF.Controls.IO.Packaging;
using GarteRen.WF.Controls.Runtime.InteropServices;
using System;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Runtime.InteropServices
{
    internal static class Common
    {
        /// <summary>
        /// Turns a UTC FILETIME into a local DateTime by way of SYSTEMTIME and an OLE Automation
        /// date; every false result leaves date as default(DateTime).
        /// </summary>
        private static bool FileTimeToDateTime(ref System.Runtime.InteropServices.ComTypes.FILETIME pft, out DateTime date)
        {
            date = new DateTime();

            // A zero FILETIME is reported as no time rather than converted.
            if (pft.dwLowDateTime == 0 && pft.dwHighDateTime == 0)
                return false;

            System.Runtime.InteropServices.ComTypes.FILETIME ftLocal;
            // If the local conversion fails, the UTC value goes on unchanged; if it succeeds, pft
            // is overwritten, and because it is passed by ref the caller's FILETIME then holds
            // local time as well.
            if (NativeMethods.FileTimeToLocalFileTime(ref pft, out ftLocal))
            {
                pft = ftLocal;
            }

            NativeMethods.SYSTEMTIME st;
            if (NativeMethods.FileTimeToSystemTime(ref pft, out st))
            {
                double result;
                // The SYSTEMTIME goes through a variant date so that DateTime.FromOADate can build
                // the result.
                if (NativeMethods.SystemTimeToVariantTime(ref st, out result))
                {
                    date = DateTime.FromOADate(result);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the reverse path: the DateTime becomes an OLE date, then a SYSTEMTIME, then a
        /// FILETIME read as local time, which LocalFileTimeToFileTime shifts into utc; ToOADate
        /// ignores the DateTime's Kind, so the input is always treated as local.
        /// </summary>
        private static bool DateTimeToFileTime(DateTime dateTime, ref System.Runtime.InteropServices.ComTypes.FILETIME utc)
        {
            System.Runtime.InteropServices.ComTypes.FILETIME ftLocal;
            NativeMethods.SYSTEMTIME st = new NativeMethods.SYSTEMTIME();

            // Each step runs only if the one before succeeded, and any failed step makes the
            // method return false.
            if (NativeMethods.VariantTimeToSystemTime(dateTime.ToOADate(), out st) && NativeMethods.SystemTimeToFileTime(ref st, out ftLocal))
                if (NativeMethods.LocalFileTimeToFileTime(ref ftLocal, out utc))
                {
                    return true;
                }
            return false;
        }
        /// <summary>
        /// Copies source's payload into destination under the variant type vt, which picks the case
        /// regardless of source.VariantType. Because destination is passed by ref, a struct T is
        /// updated in the caller's own variable. A vt with VT_BYREF set, or any type without a case
        /// such as VT_I8, VT_DECIMAL or VT_EMPTY, throws InvalidCastException before anything is
        /// written.
        /// </summary>
        internal static void CopyData<T>(IPropVariant source, ref T destination, VarEnum vt) where T : IPropVariant
        {
            switch (vt)
            {
                case VarEnum.VT_I1:
                    destination.VariantType = VarEnum.VT_I1;
                    // For a by-reference source the value field is left alone and only the
                    // VT_BYREF flag is added; the pointer itself is copied once, after the switch.
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.cVal = source.cVal;
                    break;
                case VarEnum.VT_I2:
                    destination.VariantType = VarEnum.VT_I2;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.iVal = source.iVal;
                    break;
                case VarEnum.VT_I4:
                    destination.VariantType = VarEnum.VT_I4;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.lVal = source.lVal;
                    break;
                case VarEnum.VT_UI1:
                    destination.VariantType = VarEnum.VT_UI1;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.bVal = source.bVal;
                    break;
                case VarEnum.VT_UI2:
                    destination.VariantType = VarEnum.VT_UI2;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.uiVal = source.uiVal;
                    break;
                case VarEnum.VT_UI4:
                    destination.VariantType = VarEnum.VT_UI4;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.ulVal = source.ulVal;
                    break;
                case VarEnum.VT_INT:
                    destination.VariantType = VarEnum.VT_INT;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.intVal = source.intVal;
                    break;
                case VarEnum.VT_UINT:
                    destination.VariantType = VarEnum.VT_UINT;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.uintVal = source.uintVal;
                    break;
                case VarEnum.VT_BOOL:
                    destination.VariantType = VarEnum.VT_BOOL;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.boolVal = source.boolVal;
                    break;
                case VarEnum.VT_ERROR:
                    destination.VariantType = VarEnum.VT_ERROR;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.scode = source.scode;
                    break;
                case VarEnum.VT_R4:
                    destination.VariantType = VarEnum.VT_R4;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.fltVal = source.fltVal;
                    break;
                case VarEnum.VT_R8:
                    destination.VariantType = VarEnum.VT_R8;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.dblVal = source.dblVal;
                    break;
                case VarEnum.VT_CY:
                    destination.VariantType = VarEnum.VT_CY;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.cyVal = source.cyVal;
                    break;
                case VarEnum.VT_DATE:
                    destination.VariantType = VarEnum.VT_DATE;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.date = source.date;
                    break;
                case VarEnum.VT_BSTR:
                    destination.VariantType = VarEnum.VT_BSTR;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.bstrVal = source.bstrVal;
                    break;
                case VarEnum.VT_UNKNOWN:
                    destination.VariantType = VarEnum.VT_UNKNOWN;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.punkVal = new UnknownWrapper(source.punkVal);
                    break;
                case VarEnum.VT_DISPATCH:
                    destination.VariantType = VarEnum.VT_DISPATCH;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.pdispVal = new DispatchWrapper(source.pdispVal);
                    break;
                case VarEnum.VT_ARRAY:
                    destination.VariantType = VarEnum.VT_ARRAY;
                    if (source.IsByRef)
                        destination.VariantType |= VarEnum.VT_BYREF;
                    else
                        destination.parray = BitConverterEx.ToIntPtr(BitConverterEx.ToBytes(source.parray, source.lVal));
                    break;
                default:
                    throw new InvalidCastException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        EnvironmentEx.GetResourceString("InvalidCast_CannotCoerceByRefVariant")));
            }
            // Only the address in ByRef is copied, so both variants refer to the same memory
            // rather than to two copies of it.
            if (source.IsByRef)
                destination.ByRef = source.ByRef;
        }

        /// <summary>
        /// Builds an OLE picture from a VT_CF clipboard variant and stores its IDispatch in
        /// variantStdPicture as VT_DISPATCH. Only the metafile-picture, DIB and bitmap formats are
        /// handled; any other variant type or format, a failed native call, or an exception returns
        /// false and leaves variantStdPicture as it was.
        /// </summary>
        internal static bool ConvertCFPicToOleStdPic(ref PropVariant propVariantClipboard,
            ref Variant variantStdPicture)
        {
            if (propVariantClipboard.VariantType != VarEnum.VT_CF)
                return false;

            NativeMethods.CLIPDATA clipData = new NativeMethods.CLIPDATA();
            try
            {
                // CLIPDATA is copied out of the unmanaged block; its pClipData begins with the
                // four-byte clipboard format that is read next.
                Marshal.PtrToStructure(propVariantClipboard.pclipdata, clipData);

                int clipFmt = Marshal.ReadInt32(clipData.pClipData);
                if (clipFmt == 3 /* CF_METAFILEPICT */)
                {
                    // pClipData holds cbSize less the four bytes of ulClipFmt: the format, the mapping
                    // mode, the extent (x, y) and a reserved word, then the metafile's bits.
                    uint headerLen = 4 + 4 + 4;
                    // Example: a cbSize of 1000 gives bitsLen = 1000 - 4 - 12 = 984 bytes of
                    // metafile data, starting 12 bytes into pClipData.
                    uint bitsLen = clipData.cbSize - 4 - headerLen;
                    IntPtr emfPtr = Marshal.AllocHGlobal((int)(clipData.cbSize - headerLen));
                    NativeMethods.MoveMemory(emfPtr, (IntPtr)((long)clipData.pClipData + headerLen), bitsLen);
                    // The handle returned here is the one the picture takes over below.
                    IntPtr hmf = NativeMethods.SetMetaFileBitsEx(bitsLen, emfPtr);
                    Marshal.FreeHGlobal(emfPtr);
                    NativeMethods.IDispatch pdispPic;
                    // The 16-bit extents at offsets 6 and 8 of pClipData size the picture, and
                    // fOwn set to true lets the picture object destroy hmf when it is itself
                    // destroyed.
                    if (hmf != IntPtr.Zero && NativeMethods.OleCreatePictureIndirect(
                        NativeMethods.PICTDESC.CreateWinMetafilePICTDESC(hmf, Marshal.ReadInt16(clipData.pClipData, 6), Marshal.ReadInt16(clipData.pClipData, 8)),
                        ref IdGuid.IID_IDispatch, true, out pdispPic))
                    {
                        variantStdPicture.VariantType = VarEnum.VT_DISPATCH;
                        variantStdPicture.pdispVal = pdispPic;
                        return true;
                    }
                    // The picture owns the metafile (fOwn) only when it was created.
                    NativeMethods.DeleteMetaFile(hmf);
                }
                else if (clipFmt == 8 /* CF_DIB */ || clipFmt == 2 /* CF_BITMAP */)
                {
                    IntPtr hBitmap;
                    NativeMethods.BITMAP bitmap = new NativeMethods.BITMAP();
                    NativeMethods.BITMAPINFOHEADER bmInfo = new NativeMethods.BITMAPINFOHEADER();
                    // The BITMAPINFOHEADER starts right after the four-byte format, and the BITMAP
                    // passed to CreateBitmapIndirect is filled from it field by field.
                    Marshal.PtrToStructure((IntPtr)((int)clipData.pClipData + 4), bmInfo);
                    bitmap.bmType = 0;
                    bitmap.bmWidth = bmInfo.biWidth;
                    bitmap.bmHeight = bmInfo.biHeight;
                    bitmap.bmPlanes = bmInfo.biPlanes;
                    bitmap.bmBitsPixel = bmInfo.biBitCount;
                    // The row stride is the total image size divided by the height: a biSizeImage
                    // of 3000 with a biHeight of 10 gives 300 bytes per row. A zero height throws
                    // DivideByZeroException, which the catch below turns into false.
                    bitmap.bmWidthBytes = bmInfo.biSizeImage / bitmap.bmHeight;
                    // The pixel bits follow the format and the header, so they start 4 + biSize
                    // bytes in; with the 40-byte BITMAPINFOHEADER that is offset 44.
                    bitmap.bmBits = (IntPtr)((int)clipData.pClipData + 4 + bmInfo.biSize);

                    hBitmap = NativeMethods.CreateBitmapIndirect(ref bitmap);
                    NativeMethods.IDispatch pdispPic;
                    // As with the metafile, fOwn set to true hands hBitmap to the picture once it
                    // has been created.
                    if (hBitmap != IntPtr.Zero && NativeMethods.OleCreatePictureIndirect(
                        NativeMethods.PICTDESC.CreateBitmapPICTDESC(hBitmap, IntPtr.Zero),
                        ref IdGuid.IID_IDispatch, true, out pdispPic))
                    {
                        variantStdPicture.VariantType = VarEnum.VT_DISPATCH;
                        variantStdPicture.pdispVal = pdispPic;
                        return true;
                    }
                }
            }
            catch
            {
            }
            // Unhandled formats, failed native calls and swallowed exceptions all end here.
            return false;
        }
        /// <summary>
        /// Returns true for sixteen plain numeric, boolean, date and string types. It returns false
        /// for everything else, including VT_CY, VT_ERROR, the object and array types, and any
        /// value with VT_BYREF set, since a combined flag matches no case.
        /// </summary>
        public static bool IsPrimitiveType(VarEnum varEnum)
        {
            switch (varEnum)
            {
                // non by_ref types
                case VarEnum.VT_I2:
                case VarEnum.VT_I4:
                case VarEnum.VT_R4:
                case VarEnum.VT_R8:
                case VarEnum.VT_DATE:
                case VarEnum.VT_BSTR:
                case VarEnum.VT_BOOL:
                    return true;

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
        /// Maps a managed value to a variant type through its IConvertible TypeCode.
        /// </summary>
        public static VarEnum GetVarEnumFromObject(object value)
        {
            IConvertible convertible = value as System.IConvertible;
            // Null and DBNull both give VT_NULL; they are tested before the IConvertible check, so
            // a null value does not throw.
            if (value == null || DBNull.Value.Equals(value))
                return VarEnum.VT_NULL;

            // Any other value that does not implement IConvertible, such as a byte array or an
            // ordinary class, is rejected here, so this method never yields VT_ARRAY, VT_UNKNOWN
            // or VT_DISPATCH.
            if (convertible == null)
            {
                throw new NotSupportedException(string.Format(System.Globalization.CultureInfo.CurrentCulture, EnvironmentEx.GetResourceString("NotSupported_UnknownTypeCode"), "UnknownTypeCode"));
            }
            switch (convertible.GetTypeCode())
            {
                case TypeCode.Empty:
                    return VarEnum.VT_EMPTY;
                case TypeCode.Object:
                    // A custom IConvertible that reports TypeCode.Object maps to VT_VARIANT, for
                    // which neither CopyData nor CopyFromIndirect has a case.
                    return VarEnum.VT_VARIANT;
                case TypeCode.DBNull:
                    return VarEnum.VT_NULL;
                case TypeCode.Boolean:
                    return VarEnum.VT_BOOL;
                case TypeCode.Char:
                // Char shares VT_I1 with SByte; CopyFromIndirect handles a value that is not an
                // sbyte by passing it through Convert.ToChar.
                case TypeCode.SByte:
                    return VarEnum.VT_I1;
                case TypeCode.Byte:
                    return VarEnum.VT_UI1;
                case TypeCode.Int16:
                    return VarEnum.VT_I2;
                case TypeCode.UInt16:
                    return VarEnum.VT_UI2;
                case TypeCode.Int32:
                    return VarEnum.VT_I4;
                case TypeCode.UInt32:
                    return VarEnum.VT_UI4;
                case TypeCode.Int64:
                    // The switches in CopyFromIndirect and CopyData have no case for VT_I8, VT_UI8
                    // or VT_DECIMAL, so these results can't be copied by either method.
                    return VarEnum.VT_I8;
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
                default:
                    throw new NotSupportedException(string.Format(System.Globalization.CultureInfo.CurrentCulture, EnvironmentEx.GetResourceString("NotSupported_UnknownTypeCode"), convertible.GetTypeCode()));
            }
        }

        /// <summary>
        /// Converts value with the Convert class to the field type that varEnum selects. The result
        /// goes into the matching value field, or, when destination.IsByRef, into ByRef through
        /// BitConverterEx.ToIntPtr. VariantType is never set here, so the caller must fix the type
        /// beforehand. A value that can't be converted raises the Convert exception; for example,
        /// Convert.ToByte(300) throws OverflowException.
        /// </summary>
        public static void CopyFromIndirect<T>(ref T destination, object value, VarEnum varEnum) where T : IPropVariant
        {
            switch (varEnum)
            {
                // non by_ref types
                case VarEnum.VT_I1:
                    // An sbyte is taken as it is; any other value goes through Convert.ToChar and
                    // is narrowed, so 'A' is stored as 65.
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(value is sbyte ? (char)(sbyte)value : Convert.ToChar(value));
                    else
                        destination.cVal = value is sbyte ? (sbyte)value : (sbyte)Convert.ToChar(value);
                    break;

                case VarEnum.VT_I2:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToInt16(value));
                    else
                        destination.iVal = Convert.ToInt16(value);
                    break;

                case VarEnum.VT_I4:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToInt32(value));
                    else
                        destination.lVal = Convert.ToInt32(value);
                    break;

                case VarEnum.VT_UI1:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToByte(value));
                    else
                        destination.bVal = Convert.ToByte(value);
                    break;

                case VarEnum.VT_UI2:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToUInt16(value));
                    else
                        destination.uiVal = Convert.ToUInt16(value);
                    break;

                case VarEnum.VT_UI4:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToUInt32(value));
                    else
                        destination.ulVal = Convert.ToUInt32(value);
                    break;

                // VT_INT and VT_UINT are converted as 32-bit values and then widened to pointer
                // size for the fields that are not by reference.
                case VarEnum.VT_INT:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToInt32(value));
                    else
                        destination.intVal = (IntPtr)Convert.ToInt32(value);
                    break;

                case VarEnum.VT_UINT:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToUInt32(value));
                    else
                        destination.uintVal = (UIntPtr)Convert.ToUInt32(value);
                    break;

                case VarEnum.VT_BOOL:
                    if (destination.IsByRef)
                    {
                        // By reference, a boolean is stored as a 16-bit VARIANT_BOOL: true as -1,
                        // with all bits set, and false as 0.
                        Int16 tmp = Convert.ToBoolean(value) == true ? (Int16)(-1) : (Int16)0;
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToInt16(tmp));
                    }
                    else
                        destination.boolVal = Convert.ToBoolean(value);
                    break;

                case VarEnum.VT_ERROR:
                    // An Exception supplies its HRESULT through ErrorWrapper; any other value goes
                    // to ErrorWrapper's object constructor, which accepts only an int error code.
                    Exception exception = value as System.Exception;
                    ErrorWrapper error;
                    if (exception != null)
                        error = new System.Runtime.InteropServices.ErrorWrapper(exception);
                    else
                        error = new System.Runtime.InteropServices.ErrorWrapper(value);
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(error.ErrorCode);
                    else
                        destination.scode = error.ErrorCode;
                    break;

                case VarEnum.VT_R4:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToSingle(value));
                    else
                        destination.fltVal = Convert.ToSingle(value);
                    break;

                case VarEnum.VT_R8:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToDouble(value));
                    else
                        destination.dblVal = Convert.ToDouble(value);
                    break;

                case VarEnum.VT_CY:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(decimal.ToOACurrency(Convert.ToDecimal(value)));
                    else
                        destination.cyVal = Convert.ToDecimal(value);
                    break;

                case VarEnum.VT_DATE:
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr(Convert.ToDateTime(value).ToOADate());
                    else
                        destination.date = Convert.ToDateTime(value);
                    break;

                case VarEnum.VT_BSTR:
                    if (destination.IsByRef)
                    {
                        // StringToBSTR allocates an unmanaged BSTR that is released only by
                        // Marshal.FreeBSTR or SysFreeString. A null value throws at ToString, in
                        // this branch and the other one, before anything is stored.
                        destination.ByRef = Marshal.StringToBSTR(value.ToString());
                        string str = Marshal.PtrToStringBSTR(destination.ByRef);
                    }
                    else
                        destination.bstrVal = value.ToString();
                    break;

                case VarEnum.VT_UNKNOWN:
                    if (destination.IsByRef)
                        destination.ByRef = Marshal.GetIUnknownForObject(value);
                    else
                        destination.punkVal = Marshal.GetIUnknownForObject(value);
                    break;

                case VarEnum.VT_DISPATCH:
                    // GetIDispatchForObject likewise returns a counted pointer that must be
                    // released.
                    if (destination.IsByRef)
                        destination.ByRef = Marshal.GetIDispatchForObject(value);
                    else
                        destination.pdispVal = Marshal.GetIDispatchForObject(value);
                    break;

                case VarEnum.VT_ARRAY:
                    // value must be a byte[]. Its length is stored in lVal before either path
                    // runs, and CopyData later reads that value as the number of bytes to copy.
                    destination.lVal = ((byte[])value).Length;
                    if (destination.IsByRef)
                        destination.ByRef = BitConverterEx.ToIntPtr((byte[])value);
                    else
                        destination.parray = BitConverterEx.ToIntPtr((byte[])value);
                    break;

                default:
                    throw new InvalidCastException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        EnvironmentEx.GetResourceString("InvalidCast_CannotCoerceByRefVariant")));
            }
        }
    }
}
