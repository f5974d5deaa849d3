using System;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The state flags of a list view group (LVGS_* of comctl32).
    /// </summary>
    [Flags]
    public enum GroupState
    {
        LVGS_NORMAL = 0x00,
        LVGS_COLLAPSED = 0x01,
        LVGS_FOCUSED = 0x10,
        LVGS_SELECTED = 0x20
    }
}
