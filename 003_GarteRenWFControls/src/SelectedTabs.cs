namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The tab pages of the SqlConnectionDialog.
    /// </summary>
    public enum SelectedTabs
    {
        DataLogin,
        ConnectionOptions,
        AdditionalConnectionOptions,
        ChangePassword
    }
}
