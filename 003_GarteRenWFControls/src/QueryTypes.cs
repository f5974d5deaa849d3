namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The kind of script that the SqlScriptEditor asks its owner for.
    /// </summary>
    public enum QueryTypes
    {
        Create,
        Alter
    }
}
