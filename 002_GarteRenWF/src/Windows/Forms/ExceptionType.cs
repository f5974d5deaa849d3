namespace GarteRen.WF.Windows.Forms
{
    /// <summary>
    /// The kind of an exception as MessageService shows it: a SqlException whose number the
    /// permission resources describe, or any other.
    /// </summary>
    public enum ExceptionType
    {
        None,
        SqlExceptionPermission
    }
}
