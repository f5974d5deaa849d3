/*
 * Carries what a download handler needs: the data and counter objects, a buffer size, a progress
 * callback and a cancellation source, all supplied by internal construction. Handlers copy streams
 * through CopyData, which applies the stored progress callback and buffer size, and the library
 * can record a failure in Error.
 */
using GarteRen.WF.Controls;
using GarteRen.WF.Controls.IO;
using GarteRen.WF.Controls.Windows.Forms;

using System;

using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

namespace GarteRen.WF.Controls
{
    public class DownloadEventArgs : EventArgs
    {
        internal DownloadEventArgs(IDownloaderData downloaderData, IDownloaderCounter downloaderCounter, int downloadBufferDataSize, ProgressStreamChangedEventHandler progress, System.Threading.CancellationTokenSource cancellationToken)
        {
            DownloaderData = downloaderData;
            DownloaderCounter = downloaderCounter;
            DownloadBufferDataSize = downloadBufferDataSize;
            Progress = progress;
            CancellationToken = cancellationToken;
        }

        /// <summary>
        /// Kept private so handlers report progress only through CopyData, not by invoking the
        /// callback themselves.
        /// </summary>
        private ProgressStreamChangedEventHandler Progress { get; set; }
        public Exception Error { get; internal set; }
        public async System.Threading.Tasks.Task CopyData(Stream source, Stream destination)
        {
            // DownloadBufferDataSize is read at call time, so a handler that changes it before
            // copying changes the buffer used.
            await StreamEx.CopyToAsync(source, destination, this.Progress, this.DownloadBufferDataSize);
        }
        public int DownloadBufferDataSize { get; set; }
        public System.Net.NetworkCredential Credentials { get; set; }
        public IDownloaderData DownloaderData { get; private set; }
        public IDownloaderCounter DownloaderCounter { get; private set; }
        public System.Threading.CancellationTokenSource CancellationToken { get; private set; }
    }
}
