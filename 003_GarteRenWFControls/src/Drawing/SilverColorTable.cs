/*
 * Supplies a fixed ProfessionalColorTable palette in which every override returns constant ARGB
 * components and none defers to base. Many members share components, so the same background,
 * border and gradient values recur across menu strips, status strips, panels and buttons. Changing
 * one shared colour usually means changing every member that repeats it. GradientColor reads only
 * ToolStripGradientBegin, Middle and End from a colour table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Controls.Drawing
{
    /// <summary>
    /// Unlike GoldColorTable, no member here returns the base value, and declaration order has no
    /// effect on which colour a member supplies.
    /// </summary>
    internal class SilverColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Same public constant and value as in GoldColorTable.
        /// </summary>
        public const int ICON_WELL_GRADIENT_WIDTH = 12;

        /// <summary>
        /// ButtonCheckedHighlight repeats these components. ButtonSelectedHighlightBorder shares
        /// its value with ButtonPressedBorder, ButtonSelectedBorder and MenuItemBorder.
        /// </summary>
        public override Color ButtonSelectedHighlight => Color.FromArgb(231, 232, 235);

        public override Color ButtonSelectedHighlightBorder => Color.FromArgb(75, 75, 111);

        /// <summary>
        /// ButtonPressedHighlightBorder and ButtonCheckedHighlightBorder share one value.
        /// </summary>
        public override Color ButtonPressedHighlight => Color.FromArgb(215, 216, 222);

        public override Color ButtonPressedHighlightBorder => Color.FromArgb(178, 180, 191);

        public override Color ButtonCheckedHighlight => Color.FromArgb(231, 232, 235);

        public override Color ButtonCheckedHighlightBorder => Color.FromArgb(178, 180, 191);

        public override Color ButtonPressedBorder => Color.FromArgb(75, 75, 111);

        public override Color ButtonSelectedBorder => Color.FromArgb(75, 75, 111);

        /// <summary>
        /// The checked, selected and pressed button gradients each have three distinct stops, and
        /// the pressed gradient ends on the checked gradient's begin value.
        /// </summary>
        public override Color ButtonCheckedGradientBegin => Color.FromArgb(255, 223, 154);

        public override Color ButtonCheckedGradientMiddle => Color.FromArgb(255, 195, 116);

        public override Color ButtonCheckedGradientEnd => Color.FromArgb(255, 166, 76);

        public override Color ButtonSelectedGradientBegin => Color.FromArgb(255, 255, 222);

        public override Color ButtonSelectedGradientMiddle => Color.FromArgb(255, 225, 172);

        public override Color ButtonSelectedGradientEnd => Color.FromArgb(255, 203, 136);

        /// <summary>
        /// ButtonPressedGradientBegin shares its components with CheckSelectedBackground and
        /// CheckPressedBackground.
        /// </summary>
        public override Color ButtonPressedGradientBegin => Color.FromArgb(254, 128, 62);

        public override Color ButtonPressedGradientMiddle => Color.FromArgb(255, 177, 109);

        public override Color ButtonPressedGradientEnd => Color.FromArgb(255, 223, 154);

        public override Color CheckBackground => Color.FromArgb(255, 192, 111);

        public override Color CheckSelectedBackground => Color.FromArgb(254, 128, 62);

        public override Color CheckPressedBackground => Color.FromArgb(254, 128, 62);

        public override Color GripDark => Color.FromArgb(84, 84, 117);

        public override Color GripLight => Color.FromArgb(255, 255, 255);

        /// <summary>
        /// The image margin gradient uses exactly the ToolStripGradientBegin, Middle and End
        /// components. Editing one set without the other makes the margin and the strip differ.
        /// </summary>
        public override Color ImageMarginGradientBegin => Color.FromArgb(249, 249, 255);

        public override Color ImageMarginGradientMiddle => Color.FromArgb(225, 226, 236);

        public override Color ImageMarginGradientEnd => Color.FromArgb(147, 145, 176);

        public override Color ImageMarginRevealedGradientBegin => Color.FromArgb(215, 215, 226);

        /// <summary>
        /// Same components as MenuItemPressedGradientMiddle.
        /// </summary>
        public override Color ImageMarginRevealedGradientMiddle => Color.FromArgb(184, 185, 202);

        public override Color ImageMarginRevealedGradientEnd => Color.FromArgb(118, 116, 151);

        /// <summary>
        /// This begin/end pair recurs in the RaftingContainer, StatusStrip, ToolStripContentPanel
        /// and ToolStripPanel gradients.
        /// </summary>
        public override Color MenuStripGradientBegin => Color.FromArgb(215, 215, 229);

        public override Color MenuStripGradientEnd => Color.FromArgb(243, 243, 247);

        public override Color MenuItemSelected => Color.FromArgb(255, 238, 194);

        public override Color MenuItemBorder => Color.FromArgb(75, 75, 111);

        /// <summary>
        /// MenuBorder and ToolStripBorder share one value.
        /// </summary>
        public override Color MenuBorder => Color.FromArgb(124, 124, 148);

        /// <summary>
        /// Same components as ButtonSelectedGradientBegin and ButtonSelectedGradientEnd, so a
        /// selected menu item uses the outer stops of the selected-button gradient.
        /// </summary>
        public override Color MenuItemSelectedGradientBegin => Color.FromArgb(255, 255, 222);

        public override Color MenuItemSelectedGradientEnd => Color.FromArgb(255, 203, 136);

        public override Color MenuItemPressedGradientBegin => Color.FromArgb(232, 233, 242);

        public override Color MenuItemPressedGradientMiddle => Color.FromArgb(184, 185, 202);

        public override Color MenuItemPressedGradientEnd => Color.FromArgb(172, 170, 194);

        public override Color RaftingContainerGradientBegin => Color.FromArgb(215, 215, 229);

        public override Color RaftingContainerGradientEnd => Color.FromArgb(243, 243, 247);

        public override Color SeparatorDark => Color.FromArgb(110, 109, 143);

        /// <summary>
        /// GripLight and SeparatorLight share the same components.
        /// </summary>
        public override Color SeparatorLight => Color.FromArgb(255, 255, 255);

        public override Color StatusStripGradientBegin => Color.FromArgb(215, 215, 229);

        public override Color StatusStripGradientEnd => Color.FromArgb(243, 243, 247);

        public override Color ToolStripBorder => Color.FromArgb(124, 124, 148);

        public override Color ToolStripDropDownBackground => Color.FromArgb(253, 250, 255);

        /// <summary>
        /// These three values are the ones GradientColor reads as its begin, middle and end colours
        /// when given this table.
        /// </summary>
        public override Color ToolStripGradientBegin => Color.FromArgb(249, 249, 255);

        public override Color ToolStripGradientMiddle => Color.FromArgb(225, 226, 236);

        public override Color ToolStripGradientEnd => Color.FromArgb(147, 145, 176);

        public override Color ToolStripContentPanelGradientBegin => Color.FromArgb(215, 215, 229);

        public override Color ToolStripContentPanelGradientEnd => Color.FromArgb(243, 243, 247);

        public override Color ToolStripPanelGradientBegin => Color.FromArgb(215, 215, 229);

        public override Color ToolStripPanelGradientEnd => Color.FromArgb(243, 243, 247);

        /// <summary>
        /// The overflow button gradient has three stops that no other member shares.
        /// </summary>
        public override Color OverflowButtonGradientBegin => Color.FromArgb(186, 185, 206);

        public override Color OverflowButtonGradientMiddle => Color.FromArgb(156, 155, 180);

        public override Color OverflowButtonGradientEnd => Color.FromArgb(118, 116, 146);
    }
}
