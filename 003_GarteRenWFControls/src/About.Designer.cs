namespace GarteRen.WF.Controls
{
    partial class About
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tlpAbout = new System.Windows.Forms.TableLayoutPanel();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.picSecurity = new System.Windows.Forms.PictureBox();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.flpActivationCode = new System.Windows.Forms.FlowLayoutPanel();
            this.lblActivationCode = new System.Windows.Forms.Label();
            this.lblCode = new GarteRen.WF.Controls.LabelFresh();
            this.btnCopy = new System.Windows.Forms.Button();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.linkLicense = new System.Windows.Forms.LinkLabel();
            this.tlpAbout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSecurity)).BeginInit();
            this.flpActivationCode.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpAbout
            // 
            this.tlpAbout.ColumnCount = 3;
            this.tlpAbout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpAbout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAbout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpAbout.Controls.Add(this.picHeader, 0, 0);
            this.tlpAbout.Controls.Add(this.picLogo, 0, 1);
            this.tlpAbout.Controls.Add(this.lblProductName, 1, 1);
            this.tlpAbout.Controls.Add(this.picSecurity, 2, 1);
            this.tlpAbout.Controls.Add(this.lblCopyright, 1, 2);
            this.tlpAbout.Controls.Add(this.txtDescription, 1, 3);
            this.tlpAbout.Controls.Add(this.flpActivationCode, 1, 4);
            this.tlpAbout.Controls.Add(this.flpButtons, 0, 5);
            this.tlpAbout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAbout.Location = new System.Drawing.Point(0, 0);
            this.tlpAbout.Margin = new System.Windows.Forms.Padding(0);
            this.tlpAbout.Name = "tlpAbout";
            this.tlpAbout.RowCount = 6;
            this.tlpAbout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tlpAbout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAbout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAbout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAbout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAbout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAbout.Size = new System.Drawing.Size(500, 245);
            this.tlpAbout.TabIndex = 0;
            // 
            // picHeader
            // 
            this.tlpAbout.SetColumnSpan(this.picHeader, 3);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picHeader.Margin = new System.Windows.Forms.Padding(0);
            this.picHeader.Name = "picHeader";
            this.picHeader.TabStop = false;
            // 
            // picLogo
            // 
            this.picLogo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picLogo.Margin = new System.Windows.Forms.Padding(8);
            this.picLogo.Name = "picLogo";
            this.tlpAbout.SetRowSpan(this.picLogo, 3);
            this.picLogo.Size = new System.Drawing.Size(64, 64);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabStop = false;
            // 
            // picSecurity
            // 
            this.picSecurity.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picSecurity.Margin = new System.Windows.Forms.Padding(8);
            this.picSecurity.Name = "picSecurity";
            this.tlpAbout.SetRowSpan(this.picSecurity, 3);
            this.picSecurity.Size = new System.Drawing.Size(64, 64);
            this.picSecurity.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSecurity.TabStop = false;
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.lblProductName.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Text = "Nazwa produktu";
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Text = "Prawa autorskie";
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.TabIndex = 1;
            this.txtDescription.Text = "Opis";
            // 
            // flpActivationCode
            // 
            this.flpActivationCode.AutoSize = true;
            this.flpActivationCode.Controls.Add(this.lblActivationCode);
            this.flpActivationCode.Controls.Add(this.lblCode);
            this.flpActivationCode.Controls.Add(this.btnCopy);
            this.flpActivationCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpActivationCode.Margin = new System.Windows.Forms.Padding(0);
            this.flpActivationCode.Name = "flpActivationCode";
            this.flpActivationCode.WrapContents = false;
            // 
            // lblActivationCode
            // 
            this.lblActivationCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblActivationCode.AutoSize = true;
            this.lblActivationCode.Name = "lblActivationCode";
            this.lblActivationCode.Text = "Kod aktywacji";
            // 
            // lblCode
            // 
            this.lblCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCode.AutoSize = true;
            this.lblCode.Name = "lblCode";
            // 
            // btnCopy
            // 
            this.btnCopy.AutoSize = true;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "Kopiuj";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // flpButtons
            // 
            this.flpButtons.AutoSize = true;
            this.tlpAbout.SetColumnSpan(this.flpButtons, 3);
            this.flpButtons.Controls.Add(this.btnOK);
            this.flpButtons.Controls.Add(this.btnHelp);
            this.flpButtons.Controls.Add(this.linkLicense);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Margin = new System.Windows.Forms.Padding(3);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.WrapContents = false;
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(90, 25);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "Pomo&c";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // linkLicense
            // 
            this.linkLicense.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLicense.AutoSize = true;
            this.linkLicense.Name = "linkLicense";
            this.linkLicense.TabIndex = 4;
            this.linkLicense.TabStop = true;
            this.linkLicense.Text = "Licencja";
            this.linkLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLicense_LinkClicked);
            // 
            // About
            // 
            this.Controls.Add(this.tlpAbout);
            this.Name = "About";
            this.Size = new System.Drawing.Size(500, 245);
            this.tlpAbout.ResumeLayout(false);
            this.tlpAbout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSecurity)).EndInit();
            this.flpActivationCode.ResumeLayout(false);
            this.flpActivationCode.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.flpButtons.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpAbout;
        private System.Windows.Forms.PictureBox picHeader;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.PictureBox picSecurity;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.FlowLayoutPanel flpActivationCode;
        private System.Windows.Forms.Label lblActivationCode;
        private GarteRen.WF.Controls.LabelFresh lblCode;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.LinkLabel linkLicense;
    }
}
