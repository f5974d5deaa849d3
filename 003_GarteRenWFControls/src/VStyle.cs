/*
 * Maps each color scheme and dock side to a 14x14 hide-button image. The static constructor fills
 * one shared dictionary once, before first use. Each key is the scheme name followed by the dock
 * style name. GetImageHideButton builds the same key and returns null for any pair not stored.
 * Left, Fill and None share one image per scheme, and Olive reuses the Gold images.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
    internal class VStyle : VisualStyle
    {
        /// <summary>
        /// Key example: Schemes.Blue with DockStyle.Top gives "BlueTop". Only the static
        /// constructor writes to this dictionary; afterwards it is only read.
        /// </summary>
        private static Dictionary<string, Image> _imageHideButton =
            new Dictionary<string, Image>();

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each scheme and dock pair may be added only
        /// once. A repeated pair would make type initialization fail.
        /// </summary>
        static VStyle()
        {
            // Each left image is read once into a local, so the Left, Fill and None entries of a
            // scheme hold the same Image instance.
            Image imageLeftBlue = Properties.Resources.roll_left_blue_14x14;
            Image imageLeftGold = Properties.Resources.roll_left_gold_14x14;
            Image imageLeftSilver = Properties.Resources.roll_left_silver_14x14;

            _imageHideButton.Add(Schemes.Blue.ToString() + DockStyle.Left.ToString(), imageLeftBlue);
            _imageHideButton.Add(Schemes.Blue.ToString() + DockStyle.Fill.ToString(), imageLeftBlue);
            _imageHideButton.Add(Schemes.Blue.ToString() + DockStyle.None.ToString(), imageLeftBlue);
            _imageHideButton.Add(Schemes.Blue.ToString() + DockStyle.Top.ToString(), Properties.Resources.roll_top_blue_14x14);
            _imageHideButton.Add(Schemes.Blue.ToString() + DockStyle.Right.ToString(), Properties.Resources.roll_right_blue_14x14);
            _imageHideButton.Add(Schemes.Blue.ToString() + DockStyle.Bottom.ToString(), Properties.Resources.roll_bottom_blue_14x14);

            _imageHideButton.Add(Schemes.Gold.ToString() + DockStyle.Left.ToString(), imageLeftGold);
            _imageHideButton.Add(Schemes.Gold.ToString() + DockStyle.Fill.ToString(), imageLeftGold);
            _imageHideButton.Add(Schemes.Gold.ToString() + DockStyle.None.ToString(), imageLeftGold);
            _imageHideButton.Add(Schemes.Gold.ToString() + DockStyle.Top.ToString(), Properties.Resources.roll_top_gold_14x14);
            _imageHideButton.Add(Schemes.Gold.ToString() + DockStyle.Right.ToString(), Properties.Resources.roll_right_gold_14x14);
            _imageHideButton.Add(Schemes.Gold.ToString() + DockStyle.Bottom.ToString(), Properties.Resources.roll_bottom_gold_14x14);

            // The Olive entries read the Gold entries by key. This block must stay after the Gold
            // block, or the indexer throws KeyNotFoundException.
            _imageHideButton.Add(Schemes.Olive.ToString() + DockStyle.Left.ToString(), _imageHideButton[Schemes.Gold.ToString() + DockStyle.Left.ToString()]);
            _imageHideButton.Add(Schemes.Olive.ToString() + DockStyle.Fill.ToString(), _imageHideButton[Schemes.Gold.ToString() + DockStyle.Fill.ToString()]);
            _imageHideButton.Add(Schemes.Olive.ToString() + DockStyle.None.ToString(), _imageHideButton[Schemes.Gold.ToString() + DockStyle.None.ToString()]);
            _imageHideButton.Add(Schemes.Olive.ToString() + DockStyle.Top.ToString(), _imageHideButton[Schemes.Gold.ToString() + DockStyle.Top.ToString()]);
            _imageHideButton.Add(Schemes.Olive.ToString() + DockStyle.Right.ToString(), _imageHideButton[Schemes.Gold.ToString() + DockStyle.Right.ToString()]);
            _imageHideButton.Add(Schemes.Olive.ToString() + DockStyle.Bottom.ToString(), _imageHideButton[Schemes.Gold.ToString() + DockStyle.Bottom.ToString()]);

            _imageHideButton.Add(Schemes.Silver.ToString() + DockStyle.Left.ToString(), imageLeftSilver);
            _imageHideButton.Add(Schemes.Silver.ToString() + DockStyle.Fill.ToString(), imageLeftSilver);
            _imageHideButton.Add(Schemes.Silver.ToString() + DockStyle.None.ToString(), imageLeftSilver);
            _imageHideButton.Add(Schemes.Silver.ToString() + DockStyle.Top.ToString(), Properties.Resources.roll_top_silver_14x14);
            _imageHideButton.Add(Schemes.Silver.ToString() + DockStyle.Right.ToString(), Properties.Resources.roll_right_silver_14x14);
            _imageHideButton.Add(Schemes.Silver.ToString() + DockStyle.Bottom.ToString(), Properties.Resources.roll_bottom_silver_14x14);
        }

        /// <summary>
        /// Schemes.Undefined has no entries, so it gets null, as does any scheme or dock value not
        /// added above. Callers must handle a null result.
        /// </summary>
        internal static Image GetImageHideButton(Schemes scheme, DockStyle dockStyle)
        {
            if (!_imageHideButton.ContainsKey(scheme.ToString() + dockStyle.ToString()))
                return null;

            return _imageHideButton[scheme.ToString() + dockStyle.ToString()];
        }
    }
}
