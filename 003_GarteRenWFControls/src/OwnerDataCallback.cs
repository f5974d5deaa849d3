/*
 * Answers the native list view's owner-data questions for a virtual ListViewFresh that shows
 * groups. GetItemInGroup reads a jagged map of member indexes per group, which
 * SetIndexesMapGroupsMembers must supply before the list asks. GetItemGroup works out an item's
 * group position by matching native group IDs against the control's Groups collection. Each item
 * is reported in exactly one group. Position requests throw NotSupportedException, and cache hints
 * are ignored.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using GarteRen.WF.Controls.Win32;
using GarteRen.WF.Controls.Windows.Forms;

namespace GarteRen.WF.Controls
{
    internal class OwnerDataCallback : CleanerBase, NativeMethods.IOwnerDataCallback
    {
        private ListViewFresh _lvf;
        private int[][] _indexesMapGroupsMembers;

        internal OwnerDataCallback(ListViewFresh lvf)
        {
            _lvf = lvf;
        }

        protected override void Clean()
        {
            // Drops the control reference when cleaned, so the callback no longer holds on to the
            // control.
            _lvf = null;
        }

        internal void SetIndexesMapGroupsMembers(int[][] values)
        {
            _indexesMapGroupsMembers = values;
        }

        internal int[][] GetIndexesMapGroupsMembers()
        {
            return _indexesMapGroupsMembers;
        }


        #region << NativeMethods.IOwnerDataCallback >>

        public void GetItemPosition(int i, out NativeMethods.POINT pt)
        {
            throw new NotSupportedException();
        }

        public void SetItemPosition(int i, NativeMethods.POINT pt)
        {
            throw new NotSupportedException();
        }

        public void GetItemInGroup(int groupIndex, int n, out int itemIndex)
        {
            // For example, with the map [[0,2],[1]], groupIndex 0 and n 1 give item 2. Indexes
            // outside the map throw, and a map that was never set throws on access.
            itemIndex = _indexesMapGroupsMembers[groupIndex][n];
        }

        public void GetItemGroup(int itemIndex, int occurrenceCount, out int groupIndex)
        {
            // Zero is the fallback when the item index is past the item count, when the item has
            // no group, or when no group ID matches.
            groupIndex = 0;

            if (_lvf.Items.Count > itemIndex && _lvf.Items[itemIndex].Group != null)
            {
                // Groups are matched by native ID, and the position found in Groups is returned.
                var nativeGroupId = ListViewGroupEx.GetId(_lvf.Items[itemIndex].Group);

                for (int i = 0; i < _lvf.Groups.Count; i++)
                {
                    if (ListViewGroupEx.GetId(_lvf.Groups[i]) == nativeGroupId)
                    {
                        groupIndex = i;
                        break;
                    }
                }
            }
        }

        public void GetItemGroupCount(int itemIndex, out int occurrenceCount)
        {
            // Reporting one occurrence per item means the occurrenceCount argument of GetItemGroup
            // is never used.
            occurrenceCount = 1;
        }

        public void OnCacheHint(NativeMethods.LVITEMINDEX from, NativeMethods.LVITEMINDEX to)
        { }

        #endregion
    }
}
