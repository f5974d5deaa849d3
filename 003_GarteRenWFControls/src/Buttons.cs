namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The buttons of the controls, as their ButtonClick events report them.
    /// </summary>
    public enum Buttons
    {
        None = 0,
        OK,
        Cancel,
        Close,
        Help,
        Add,
        Remove,
        Save,
        CancelSave,
        Confirm,
        Connect,
        ConnectionTest,
        Restore,
        Script,
        SearchLogin,
        License
    }
}
