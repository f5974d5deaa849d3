/*
 * Shows an application that can be downloaded (logo, name, version, id, description) with a
 * Download button. A click asks for the folder, then raises DownloadClick with the download data,
 * a progress callback and a cancellation source. Without a DownloadUrl the handler downloads the
 * file itself (through DownloadEventArgs.CopyData, which reports the progress); with one, the
 * handler may give the Credentials, and the downloader then fetches DownloadUrl over HTTP. HTTP
 * 401 raises Unauthorized; cancelling the source (also by disposing the control) stops the
 * download and removes the partial file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms;
using GarteRen.WF.Controls.IO;
using GarteRen.WF.IO;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public partial class Downloader : UserControlBase, IDownloaderData, IDownloaderCounter, IDownloaderLanguage
    {
        /// <summary>
        /// Where a download is saved.
        /// </summary>
        public enum DownloadFolders
        {
            /// <summary>
            /// The user chooses the folder for each download.
            /// </summary>
            Manual = 0
        }

        private string _applicationId;
        private string _downloadUrl;
        private string _downloadDirectoryPath;
        private string _destinationFilePath;
        private long _bytesReceived;
        private long _totalBytesToReceive;
        private CancellationTokenSource _cancellation;

        private bool _visibleHeader = true;
        private bool _visibleButtonHelp = true;

        /// <summary>
        /// Occurs when Download is clicked and the folder is chosen; the handler downloads the
        /// file itself (no DownloadUrl) or gives the credentials for DownloadUrl.
        /// </summary>
        public event Func<object, DownloadEventArgs, Task> DownloadClick;

        /// <summary>
        /// Occurs when the server refuses the download of DownloadUrl with HTTP 401.
        /// </summary>
        public event EventHandler<Exception> Unauthorized;

        public Downloader()
            : base(typeof(IDownloaderLanguage))
        {
            InitializeComponent();

            btnHelp.Image = DEFAULT_HELP_IMAGE;
            btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
        }

        #region Properties

        [Category("Downloader")]
        [DefaultValue(null)]
        public string ApplicationName
        {
            get { return lblNameValue.Text; }
            set { lblNameValue.Text = lblHeader.Text = value; }
        }

        [Category("Downloader")]
        [DefaultValue(null)]
        public string ApplicationVersion
        {
            get { return lblVersionValue.Text; }
            set { lblVersionValue.Text = value; }
        }

        [Category("Downloader")]
        [DefaultValue(null)]
        public string ApplicationDescription
        {
            get { return lblDescriptionValue.Text; }
            set { lblDescriptionValue.Text = value; }
        }

        [Category("Downloader")]
        [DefaultValue(null)]
        public string ApplicationId
        {
            get { return _applicationId; }
            set { _applicationId = lblIdValue.Text = value; }
        }

        [Category("Downloader")]
        public Image LogoImage
        {
            get { return picLogo.Image; }
            set { picLogo.Image = value; }
        }

        /// <summary>
        /// The address the downloader fetches itself; empty when the DownloadClick handler
        /// supplies the file.
        /// </summary>
        [Category("Downloader")]
        [DefaultValue(null)]
        public string DownloadUrl
        {
            get { return _downloadUrl; }
            set { _downloadUrl = value; }
        }

        [Category("Downloader")]
        [DefaultValue(DownloadFolders.Manual)]
        public DownloadFolders DownloadDirectory { get; set; }

        /// <summary>
        /// Whether the folder of a download is opened when the downloader has fetched DownloadUrl.
        /// </summary>
        [Category("Downloader")]
        [DefaultValue(false)]
        public bool AfterDowloadOpenDirectory { get; set; }

        [Category("Downloader - Visible")]
        [DefaultValue(true)]
        public bool VisibleHeader
        {
            get { return _visibleHeader; }
            set { lblHeader.Visible = _visibleHeader = value; }
        }

        [Category("Downloader - Visible")]
        [DefaultValue(true)]
        public bool VisibleButtonHelp
        {
            get { return _visibleButtonHelp; }
            set { btnHelp.Visible = _visibleButtonHelp = value; }
        }

        string IDownloaderData.DownloadDirectoryPath
        {
            get { return _downloadDirectoryPath; }
        }

        string IDownloaderData.DestinationFilePath
        {
            get { return _destinationFilePath; }
        }

        long IDownloaderCounter.BytesReceived
        {
            get { return Interlocked.Read(ref _bytesReceived); }
        }

        long IDownloaderCounter.TotalBytesToReceive
        {
            get { return Interlocked.Read(ref _totalBytesToReceive); }
        }

        #endregion

        #region IDownloaderLanguage

        [Category("Downloader - Language")]
        public string ButtonDownloadText
        {
            get { return btnDownload.Text; }
            set { btnDownload.Text = value; }
        }

        [Category("Downloader - Language")]
        public string ButtonHelpText
        {
            get { return btnHelp.Text; }
            set { btnHelp.Text = value; }
        }

        [Category("Downloader - Language")]
        public string LabelDescriptionText
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        [Category("Downloader - Language")]
        public string LabelDownloadedText
        {
            get { return lblDownloaded.Text; }
            set { lblDownloaded.Text = value; }
        }

        [Category("Downloader - Language")]
        public string LabelIdText
        {
            get { return lblId.Text; }
            set { lblId.Text = value; }
        }

        [Category("Downloader - Language")]
        public string LabelNameText
        {
            get { return lblName.Text; }
            set { lblName.Text = value; }
        }

        [Category("Downloader - Language")]
        public string LabelVersionText
        {
            get { return lblVersion.Text; }
            set { lblVersion.Text = value; }
        }

        #endregion

        #region Download

        private async void btnDownload_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = _downloadDirectoryPath;
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return;
                }

                await Download(dialog.SelectedPath);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            OnHelpRequested(new HelpEventArgs(MousePosition));
        }

        /// <summary>
        /// Downloads into directoryPath: raises DownloadClick, then fetches DownloadUrl unless
        /// the source was cancelled. Afterwards the Downloaded label shows when the file is
        /// there; a refused or cancelled download leaves no new file.
        /// </summary>
        private async Task Download(string directoryPath)
        {
            _downloadDirectoryPath = directoryPath;
            _destinationFilePath = Path.Combine(directoryPath, GetFileName());
            _bytesReceived = 0;
            _totalBytesToReceive = 0;
            _cancellation = new CancellationTokenSource();

            DownloadEventArgs args = new DownloadEventArgs(this, this, StreamEx.COPY_DATA_BUFFER_SIZE, OnProgress, _cancellation);
            // A file that was there before is the user's: a failed download leaves it alone.
            bool existed = File.Exists(_destinationFilePath);
            bool downloaded = false;
            SetDownloading(true);

            try
            {
                Func<object, DownloadEventArgs, Task> downloadClick = DownloadClick;
                if (downloadClick != null)
                {
                    foreach (Func<object, DownloadEventArgs, Task> handler in downloadClick.GetInvocationList())
                    {
                        await handler(this, args);
                    }
                }

                if (string.IsNullOrEmpty(DownloadUrl))
                {
                    downloaded = File.Exists(_destinationFilePath);
                }
                else if (!_cancellation.IsCancellationRequested)
                {
                    await DownloadUrlFile(args);
                    downloaded = !_cancellation.IsCancellationRequested;

                    if (downloaded && AfterDowloadOpenDirectory)
                    {
                        Process.Start(directoryPath);
                    }
                }
            }
            catch (Exception ex) when (_cancellation.IsCancellationRequested)
            {
                args.Error = ex;
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
            {
                args.Error = ex;
                Unauthorized?.Invoke(this, ex);
            }
            catch (Exception ex)
            {
                args.Error = ex;
                MessageService.ShowError(FindForm(), ex, MethodBase.GetCurrentMethod());
            }
            finally
            {
                if (!downloaded && !existed)
                {
                    _destinationFilePath.TryDelete();
                }

                SetDownloading(false);
                lblDownloaded.Visible = downloaded;
            }
        }

        /// <summary>
        /// Fetches DownloadUrl with the handler's credentials into the destination file; cancelling
        /// the source aborts the request.
        /// </summary>
        private async Task DownloadUrlFile(DownloadEventArgs args)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(DownloadUrl);
            request.Credentials = args.Credentials;

            using (_cancellation.Token.Register(request.Abort))
            using (WebResponse response = await request.GetResponseAsync())
            {
                Interlocked.Exchange(ref _totalBytesToReceive, Math.Max(0, response.ContentLength));

                using (Stream source = response.GetResponseStream())
                using (Stream destination = File.Create(_destinationFilePath))
                {
                    await args.CopyData(source, destination);
                }
            }
        }

        /// <summary>
        /// Counts the written bytes and moves the progress bar; called on the copying thread.
        /// </summary>
        private void OnProgress(ProgressStreamChangedEventArgs e)
        {
            Interlocked.Exchange(ref _bytesReceived, e.ProcessedData);

            if (IsHandleCreated && !IsDisposed)
            {
                BeginInvoke(new MethodInvoker(ShowProgress));
            }
        }

        private void ShowProgress()
        {
            long total = Interlocked.Read(ref _totalBytesToReceive);
            if (total > 0)
            {
                pbDownload.Style = ProgressBarStyle.Continuous;
                pbDownload.Value = (int)Math.Min(100, Interlocked.Read(ref _bytesReceived) * 100 / total);
            }
            else
            {
                pbDownload.Style = ProgressBarStyle.Marquee;
            }
        }

        private void SetDownloading(bool downloading)
        {
            btnDownload.Enabled = !downloading;
            pbDownload.Value = 0;
            pbDownload.Visible = downloading;
            lblDownloaded.Visible = false;
        }

        /// <summary>
        /// The name of the file in DownloadUrl, else the application's name and version with the
        /// .zip extension, e.g. "Manager 1.2.zip".
        /// </summary>
        private string GetFileName()
        {
            string name = null;
            Uri uri;

            if (Uri.TryCreate(DownloadUrl, UriKind.Absolute, out uri))
            {
                name = Path.GetFileName(uri.LocalPath);
            }

            if (string.IsNullOrEmpty(name))
            {
                name = string.Format("{0} {1}", ApplicationName, ApplicationVersion).Trim() + ".zip";
            }

            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }

            return name;
        }

        #endregion

        /// <summary>
        /// The card keeps its width; its table, measured at that width, gives the height.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Width, tlpDownloader.GetPreferredSize(new Size(Width - Padding.Horizontal, 0)).Height + Padding.Vertical);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_cancellation != null)
                {
                    _cancellation.Cancel();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
