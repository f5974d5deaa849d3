/*
 * Identifiers of the COM interfaces and property sets the library asks for. The fields are not
 * readonly, because the native calls take them by reference.
 */
using System;

namespace GarteRen.WF.Controls.IO.Packaging
{
    internal static class IdGuid
    {
        internal static Guid FMTID_SummaryInformation = new Guid("F29F85E0-4FF9-1068-AB91-08002B27B3D9");
        internal static Guid FMTID_DocSummaryInformation = new Guid("D5CDD502-2E9C-101B-9397-08002B2CF9AE");
        internal static Guid FMTID_UserDefinedProperties = new Guid("D5CDD505-2E9C-101B-9397-08002B2CF9AE");
        internal static Guid IID_IPropertySetStorage = new Guid("0000013A-0000-0000-C000-000000000046");
        internal static Guid IID_IContextMenu = new Guid("000214E4-0000-0000-C000-000000000046");
        internal static Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");
        internal static Guid IID_IDispatch = new Guid("00020400-0000-0000-C000-000000000046");
    }
}
