namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Marks a control whose menu items show images; WindowsExplorer declares them through
    /// IWindowsExplorer.
    /// </summary>
    internal interface IWindowsExplorerMenuImage
    {
    }
}
