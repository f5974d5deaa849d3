namespace GarteRen.WF.Controls
{
    /// <summary>
    /// An inner element of a control whose look the control's owner may change through an
    /// <see cref="ComponentModel.ElementVisualStyle"/>.
    /// </summary>
    internal interface IElementVisualStyle
    {
        bool Visible { get; set; }
    }
}
