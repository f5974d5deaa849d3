/*
 * Supplies the blue palette for ToolStrip painting: every override of
 * ProfessionalColorTable returns constant ARGB components, as in SilverColorTable. GradientColor
 * reads only ToolStripGradientBegin, Middle and End from a colour table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Controls.Drawing
{
    internal class BlueColorTable : ProfessionalColorTable
    {
        public const int ICON_WELL_GRADIENT_WIDTH = 12;

        public override Color ButtonSelectedHighlight => Color.FromArgb(195, 211, 237);

        public override Color ButtonSelectedHighlightBorder => Color.FromArgb(0, 0, 128);

        public override Color ButtonPressedHighlight => Color.FromArgb(152, 181, 226);

        public override Color ButtonPressedHighlightBorder => Color.FromArgb(51, 94, 168);

        public override Color ButtonCheckedHighlight => Color.FromArgb(195, 211, 237);

        public override Color ButtonCheckedHighlightBorder => Color.FromArgb(51, 94, 168);

        public override Color ButtonPressedBorder => Color.FromArgb(0, 0, 128);

        public override Color ButtonSelectedBorder => Color.FromArgb(0, 0, 128);

        public override Color ButtonCheckedGradientBegin => Color.FromArgb(255, 223, 154);

        public override Color ButtonCheckedGradientMiddle => Color.FromArgb(255, 195, 116);

        public override Color ButtonCheckedGradientEnd => Color.FromArgb(255, 166, 76);

        public override Color ButtonSelectedGradientBegin => Color.FromArgb(255, 255, 222);

        public override Color ButtonSelectedGradientMiddle => Color.FromArgb(255, 225, 172);

        public override Color ButtonSelectedGradientEnd => Color.FromArgb(255, 203, 136);

        public override Color ButtonPressedGradientBegin => Color.FromArgb(254, 128, 62);

        public override Color ButtonPressedGradientMiddle => Color.FromArgb(255, 177, 109);

        public override Color ButtonPressedGradientEnd => Color.FromArgb(255, 223, 154);

        public override Color CheckBackground => Color.FromArgb(255, 192, 111);

        public override Color CheckSelectedBackground => Color.FromArgb(254, 128, 62);

        public override Color CheckPressedBackground => Color.FromArgb(254, 128, 62);

        public override Color GripDark => Color.FromArgb(39, 65, 118);

        public override Color GripLight => Color.FromArgb(255, 255, 255);

        public override Color ImageMarginGradientBegin => Color.FromArgb(227, 239, 255);

        public override Color ImageMarginGradientMiddle => Color.FromArgb(203, 225, 252);

        public override Color ImageMarginGradientEnd => Color.FromArgb(123, 164, 224);

        public override Color ImageMarginRevealedGradientBegin => Color.FromArgb(203, 221, 246);

        public override Color ImageMarginRevealedGradientMiddle => Color.FromArgb(161, 197, 249);

        public override Color ImageMarginRevealedGradientEnd => Color.FromArgb(114, 155, 215);

        public override Color MenuStripGradientBegin => Color.FromArgb(158, 190, 245);

        public override Color MenuStripGradientEnd => Color.FromArgb(196, 218, 250);

        public override Color MenuItemSelected => Color.FromArgb(255, 238, 194);

        public override Color MenuItemBorder => Color.FromArgb(0, 0, 128);

        public override Color MenuBorder => Color.FromArgb(0, 45, 150);

        public override Color MenuItemSelectedGradientBegin => Color.FromArgb(255, 255, 222);

        public override Color MenuItemSelectedGradientEnd => Color.FromArgb(255, 203, 136);

        public override Color MenuItemPressedGradientBegin => Color.FromArgb(227, 239, 255);

        public override Color MenuItemPressedGradientMiddle => Color.FromArgb(161, 197, 249);

        public override Color MenuItemPressedGradientEnd => Color.FromArgb(123, 164, 224);

        public override Color RaftingContainerGradientBegin => Color.FromArgb(158, 190, 245);

        public override Color RaftingContainerGradientEnd => Color.FromArgb(196, 218, 250);

        public override Color SeparatorDark => Color.FromArgb(106, 140, 203);

        public override Color SeparatorLight => Color.FromArgb(241, 249, 255);

        public override Color StatusStripGradientBegin => Color.FromArgb(158, 190, 245);

        public override Color StatusStripGradientEnd => Color.FromArgb(196, 218, 250);

        public override Color ToolStripBorder => Color.FromArgb(59, 97, 156);

        public override Color ToolStripDropDownBackground => Color.FromArgb(246, 246, 246);

        public override Color ToolStripGradientBegin => Color.FromArgb(227, 239, 255);

        public override Color ToolStripGradientMiddle => Color.FromArgb(203, 225, 252);

        public override Color ToolStripGradientEnd => Color.FromArgb(123, 164, 224);

        public override Color ToolStripContentPanelGradientBegin => Color.FromArgb(158, 190, 245);

        public override Color ToolStripContentPanelGradientEnd => Color.FromArgb(196, 218, 250);

        public override Color ToolStripPanelGradientBegin => Color.FromArgb(158, 190, 245);

        public override Color ToolStripPanelGradientEnd => Color.FromArgb(196, 218, 250);

        public override Color OverflowButtonGradientBegin => Color.FromArgb(127, 177, 250);

        public override Color OverflowButtonGradientMiddle => Color.FromArgb(82, 127, 208);

        public override Color OverflowButtonGradientEnd => Color.FromArgb(0, 53, 145);
    }
}
