namespace GarteRen.WF.Controls
{
    /// <summary>
    /// The progress of a download.
    /// </summary>
    public interface IDownloaderCounter
    {
        /// <summary>
        /// The bytes written so far.
        /// </summary>
        long BytesReceived { get; }

        /// <summary>
        /// The size of the download; 0 while it is not known.
        /// </summary>
        long TotalBytesToReceive { get; }
    }
}
