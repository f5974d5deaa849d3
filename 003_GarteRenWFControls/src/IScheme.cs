namespace GarteRen.WF.Controls
{
    /// <summary>
    /// A control or part of one that is coloured by a scheme.
    /// </summary>
    public interface IScheme
    {
        Schemes Scheme { get; set; }
    }
}
