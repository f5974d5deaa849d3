using System;
using System.Windows.Forms;

namespace GarteRen.WF.Controls.Windows.Forms
{
    /// <summary>
    /// Extension methods for tool strips.
    /// </summary>
    internal static class ToolStripEx
    {
        /// <summary>
        /// Widens item so that it fills the room the other shown items of toolStrip leave in a
        /// horizontal strip, e.g. a profile combo box beside three buttons.
        /// </summary>
        internal static void SpringItem(ToolStrip toolStrip, ToolStripItem item)
        {
            int width = toolStrip.DisplayRectangle.Width - item.Margin.Horizontal;

            foreach (ToolStripItem other in toolStrip.Items)
            {
                if (other != item && other.Available && !other.IsOnOverflow)
                {
                    width -= other.Width + other.Margin.Horizontal;
                }
            }

            if (toolStrip.OverflowButton.Visible)
            {
                width -= toolStrip.OverflowButton.Width + toolStrip.OverflowButton.Margin.Horizontal;
            }

            item.AutoSize = false;
            item.Width = Math.Max(width, item.Height);
        }
    }
}
