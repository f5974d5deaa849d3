/*
 * Finds the DataTable behind a data source as DataGridView.DataSource holds it: a DataTable, a
 * DataView, or a BindingSource bound to one of them (also through a DataSet and DataMember, or
 * another BindingSource).
 */
using System.Data;
using System.Windows.Forms;

namespace GarteRen.WF.Windows.Forms
{
    public static class BindingSourceEx
    {
        /// <summary>
        /// The DataTable behind the data source; null when there is none.
        /// </summary>
        public static DataTable GetTable(object dataSource)
        {
            BindingSource bindingSource = dataSource as BindingSource;
            if (bindingSource != null)
            {
                // The list of a BindingSource bound to a table, or to a DataSet with a DataMember,
                // is a DataView of that table.
                return GetTable(bindingSource.List);
            }
            DataView view = dataSource as DataView;
            if (view != null)
            {
                return view.Table;
            }
            return dataSource as DataTable;
        }
    }
}
