using System.IO.Packaging;

namespace GarteRen.WF.Controls.IO.Packaging
{
    /// <summary>
    /// Flags indicating additional options for opening storages
    /// </summary>
    internal enum FileOpenOptions
    {
        /// <summary>
        /// The default option (no options specified)
        /// </summary>
        Default = 0,
        /// <summary>
        /// Don't attempt to create the storage if it doesn't exist
        /// </summary>
        DontAutoCreate = 4,
        /// <summary>
        /// Only open the storage if it is an OLE compound file
        /// </summary>
        OnlyOpenOLEFiles = 1,
        /// <summary>
        /// If there is no write access to the file, open it in read/only mode
        /// </summary>
        OpenReadOnlyIfNoWriteAccess = 2,
        /// <summary>
        /// Enables access to the data in a 1.0 format. 
        /// </summary>
        /// <remarks>
        /// If you intend to access files in a 1.0 format, it is recommended that you use an 
        /// OpenXML API. In addition, MBCS strings stored as bytes are generally not portable 
        /// across languages or machines. MBCS strings are not converted into Unicode strings.
        /// </remarks>
        UseMBCStringsForNewSets = 8
    }
    /// <summary>
    /// Specifies the value for a property value from a file, directory or package property.
    /// </summary>
    /// <remarks>
    /// The result is returned as a VARIANT with the listed type.
    /// </remarks>
    internal enum FilePropertyType
    {
        /// <summary>
        /// Indicates a property with no defined type.
        /// </summary>
        TypeUnknown = 0,
        /// <summary>
        /// Indicates a property holding a BSTR (double-byte).
        /// </summary>
        TypeString = 1,
        /// <summary>
        /// Indicates a long value property.
        /// </summary>
        TypeLong = 2,
        /// <summary>
        /// Indicates a double value property.
        /// </summary>
        TypeDouble = 3,
        /// <summary>
        /// Indicates a True/False (byte) property.
        /// </summary>
        TypeBool = 4,
        /// <summary>
        /// Indicates a FILETIME property.
        /// </summary>
        TypeDate = 5,
    }
}
