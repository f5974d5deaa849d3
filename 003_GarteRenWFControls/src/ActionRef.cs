namespace GarteRen.WF.Controls
{
    /// <summary>
    /// An action on a value passed by reference, e.g. a window procedure on its message.
    /// </summary>
    public delegate void ActionRef<T>(ref T value);
}
