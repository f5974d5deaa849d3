namespace GarteRen.WF.Controls.Windows.Forms
{
    /// <summary>
    /// Helpers for hash codes of the controls' settings.
    /// </summary>
    internal static class WindowsFormsUtils
    {
        /// <summary>
        /// Rotates the bits of value left by the given number of places (modulo 32), e.g.
        /// RotateLeft(1, 33) is 2.
        /// </summary>
        internal static int RotateLeft(int value, int nBits)
        {
            nBits %= 32;
            return (int)(((uint)value << nBits) | ((uint)value >> (32 - nBits)));
        }
    }
}
