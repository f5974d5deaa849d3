namespace GarteRen.WF.Controls.SQLCommandParser
{
    /// <summary>
    /// One piece of a T-SQL text as SqlBuilderRanges splits it: where it stands, its colour
    /// (an index of ColorDefinitions) and whether it is a GO, a USE or a PRINT.
    /// </summary>
    internal class Range
    {
        internal int Index { get; set; }
        internal int Length { get; set; }
        internal sbyte Color { get; set; }
        internal bool IsGO { get; set; }
        internal bool IsUSE { get; set; }
        internal bool IsPRINT { get; set; }
        /// <summary>The text of the piece (filled when the ranges are built with values).</summary>
        internal string Value { get; set; }
        /// <summary>The piece as RTF, with its colour (filled with Value).</summary>
        internal string RtfText { get; set; }
    }
}
