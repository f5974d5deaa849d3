using System;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// <para>Provides data relevant to the events <see cref="ListViewFresh.Virtual Events.RetrieveVirtualMap" />.</para>
    /// </summary>
    public class ListViewFreshVirtualMapEventsArgs : EventArgs
    {
        internal ListViewFreshVirtualMapEventsArgs()
        {
        }

        /// <summary>
        /// Gets or sets the indexes of the items in the groups.
        /// </summary>
        public int[][] IndexesMapGroupsMembers { get; set; }
    }
}
