using System.ComponentModel;

namespace GarteRen.WF.Controls.ComponentModel
{
    /// <summary>
    /// Shows a settings object of a control (a border, its lines, a visual style) in the property
    /// grid as an expandable entry whose text is the object's own ToString.
    /// </summary>
    internal class CommonTypeConverter : ExpandableObjectConverter
    {
    }
}
