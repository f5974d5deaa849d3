namespace GarteRen.WF.Controls.Windows.Forms
{
    /// <summary>
    /// The kinds of the library's controls.
    /// </summary>
    public enum ControlTypes
    {
        None = 0,
        LabelFresh,
        TableLayoutPanelFresh,
        SqlConnectionDialog,
        SqlLoginEditor
    }
}
