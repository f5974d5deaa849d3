namespace GarteRen.WF.Controls
{
    /// <summary>
    /// A control whose texts follow a language.
    /// </summary>
    public interface ILanguage
    {
        Languages Lang { get; set; }

        /// <summary>
        /// Sets the language from a culture code such as "en-GB"; false when the code names no
        /// language of the controls.
        /// </summary>
        bool SetLanguage(string languageCode);
    }
}
