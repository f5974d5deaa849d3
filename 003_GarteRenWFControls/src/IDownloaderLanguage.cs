namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The texts of the <see cref="Downloader"/>, read from the resources as
    /// IDownloaderLanguage_&lt;property&gt;.
    /// </summary>
    public interface IDownloaderLanguage
    {
        string ButtonDownloadText { get; set; }
        string ButtonHelpText { get; set; }
        string LabelDescriptionText { get; set; }
        string LabelDownloadedText { get; set; }
        string LabelIdText { get; set; }
        string LabelNameText { get; set; }
        string LabelVersionText { get; set; }
    }
}
