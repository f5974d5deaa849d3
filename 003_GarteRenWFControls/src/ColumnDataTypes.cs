namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The type that the texts of a column hold; ListViewFreshItemSorter parses them as this type
    /// before comparing, and compares them as text when they do not parse.
    /// </summary>
    public enum ColumnDataTypes
    {
        String,
        Boolean,
        Byte,
        SByte,
        Int16,
        UInt16,
        Int32,
        UInt32,
        Int64,
        UInt64,
        Single,
        Double,
        Decimal,
        DateTime
    }
}
