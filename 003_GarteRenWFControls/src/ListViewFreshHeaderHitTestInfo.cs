/*
 * Packages the result of a hit test on a ListViewFresh column header, together with the column
 * bounds, mouse position and buttons known at that moment. The native HDHITTESTINFO result becomes
 * a column index and a location value, and every property can be set only by the constructor.
 */
using System.Windows.Forms;
using System.Drawing;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Controls
{
    internal class ListViewFreshHeaderHitTestInfo
    {
        internal ListViewFreshHeaderHitTestInfo(Rectangle[] boundsColumns, bool includedConstantColumn, Point mousePosition, MouseButtons mouseButtons, NativeMethods.HDHITTESTINFO hdhitTestInfo)
        {
            BoundsColumns = boundsColumns;
            IncludedConstantColumn = includedConstantColumn;
            MousePosition = mousePosition;
            MouseButtons = mouseButtons;
            // The native item field is taken as the header column index as it stands, with no
            // check against the length of BoundsColumns.
            ColumnIndex = hdhitTestInfo.item;
            // The native flag bits are cast straight to ListViewHeaderHitTestLocations, so the
            // enum values are read as the same bits.
            Location = (ListViewHeaderHitTestLocations)hdhitTestInfo.flags;
        }

        public Point MousePosition { get; private set; }
        public bool IncludedConstantColumn { get; private set; }
        public MouseButtons MouseButtons { get; private set; }
        public Rectangle[] BoundsColumns { get; private set; }
        public ListViewHeaderHitTestLocations Location { get; private set; }
        public int ColumnIndex { get; private set; }
    }
}
