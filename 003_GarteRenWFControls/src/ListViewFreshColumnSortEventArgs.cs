/*
 * Gives event handlers a view of a column sort: SortOrder, ColumnDataType and DateTimeFormat are
 * passed through to the wrapped IListViewFreshColumnSort, so setting them changes that object
 * directly. ColumnIndex is read-only here.
 */
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
	public class ListViewFreshColumnSortEventArgs : IListViewFreshColumnSort
	{
		private IListViewFreshColumnSort _icolumnSort;


		internal ListViewFreshColumnSortEventArgs(IListViewFreshColumnSort icolumnSort)
		{
			_icolumnSort = icolumnSort;
		}


		public int ColumnIndex
		{
			get { return _icolumnSort.ColumnIndex; }
		}


		public SortOrder SortOrder
		{
			get { return _icolumnSort.SortOrder; }
			set { _icolumnSort.SortOrder = value; }
		}


		public ColumnDataTypes ColumnDataType
		{
			get { return _icolumnSort.ColumnDataType; }
			set { _icolumnSort.ColumnDataType = value; }
		}


		public string DateTimeFormat
		{
			get { return _icolumnSort.DateTimeFormat; }
			set { _icolumnSort.DateTimeFormat = value; }
		}


		/// <summary>
		/// Kept on this object alone and not passed through to the wrapped sort.
		/// </summary>
		public bool Cancel
		{
			get;
			set;
		}
	}
}
