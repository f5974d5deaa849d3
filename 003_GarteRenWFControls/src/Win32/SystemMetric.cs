namespace GarteRen.WF.Controls.Win32 {
    /// <summary>
    /// Indexes for GetSystemMetrics.
    /// </summary>
    internal enum SystemMetric {
        SM_CXBORDER = 5
    }
}
