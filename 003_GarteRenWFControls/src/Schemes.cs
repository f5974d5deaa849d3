namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The colour schemes of the controls. Undefined keeps the system colours; Neutral (also named
    /// None and Default by the controls that test for it) marks a control that imposes no scheme
    /// of its own, so its children keep theirs.
    /// </summary>
    public enum Schemes
    {
        Undefined = 0,
        Blue = 1,
        Gold = 2,
        Olive = 3,
        Silver = 4,
        Neutral = 5,
        None = Neutral,
        Default = Neutral
    }
}
