namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Who draws the items or subitems of a ListViewFresh: the control itself, or the owner
    /// through the DrawItem and DrawSubItem events.
    /// </summary>
    public enum DrawingStyle
    {
        Default,
        Owner
    }
}
