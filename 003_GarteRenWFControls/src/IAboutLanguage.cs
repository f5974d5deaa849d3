namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The texts of the <see cref="About"/> control, read from the resources as
    /// IAboutLanguage_&lt;property&gt;.
    /// </summary>
    public interface IAboutLanguage
    {
        string ButtonHelpText { get; set; }
        string ButtonOKText { get; set; }
        string LabelCopyrightText { get; set; }
        string LabelDescriptionText { get; set; }
        string LabelProductNameText { get; set; }
        string LinkLicenseText { get; set; }
    }
}
