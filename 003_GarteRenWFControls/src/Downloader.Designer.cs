namespace GarteRen.WF.Controls
{
    partial class Downloader
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tlpDownloader = new System.Windows.Forms.TableLayoutPanel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblNameValue = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblVersionValue = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.lblIdValue = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblDescriptionValue = new System.Windows.Forms.Label();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblDownloaded = new System.Windows.Forms.Label();
            this.tlpDownloader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpDownloader
            // 
            this.tlpDownloader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpDownloader.ColumnCount = 3;
            this.tlpDownloader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.tlpDownloader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpDownloader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDownloader.Controls.Add(this.lblHeader, 0, 0);
            this.tlpDownloader.Controls.Add(this.picLogo, 0, 1);
            this.tlpDownloader.Controls.Add(this.lblName, 1, 1);
            this.tlpDownloader.Controls.Add(this.lblNameValue, 2, 1);
            this.tlpDownloader.Controls.Add(this.lblVersion, 1, 2);
            this.tlpDownloader.Controls.Add(this.lblVersionValue, 2, 2);
            this.tlpDownloader.Controls.Add(this.lblId, 1, 3);
            this.tlpDownloader.Controls.Add(this.lblIdValue, 2, 3);
            this.tlpDownloader.Controls.Add(this.lblDescription, 1, 4);
            this.tlpDownloader.Controls.Add(this.lblDescriptionValue, 2, 4);
            this.tlpDownloader.Controls.Add(this.pbDownload, 0, 5);
            this.tlpDownloader.Controls.Add(this.flpButtons, 0, 6);
            this.tlpDownloader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDownloader.Location = new System.Drawing.Point(0, 0);
            this.tlpDownloader.Name = "tlpDownloader";
            this.tlpDownloader.RowCount = 7;
            this.tlpDownloader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDownloader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDownloader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDownloader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDownloader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDownloader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDownloader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDownloader.Size = new System.Drawing.Size(400, 170);
            this.tlpDownloader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.tlpDownloader.SetColumnSpan(this.lblHeader, 3);
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.lblHeader.Name = "lblHeader";
            // 
            // picLogo
            // 
            this.picLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picLogo.Name = "picLogo";
            this.tlpDownloader.SetRowSpan(this.picLogo, 4);
            this.picLogo.Size = new System.Drawing.Size(48, 48);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabStop = false;
            // 
            // lblName, lblVersion, lblId, lblDescription
            // 
            this.lblName.AutoSize = true;
            this.lblName.Name = "lblName";
            this.lblName.Text = "Nazwa:";
            this.lblVersion.AutoSize = true;
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Text = "Wersja:";
            this.lblId.AutoSize = true;
            this.lblId.Name = "lblId";
            this.lblId.Text = "ID:";
            this.lblDescription.AutoSize = true;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Opis:";
            // 
            // lblNameValue, lblVersionValue, lblIdValue, lblDescriptionValue
            // 
            this.lblNameValue.AutoSize = true;
            this.lblNameValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNameValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblNameValue.Name = "lblNameValue";
            this.lblVersionValue.AutoSize = true;
            this.lblVersionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblVersionValue.Name = "lblVersionValue";
            this.lblIdValue.AutoSize = true;
            this.lblIdValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIdValue.Name = "lblIdValue";
            this.lblDescriptionValue.AutoSize = true;
            this.lblDescriptionValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescriptionValue.Name = "lblDescriptionValue";
            // 
            // pbDownload
            // 
            this.tlpDownloader.SetColumnSpan(this.pbDownload, 3);
            this.pbDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(394, 12);
            this.pbDownload.Visible = false;
            // 
            // flpButtons
            // 
            this.flpButtons.AutoSize = true;
            this.tlpDownloader.SetColumnSpan(this.flpButtons, 3);
            this.flpButtons.Controls.Add(this.btnDownload);
            this.flpButtons.Controls.Add(this.btnHelp);
            this.flpButtons.Controls.Add(this.lblDownloaded);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.WrapContents = false;
            // 
            // btnDownload
            // 
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(90, 25);
            this.btnDownload.TabIndex = 0;
            this.btnDownload.Text = "Pobierz";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(90, 25);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "Pomo&c";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblDownloaded
            // 
            this.lblDownloaded.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDownloaded.AutoSize = true;
            this.lblDownloaded.Name = "lblDownloaded";
            this.lblDownloaded.Text = "Pobrano";
            this.lblDownloaded.Visible = false;
            // 
            // Downloader
            // 
            this.Controls.Add(this.tlpDownloader);
            this.Name = "Downloader";
            this.Size = new System.Drawing.Size(400, 170);
            this.tlpDownloader.ResumeLayout(false);
            this.tlpDownloader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.flpButtons.ResumeLayout(false);
            this.flpButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpDownloader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblNameValue;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblVersionValue;
        private System.Windows.Forms.Label lblId;
        private System.Windows.Forms.Label lblIdValue;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblDescriptionValue;
        private System.Windows.Forms.ProgressBar pbDownload;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblDownloaded;
    }
}
