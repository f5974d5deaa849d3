using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// How a ListViewFresh column is sorted: which column, in which order and as which type.
    /// </summary>
    internal interface IListViewFreshColumnSort
    {
        int ColumnIndex { get; }

        SortOrder SortOrder { get; set; }

        ColumnDataTypes ColumnDataType { get; set; }

        /// <summary>
        /// The exact format of the texts of a DateTime column.
        /// </summary>
        string DateTimeFormat { get; set; }
    }
}
