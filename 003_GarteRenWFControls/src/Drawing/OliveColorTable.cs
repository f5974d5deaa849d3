/*
 * Supplies the olive palette for ToolStrip painting: every override of
 * ProfessionalColorTable returns constant ARGB components, as in SilverColorTable. GradientColor
 * reads only ToolStripGradientBegin, Middle and End from a colour table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Controls.Drawing
{
    /// <summary>
    /// Overrides only colours, so every member not overridden here keeps the value of
    /// ProfessionalColorTable. Each getter builds its colour anew from three components, which
    /// makes it opaque (alpha 255); nothing is cached.
    /// </summary>
    internal class OliveColorTable : ProfessionalColorTable
    {
        public const int ICON_WELL_GRADIENT_WIDTH = 12;

        /// <summary>
        /// Hover fill of a button. ButtonCheckedHighlight returns the same 223,228,205, so a
        /// checked button and a hovered one get one fill.
        /// </summary>
        public override Color ButtonSelectedHighlight => Color.FromArgb(223, 228, 205);

        /// <summary>
        /// The dark olive 63,93,56 also edges pressed and selected buttons and menu items, so all
        /// hover and press borders match.
        /// </summary>
        public override Color ButtonSelectedHighlightBorder => Color.FromArgb(63, 93, 56);

        public override Color ButtonPressedHighlight => Color.FromArgb(200, 209, 175);

        /// <summary>
        /// The mid olive 96,128,88 recurs for the checked highlight border, SeparatorDark and
        /// ToolStripBorder.
        /// </summary>
        public override Color ButtonPressedHighlightBorder => Color.FromArgb(96, 128, 88);

        public override Color ButtonCheckedHighlight => Color.FromArgb(223, 228, 205);

        public override Color ButtonCheckedHighlightBorder => Color.FromArgb(96, 128, 88);

        public override Color ButtonPressedBorder => Color.FromArgb(63, 93, 56);

        public override Color ButtonSelectedBorder => Color.FromArgb(63, 93, 56);

        /// <summary>
        /// Begin, Middle and End form a three-stop orange gradient: checked runs from 255,223,154
        /// through 255,195,116 to 255,166,76.
        /// </summary>
        public override Color ButtonCheckedGradientBegin => Color.FromArgb(255, 223, 154);

        public override Color ButtonCheckedGradientMiddle => Color.FromArgb(255, 195, 116);

        public override Color ButtonCheckedGradientEnd => Color.FromArgb(255, 166, 76);

        public override Color ButtonSelectedGradientBegin => Color.FromArgb(255, 255, 222);

        public override Color ButtonSelectedGradientMiddle => Color.FromArgb(255, 225, 172);

        public override Color ButtonSelectedGradientEnd => Color.FromArgb(255, 203, 136);

        /// <summary>
        /// Pressed runs the other way, from the strongest orange 254,128,62 back to 255,223,154,
        /// the colour where the checked gradient begins.
        /// </summary>
        public override Color ButtonPressedGradientBegin => Color.FromArgb(254, 128, 62);

        public override Color ButtonPressedGradientMiddle => Color.FromArgb(255, 177, 109);

        public override Color ButtonPressedGradientEnd => Color.FromArgb(255, 223, 154);

        /// <summary>
        /// CheckSelectedBackground and CheckPressedBackground both reuse 254,128,62, the first stop
        /// of the pressed button gradient.
        /// </summary>
        public override Color CheckBackground => Color.FromArgb(255, 192, 111);

        public override Color CheckSelectedBackground => Color.FromArgb(254, 128, 62);

        public override Color CheckPressedBackground => Color.FromArgb(254, 128, 62);

        /// <summary>
        /// GripDark 81,94,51 against a pure white GripLight gives the move grip its two tones.
        /// </summary>
        public override Color GripDark => Color.FromArgb(81, 94, 51);

        public override Color GripLight => Color.FromArgb(255, 255, 255);

        /// <summary>
        /// The image margin takes the same three stops as ToolStripGradient: 255,255,237,
        /// 206,220,167 and 181,196,143.
        /// </summary>
        public override Color ImageMarginGradientBegin => Color.FromArgb(255, 255, 237);

        public override Color ImageMarginGradientMiddle => Color.FromArgb(206, 220, 167);

        public override Color ImageMarginGradientEnd => Color.FromArgb(181, 196, 143);

        public override Color ImageMarginRevealedGradientBegin => Color.FromArgb(230, 230, 209);

        public override Color ImageMarginRevealedGradientMiddle => Color.FromArgb(186, 201, 143);

        public override Color ImageMarginRevealedGradientEnd => Color.FromArgb(152, 173, 108);

        /// <summary>
        /// The menu strip, rafting container, status strip, content panel and panel all fade
        /// between the same two stops, 217,217,167 and 242,241,228.
        /// </summary>
        public override Color MenuStripGradientBegin => Color.FromArgb(217, 217, 167);

        public override Color MenuStripGradientEnd => Color.FromArgb(242, 241, 228);

        public override Color MenuItemSelected => Color.FromArgb(255, 238, 194);

        public override Color MenuItemBorder => Color.FromArgb(63, 93, 56);

        public override Color MenuBorder => Color.FromArgb(117, 141, 94);

        /// <summary>
        /// Same begin and end as ButtonSelectedGradient, so a hovered menu item matches a hovered
        /// button but without its middle stop.
        /// </summary>
        public override Color MenuItemSelectedGradientBegin => Color.FromArgb(255, 255, 222);

        public override Color MenuItemSelectedGradientEnd => Color.FromArgb(255, 203, 136);

        public override Color MenuItemPressedGradientBegin => Color.FromArgb(237, 240, 214);

        public override Color MenuItemPressedGradientMiddle => Color.FromArgb(186, 201, 143);

        public override Color MenuItemPressedGradientEnd => Color.FromArgb(181, 196, 143);

        public override Color RaftingContainerGradientBegin => Color.FromArgb(217, 217, 167);

        public override Color RaftingContainerGradientEnd => Color.FromArgb(242, 241, 228);

        /// <summary>
        /// SeparatorDark and SeparatorLight pair the mid olive with a near-white 244,247,222.
        /// </summary>
        public override Color SeparatorDark => Color.FromArgb(96, 128, 88);

        public override Color SeparatorLight => Color.FromArgb(244, 247, 222);

        public override Color StatusStripGradientBegin => Color.FromArgb(217, 217, 167);

        public override Color StatusStripGradientEnd => Color.FromArgb(242, 241, 228);

        public override Color ToolStripBorder => Color.FromArgb(96, 128, 88);

        public override Color ToolStripDropDownBackground => Color.FromArgb(244, 244, 238);

        public override Color ToolStripGradientBegin => Color.FromArgb(255, 255, 237);

        public override Color ToolStripGradientMiddle => Color.FromArgb(206, 220, 167);

        public override Color ToolStripGradientEnd => Color.FromArgb(181, 196, 143);

        public override Color ToolStripContentPanelGradientBegin => Color.FromArgb(217, 217, 167);

        public override Color ToolStripContentPanelGradientEnd => Color.FromArgb(242, 241, 228);

        public override Color ToolStripPanelGradientBegin => Color.FromArgb(217, 217, 167);

        public override Color ToolStripPanelGradientEnd => Color.FromArgb(242, 241, 228);

        /// <summary>
        /// The overflow button darkens from 186,204,150 to 96,119,107, which is the darkest
        /// gradient stop in this table.
        /// </summary>
        public override Color OverflowButtonGradientBegin => Color.FromArgb(186, 204, 150);

        public override Color OverflowButtonGradientMiddle => Color.FromArgb(141, 160, 107);

        public override Color OverflowButtonGradientEnd => Color.FromArgb(96, 119, 107);
    }
}
