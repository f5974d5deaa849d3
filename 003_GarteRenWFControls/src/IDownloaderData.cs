namespace GarteRen.WF.Controls
{
    /// <summary>
    /// What a downloader downloads and where it puts it.
    /// </summary>
    public interface IDownloaderData
    {
        /// <summary>
        /// The identifier of the downloaded application.
        /// </summary>
        string ApplicationId { get; }

        /// <summary>
        /// The address the downloader downloads from itself; empty when the handler of its
        /// DownloadClick event supplies the data.
        /// </summary>
        string DownloadUrl { get; }

        /// <summary>
        /// The folder chosen for the download.
        /// </summary>
        string DownloadDirectoryPath { get; }

        /// <summary>
        /// The file the download is written to.
        /// </summary>
        string DestinationFilePath { get; }
    }
}
