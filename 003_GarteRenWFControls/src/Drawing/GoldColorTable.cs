/*
 * Supplies a fixed palette for ToolStrip painting by overriding ProfessionalColorTable members.
 * Each member builds its colour from constant ARGB components on every read, and members that
 * return base keep the stock ProfessionalColorTable colour. GradientColor reads only
 * ToolStripGradientBegin, Middle and End from any colour table, so of this class only those three
 * can become a GradientColor's colours. The other members are read by any
 * ToolStripProfessionalRenderer given this table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Controls.Drawing
{
    /// <summary>
    /// Mixes fixed values with base values. Where a button state's begin, middle and end stops are
    /// the same colour, that state paints as a flat fill instead of a gradient.
    /// </summary>
    internal class GoldColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// The same public constant, with the same value, is declared in SilverColorTable.
        /// </summary>
        public const int ICON_WELL_GRADIENT_WIDTH = 12;

        /// <summary>
        /// The checked, pressed and selected button gradients each use one colour for all three
        /// stops, so each of these states fills flat.
        /// </summary>
        public override Color ButtonCheckedGradientBegin => Color.FromArgb(225, 230, 232);

        public override Color ButtonCheckedGradientEnd => Color.FromArgb(225, 230, 232);

        public override Color ButtonCheckedGradientMiddle => Color.FromArgb(225, 230, 232);

        /// <summary>
        /// This member and the other overrides that return base behave exactly as if they were not
        /// overridden.
        /// </summary>
        public override Color ButtonCheckedHighlight => base.ButtonCheckedHighlight;

        public override Color ButtonCheckedHighlightBorder => base.ButtonCheckedHighlightBorder;

        public override Color ButtonPressedBorder => base.ButtonPressedBorder;

        public override Color ButtonPressedGradientBegin => Color.FromArgb(152, 181, 226);

        public override Color ButtonPressedGradientEnd => Color.FromArgb(152, 181, 226);

        public override Color ButtonPressedGradientMiddle => Color.FromArgb(152, 181, 226);

        public override Color ButtonSelectedGradientBegin => Color.FromArgb(193, 210, 238);

        public override Color ButtonSelectedGradientEnd => Color.FromArgb(193, 210, 238);

        public override Color ButtonSelectedGradientMiddle => Color.FromArgb(193, 210, 238);

        /// <summary>
        /// Same components as the checked-button gradient, so the check background matches the
        /// checked-button fill.
        /// </summary>
        public override Color CheckBackground => Color.FromArgb(225, 230, 232);

        public override Color CheckPressedBackground => base.CheckPressedBackground;

        public override Color ButtonPressedHighlight => base.ButtonPressedHighlight;

        public override Color ButtonPressedHighlightBorder => base.ButtonPressedHighlightBorder;

        public override Color ButtonSelectedBorder => base.ButtonSelectedBorder;

        public override Color ButtonSelectedHighlight => base.ButtonSelectedHighlight;

        public override Color ButtonSelectedHighlightBorder => base.ButtonSelectedHighlightBorder;

        public override Color CheckSelectedBackground => base.CheckSelectedBackground;

        public override Color GripDark => base.GripDark;

        /// <summary>
        /// GripLight and SeparatorLight share the same components.
        /// </summary>
        public override Color GripLight => Color.FromArgb(255, 255, 255);

        /// <summary>
        /// The image margin gradient has three distinct stops, and the revealed margin below has
        /// its own set.
        /// </summary>
        public override Color ImageMarginGradientBegin => Color.FromArgb(254, 254, 251);

        public override Color ImageMarginGradientEnd => Color.FromArgb(189, 189, 163);

        public override Color ImageMarginGradientMiddle => Color.FromArgb(236, 231, 224);

        public override Color ImageMarginRevealedGradientBegin => Color.FromArgb(247, 246, 239);

        public override Color ImageMarginRevealedGradientEnd => Color.FromArgb(230, 227, 210);

        public override Color ImageMarginRevealedGradientMiddle => Color.FromArgb(242, 240, 228);

        public override Color MenuBorder => Color.FromArgb(138, 134, 122);

        public override Color MenuItemBorder => Color.FromArgb(49, 106, 197);

        /// <summary>
        /// Pressed menu items take their begin and end stops from here but their middle stop from
        /// base, so one gradient mixes fixed and stock colours.
        /// </summary>
        public override Color MenuItemPressedGradientBegin => Color.FromArgb(252, 252, 249);

        public override Color MenuItemPressedGradientEnd => Color.FromArgb(246, 244, 236);

        public override Color MenuItemPressedGradientMiddle => base.MenuItemPressedGradientMiddle;

        /// <summary>
        /// Same components as the selected-button gradient stops.
        /// </summary>
        public override Color MenuItemSelected => Color.FromArgb(193, 210, 238);

        public override Color MenuItemSelectedGradientBegin => base.MenuItemSelectedGradientBegin;

        public override Color MenuItemSelectedGradientEnd => base.MenuItemSelectedGradientEnd;

        public override Color MenuStripGradientBegin => Color.FromArgb(229, 229, 215);

        public override Color MenuStripGradientEnd => Color.FromArgb(244, 242, 232);

        public override Color OverflowButtonGradientBegin => Color.FromArgb(243, 242, 240);

        public override Color OverflowButtonGradientEnd => Color.FromArgb(146, 146, 118);

        public override Color OverflowButtonGradientMiddle => Color.FromArgb(226, 225, 219);

        public override Color RaftingContainerGradientBegin => base.RaftingContainerGradientBegin;

        public override Color RaftingContainerGradientEnd => base.RaftingContainerGradientEnd;

        public override Color SeparatorDark => Color.FromArgb(197, 194, 184);

        public override Color SeparatorLight => Color.FromArgb(255, 255, 255);

        public override Color StatusStripGradientBegin => base.StatusStripGradientBegin;

        public override Color StatusStripGradientEnd => base.StatusStripGradientEnd;

        public override Color ToolStripBorder => Color.FromArgb(163, 163, 124);

        /// <summary>
        /// The content panel's begin and end reuse the components of ToolStripGradientBegin and
        /// ToolStripGradientEnd below.
        /// </summary>
        public override Color ToolStripContentPanelGradientBegin => Color.FromArgb(250, 249, 245);

        public override Color ToolStripContentPanelGradientEnd => Color.FromArgb(192, 192, 168);

        /// <summary>
        /// Same components as MenuItemPressedGradientBegin.
        /// </summary>
        public override Color ToolStripDropDownBackground => Color.FromArgb(252, 252, 249);

        /// <summary>
        /// These three values are the ones GradientColor reads as its begin, middle and end colours
        /// when given this table.
        /// </summary>
        public override Color ToolStripGradientBegin => Color.FromArgb(250, 249, 245);

        public override Color ToolStripGradientEnd => Color.FromArgb(192, 192, 168);

        public override Color ToolStripGradientMiddle => Color.FromArgb(235, 231, 224);

        public override Color ToolStripPanelGradientBegin => base.ToolStripPanelGradientBegin;

        public override Color ToolStripPanelGradientEnd => base.ToolStripPanelGradientEnd;
    }
}
