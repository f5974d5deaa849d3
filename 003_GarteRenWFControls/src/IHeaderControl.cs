using System.Drawing;
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// A control with a header picture.
    /// </summary>
    internal interface IHeaderControl
    {
        Image HeaderImage { get; set; }
        AnchorStyles HeaderImageAnchor { get; set; }
        Size HeaderImageSize { get; set; }
        PictureBoxSizeMode HeaderImageSizeMode { get; set; }
    }
}
