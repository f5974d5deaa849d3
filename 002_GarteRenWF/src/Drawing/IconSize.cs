namespace GarteRen.WF.Drawing
{
    /// <summary>
    /// The size of a shell icon; the values are the SHGetFileInfo flags SHGFI_LARGEICON and
    /// SHGFI_SMALLICON.
    /// </summary>
    public enum IconSize
    {
        Large = 0x000,
        Small = 0x001
    }
}
