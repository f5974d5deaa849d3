namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The parts of WindowsExplorer that can be hidden.
    /// </summary>
    internal interface IWindowsExplorerVisible
    {
        bool VisibleAttributesColumn { get; set; }
        bool VisibleLabelElementsCount { get; set; }
    }
}
