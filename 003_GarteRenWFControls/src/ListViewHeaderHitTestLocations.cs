using System;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Where a point lies relative to a header control (the HHT_* flags of HDHITTESTINFO).
    /// </summary>
    [Flags]
    internal enum ListViewHeaderHitTestLocations
    {
        NoWhere = 0x0001,
        OnHeader = 0x0002,
        OnDivider = 0x0004,
        OnDividerOpen = 0x0008,
        Above = 0x0100,
        Below = 0x0200,
        ToRight = 0x0400,
        ToLeft = 0x0800
    }
}
