/*
 * Compares two ListViewItems by the subitem at ColumnIndex, for use as a list view sorter. Nulls
 * and missing subitems come first, then the text is compared as ColumnDataType when it converts,
 * and otherwise as case-insensitive invariant text. The raw result is then flipped or zeroed by
 * SortOrder. ColumnIndex, ColumnDataType, SortOrder and DateTimeFormat are plain settable state
 * shared by every comparison, and Reset puts them back to defaults while toggling the direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
	public class ListViewFreshItemSorter : IComparer, IComparer<ListViewItem>, IListViewFreshColumnSort
	{
		public ListViewFreshItemSorter()
			: this(SortOrder.None)
		{
		}


		public ListViewFreshItemSorter(SortOrder sortOrder)
		{
			SortOrder = sortOrder;
		}


		/// <summary>
		/// The casts throw if either argument is not a ListViewItem; a null argument stays null and
		/// is handled by the typed overload.
		/// </summary>
		public int Compare(object x, object y)
		{
			return this.Compare((ListViewItem)x, (ListViewItem)y);
		}


		public int Compare(ListViewItem x, ListViewItem y)
		{
			int result = 0;


			// Null items rank before non-null ones in the raw result, so they come first in
			// ascending order and last in descending order.
			if (x == null && y == null)
			{
				result = 0;
			}
			else if (x == null)
			{
				result = -1;
			}
			else if (y == null)
			{
				result = 1;
			}
			else
			{
				ListViewItem.ListViewSubItem subItemX = null;
				ListViewItem.ListViewSubItem subItemY = null;


				// An item with too few subitems for ColumnIndex is treated like a null item and
				// ranks before one that has the subitem.
				if (x.SubItems.Count > ColumnIndex)
				{
					subItemX = x.SubItems[ColumnIndex];
				}

				if (y.SubItems.Count > ColumnIndex)
				{
					subItemY = y.SubItems[ColumnIndex];
				}


				if (subItemX == null && subItemY == null)
				{
					result = 0;
				}
				else if (subItemX == null)
				{
					result = -1;
				}
				else if (subItemY == null)
				{
					result = 1;
				}
				else
				{
					// Each typed case sets parsed only when X's text converts. If X converts but Y
					// does not, X ranks after Y (result 1). If X does not convert, the text
					// comparison below runs even when Y would convert. String, and any type
					// without a case, always falls through to the text comparison.
					ColumnDataTypes compareType = ColumnDataType;
					bool parsed = false;


					switch (compareType)
					{
						case ColumnDataTypes.Boolean:
							{
								bool valueX;
								if (StringEx.ToBooleanTry(subItemX.Text, out valueX))
								{
									parsed = true;
									bool valueY;
									if (StringEx.ToBooleanTry(subItemY.Text, out valueY))
									{
										// Example for Int32: "10" against "9" gives 1 here,
										// whereas the text comparison would give -1. "10" against
										// "n/a" gives 1, and "n/a" against "10" is compared as
										// text.
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.Byte:
							{
								byte valueX;
								if (StringEx.ToByteTry(subItemX.Text, out valueX))
								{
									parsed = true;
									byte valueY;
									if (StringEx.ToByteTry(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.Decimal:
							{
								decimal valueX;
								if (StringEx.ToDecimalTry(subItemX.Text, out valueX))
								{
									parsed = true;
									decimal valueY;
									if (StringEx.ToDecimalTry(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.Double:
							{
								double valueX;
								if (StringEx.ToDoubleTry(subItemX.Text, out valueX))
								{
									parsed = true;
									double valueY;
									if (StringEx.ToDoubleTry(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.Int16:
							{
								short valueX;
								if (StringEx.ToInt16Try(subItemX.Text, out valueX))
								{
									parsed = true;
									short valueY;
									if (StringEx.ToInt16Try(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.Int32:
							{
								int valueX;
								if (StringEx.ToInt32Try(subItemX.Text, out valueX))
								{
									parsed = true;
									int valueY;
									if (StringEx.ToInt32Try(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.Int64:
							{
								long valueX;
								if (StringEx.ToInt64Try(subItemX.Text, out valueX))
								{
									parsed = true;
									long valueY;
									if (StringEx.ToInt64Try(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.SByte:
							{
								sbyte valueX;
								if (StringEx.ToSByteTry(subItemX.Text, out valueX))
								{
									parsed = true;
									sbyte valueY;
									if (StringEx.ToSByteTry(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.Single:
							{
								float valueX;
								if (StringEx.ToSingleTry(subItemX.Text, out valueX))
								{
									parsed = true;
									float valueY;
									if (StringEx.ToSingleTry(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.UInt16:
							{
								ushort valueX;
								if (StringEx.ToUInt16Try(subItemX.Text, out valueX))
								{
									parsed = true;
									ushort valueY;
									if (StringEx.ToUInt16Try(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.UInt32:
							{
								uint valueX;
								if (StringEx.ToUInt32Try(subItemX.Text, out valueX))
								{
									parsed = true;
									uint valueY;
									if (StringEx.ToUInt32Try(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.UInt64:
							{
								ulong valueX;
								if (StringEx.ToUInt64Try(subItemX.Text, out valueX))
								{
									parsed = true;
									ulong valueY;
									if (StringEx.ToUInt64Try(subItemY.Text, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}

						case ColumnDataTypes.DateTime:
							{
								DateTime valueX;

								// Dates are only compared as dates when DateTimeFormat is
								// non-empty. Both sides are read with that format and the
								// invariant culture, so the result does not depend on the current
								// culture.
								if (!string.IsNullOrEmpty(DateTimeFormat) && StringEx.ToDateTimeTry(subItemX.Text, DateTimeFormat, CultureInfo.InvariantCulture, out valueX))
								{
									parsed = true;
									DateTime valueY;
									if (StringEx.ToDateTimeTry(subItemY.Text, DateTimeFormat, CultureInfo.InvariantCulture, out valueY))
									{
										result = valueX.CompareTo(valueY);
									}
									else
									{
										result = 1;
									}
								}

								break;
							}
					}


					// If the value did not parse to the column type, compare as text
					if (!parsed)
					{
						// The true argument makes this comparison ignore case, so "abc" and "ABC"
						// give 0.
						result = String.Compare(subItemX.Text, subItemY.Text, true, CultureInfo.InvariantCulture);
					}
				}
			}


			// Check the sorting order
			if (SortOrder == SortOrder.Ascending)
			{
				return result;
			}
			else if (SortOrder == SortOrder.Descending)
			{
				return -1 * result;
			}
			else
			{
				return 0;
			}
		}


		public void Reset()
		{
			// Sets column 0, String type and an empty format. The direction becomes Ascending
			// after Descending, and Descending after Ascending or None.
			ColumnIndex = 0;
			ColumnDataType = ColumnDataTypes.String;
			SortOrder = SortOrder == SortOrder.Descending ? SortOrder.Ascending : SortOrder.Descending;
			DateTimeFormat = String.Empty;
		}


		public int ColumnIndex
		{
			get;
			set;
		}


		public ColumnDataTypes ColumnDataType
		{
			get;
			set;
		}


		public SortOrder SortOrder
		{
			get;
			set;
		}


		public string DateTimeFormat
		{
			get;
			set;
		}
	}
}
