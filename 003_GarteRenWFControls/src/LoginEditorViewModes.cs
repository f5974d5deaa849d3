namespace GarteRen.WF.Controls
{
    /// <summary>
    /// What the SqlLoginEditor shows: the pages of the login's settings or the script of its
    /// changes.
    /// </summary>
    public enum LoginEditorViewModes
    {
        Settings,
        Script
    }
}
