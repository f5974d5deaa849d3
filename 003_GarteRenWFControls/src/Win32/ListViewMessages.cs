namespace GarteRen.WF.Controls.Win32
{
    /// <summary>
    /// Messages of the list view control and of its header control (LVM_*, HDM_*, and the
    /// WM_GETFONT/WM_SETFONT that a header answers).
    /// </summary>
    internal enum ListViewMessages
    {
        Header_SetFont = 0x0030,
        Header_GetFont = 0x0031,
        LVM_GETHEADER = 0x1000 + 31,
        Header_GetItemCount = 0x1200 + 0,
        Header_Layout = 0x1200 + 5,
        Header_HitTest = 0x1200 + 6,
        Header_OrderToIndex = 0x1200 + 15
    }
}
