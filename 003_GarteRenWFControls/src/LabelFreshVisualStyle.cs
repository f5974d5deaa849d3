/*
 * Designer-facing visual style for a label, created only internally from an IElementVisualStyle.
 */
using GarteRen.WF.Controls.ComponentModel;

namespace GarteRen.WF.Controls
{
    [System.Serializable,
     System.ComponentModel.TypeConverter(typeof(CommonTypeConverter))]
    public sealed class LabelFreshVisualStyle : ElementVisualStyle
    {
        internal LabelFreshVisualStyle(IElementVisualStyle visualStyle) : base(visualStyle) { }
    }
}
