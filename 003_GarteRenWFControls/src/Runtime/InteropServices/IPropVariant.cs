/*
 * Pairs a type tag, VariantType, with one property for each typed view of the union, so a value is
 * read or written through whichever view the tag selects rather than through raw memory.
 */
using System;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Controls.Runtime.InteropServices
{
    /// <summary>
    /// The typed views of a VARIANT or PROPVARIANT union that Common copies between the two
    /// structures.
    /// </summary>
    internal interface IPropVariant
    {
        VarEnum VariantType { get; set; }
        bool IsByRef { get; }
        IntPtr ByRef { get; set; }
        sbyte cVal { get; set; }
        short iVal { get; set; }
        int lVal { get; set; }
        byte bVal { get; set; }
        ushort uiVal { get; set; }
        uint ulVal { get; set; }
        IntPtr intVal { get; set; }
        UIntPtr uintVal { get; set; }
        bool boolVal { get; set; }
        int scode { get; set; }
        float fltVal { get; set; }
        double dblVal { get; set; }
        /// <summary>
        /// Native CURRENCY and DATE have other layouts, so cyVal as decimal and date as DateTime
        /// need conversion in each implementation.
        /// </summary>
        decimal cyVal { get; set; }
        DateTime date { get; set; }
        string bstrVal { get; set; }
        object punkVal { get; set; }
        object pdispVal { get; set; }
        IntPtr parray { get; set; }
    }
}
