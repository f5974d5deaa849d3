namespace GarteRen.LicenseManager
{
    internal partial class FrmCertificateInstaller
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

        private void InitializeComponent()
        {
            this.tlpCertificateInstaller = new System.Windows.Forms.TableLayoutPanel();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lineHeader = new GarteRen.WF.Controls.LineDouble();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblValidityPeriod = new System.Windows.Forms.Label();
            this.txtValidityPeriod = new System.Windows.Forms.TextBox();
            this.lineBottom = new GarteRen.WF.Controls.LineDouble();
            this.btnInstall = new System.Windows.Forms.Button();
            this.tlpCertificateInstaller.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpCertificateInstaller
            // 
            this.tlpCertificateInstaller.AutoSize = true;
            this.tlpCertificateInstaller.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpCertificateInstaller.ColumnCount = 3;
            this.tlpCertificateInstaller.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCertificateInstaller.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCertificateInstaller.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCertificateInstaller.Controls.Add(this.picTitle, 0, 0);
            this.tlpCertificateInstaller.Controls.Add(this.lblTitle, 1, 0);
            this.tlpCertificateInstaller.Controls.Add(this.lineHeader, 0, 1);
            this.tlpCertificateInstaller.Controls.Add(this.lblAccountName, 0, 2);
            this.tlpCertificateInstaller.Controls.Add(this.txtAccountName, 2, 2);
            this.tlpCertificateInstaller.Controls.Add(this.lblEmail, 0, 3);
            this.tlpCertificateInstaller.Controls.Add(this.txtEmail, 2, 3);
            this.tlpCertificateInstaller.Controls.Add(this.lblValidityPeriod, 0, 4);
            this.tlpCertificateInstaller.Controls.Add(this.txtValidityPeriod, 2, 4);
            this.tlpCertificateInstaller.Controls.Add(this.lineBottom, 0, 5);
            this.tlpCertificateInstaller.Controls.Add(this.btnInstall, 2, 6);
            this.tlpCertificateInstaller.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCertificateInstaller.Location = new System.Drawing.Point(0, 0);
            this.tlpCertificateInstaller.Name = "tlpCertificateInstaller";
            this.tlpCertificateInstaller.RowCount = 7;
            this.tlpCertificateInstaller.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCertificateInstaller.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCertificateInstaller.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCertificateInstaller.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCertificateInstaller.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCertificateInstaller.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCertificateInstaller.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCertificateInstaller.Size = new System.Drawing.Size(430, 177);
            this.tlpCertificateInstaller.TabIndex = 0;
            // 
            // picTitle
            // 
            this.picTitle.ErrorImage = null;
            this.picTitle.Image = global::GarteRen.LicenseManager.Properties.Resources.certificate_24x24;
            this.picTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picTitle.InitialImage = null;
            this.picTitle.Location = new System.Drawing.Point(3, 3);
            this.picTitle.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new System.Drawing.Size(24, 24);
            this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picTitle.TabIndex = 10;
            this.picTitle.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTitle.AutoSize = true;
            this.tlpCertificateInstaller.SetColumnSpan(this.lblTitle, 2);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(30, 5);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(163, 24);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "Zainstaluj licencję";
            // 
            // lineHeader
            // 
            this.lineHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineHeader.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpCertificateInstaller.SetColumnSpan(this.lineHeader, 3);
            this.lineHeader.Location = new System.Drawing.Point(3, 32);
            this.lineHeader.MaximumSize = new System.Drawing.Size(1888, 2);
            this.lineHeader.MinimumSize = new System.Drawing.Size(23, 2);
            this.lineHeader.Name = "lineHeader";
            this.lineHeader.Scheme = GarteRen.WF.Controls.Schemes.Silver;
            this.lineHeader.Size = new System.Drawing.Size(424, 2);
            this.lineHeader.TabIndex = 12;
            // 
            // lblAccountName
            // 
            this.lblAccountName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAccountName.AutoSize = true;
            this.tlpCertificateInstaller.SetColumnSpan(this.lblAccountName, 2);
            this.lblAccountName.Location = new System.Drawing.Point(3, 43);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(107, 15);
            this.lblAccountName.TabIndex = 13;
            this.lblAccountName.Text = "Nazwa konta";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAccountName.Location = new System.Drawing.Point(116, 40);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new System.Drawing.Size(311, 21);
            this.txtAccountName.TabIndex = 14;
            // 
            // lblEmail
            // 
            this.lblEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEmail.AutoSize = true;
            this.tlpCertificateInstaller.SetColumnSpan(this.lblEmail, 2);
            this.lblEmail.Location = new System.Drawing.Point(3, 70);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(107, 15);
            this.lblEmail.TabIndex = 15;
            this.lblEmail.Text = "E-mail";
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(116, 67);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOnly = true;
            this.txtEmail.Size = new System.Drawing.Size(311, 21);
            this.txtEmail.TabIndex = 16;
            // 
            // lblValidityPeriod
            // 
            this.lblValidityPeriod.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblValidityPeriod.AutoSize = true;
            this.tlpCertificateInstaller.SetColumnSpan(this.lblValidityPeriod, 2);
            this.lblValidityPeriod.Location = new System.Drawing.Point(3, 97);
            this.lblValidityPeriod.Name = "lblValidityPeriod";
            this.lblValidityPeriod.Size = new System.Drawing.Size(107, 15);
            this.lblValidityPeriod.TabIndex = 17;
            this.lblValidityPeriod.Text = "Okres ważności";
            // 
            // txtValidityPeriod
            // 
            this.txtValidityPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValidityPeriod.Location = new System.Drawing.Point(116, 94);
            this.txtValidityPeriod.Name = "txtValidityPeriod";
            this.txtValidityPeriod.ReadOnly = true;
            this.txtValidityPeriod.Size = new System.Drawing.Size(311, 21);
            this.txtValidityPeriod.TabIndex = 18;
            // 
            // lineBottom
            // 
            this.lineBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineBottom.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpCertificateInstaller.SetColumnSpan(this.lineBottom, 3);
            this.lineBottom.Location = new System.Drawing.Point(3, 125);
            this.lineBottom.MaximumSize = new System.Drawing.Size(1618, 2);
            this.lineBottom.Name = "lineBottom";
            this.lineBottom.Scheme = GarteRen.WF.Controls.Schemes.Silver;
            this.lineBottom.Size = new System.Drawing.Size(424, 2);
            this.lineBottom.TabIndex = 19;
            // 
            // btnInstall
            // 
            this.btnInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInstall.AutoSize = true;
            this.btnInstall.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnInstall.Location = new System.Drawing.Point(342, 130);
            this.btnInstall.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnInstall.MaximumSize = new System.Drawing.Size(0, 35);
            this.btnInstall.MinimumSize = new System.Drawing.Size(85, 35);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(85, 35);
            this.btnInstall.TabIndex = 20;
            this.btnInstall.Text = "Zainstaluj licencję";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // FrmCertificateInstaller
            // 
            this.AcceptButton = this.btnInstall;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(430, 177);
            this.Controls.Add(this.tlpCertificateInstaller);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCertificateInstaller";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zainstaluj licencję";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCertificateInstaller_FormClosing);
            this.tlpCertificateInstaller.ResumeLayout(false);
            this.tlpCertificateInstaller.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlpCertificateInstaller;
        private System.Windows.Forms.PictureBox picTitle;
        private System.Windows.Forms.Label lblTitle;
        private GarteRen.WF.Controls.LineDouble lineHeader;
        private System.Windows.Forms.Label lblAccountName;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblValidityPeriod;
        private System.Windows.Forms.TextBox txtValidityPeriod;
        private GarteRen.WF.Controls.LineDouble lineBottom;
        private System.Windows.Forms.Button btnInstall;
    }
}
