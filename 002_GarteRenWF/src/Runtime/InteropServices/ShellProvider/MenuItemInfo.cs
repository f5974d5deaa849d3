namespace GarteRen.WF.Runtime.InteropServices.ShellProvider
{
    /// <summary>
    /// One command of a shell context menu: its identifier, verb, menu text, state and type.
    /// </summary>
    internal class MenuItemInfo
    {
        internal MenuItemInfo(int id, string verb, string text, int state, int type)
        {
            Id = id;
            Verb = verb;
            Text = text;
            State = state;
            Type = type;
        }

        internal int Id { get; private set; }
        internal string Verb { get; private set; }
        internal string Text { get; private set; }
        internal int State { get; private set; }
        internal int Type { get; private set; }
    }
}
