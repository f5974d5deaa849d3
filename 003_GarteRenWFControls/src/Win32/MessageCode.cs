namespace GarteRen.WF.Controls.Win32 {
    /// <summary>
    /// Window messages handled by the header of ListViewFresh.
    /// </summary>
    internal enum MessageCode {
        WM_NCCALCSIZE = 0x0083,
        WM_MOUSEMOVE = 0x0200,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_LBUTTONDBLCLK = 0x0203,
        WM_RBUTTONUP = 0x0205,
        WM_MOUSELEAVE = 0x02A3
    }
}
