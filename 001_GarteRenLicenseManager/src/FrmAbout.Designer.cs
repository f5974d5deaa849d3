namespace GarteRen.LicenseManager
{
    partial class FrmAbout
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            this.about1 = new GarteRen.WF.Controls.About();
            this.SuspendLayout();
            // 
            // about1
            // 
            this.about1.Code = "DEMO";
            this.about1.CodeStyle.Visible = false;
            this.about1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.about1.HeaderImage = global::GarteRen.LicenseManager.Properties.Resources.about_500x70_silver;
            this.about1.Location = new System.Drawing.Point(0, 0);
            this.about1.LogoImage = ((System.Drawing.Image)(resources.GetObject("about1.LogoImage")));
            this.about1.Margin = new System.Windows.Forms.Padding(0);
            this.about1.Name = "about1";
            this.about1.SecurityImage = ((System.Drawing.Image)(resources.GetObject("about1.SecurityImage")));
            this.about1.Size = new System.Drawing.Size(500, 245);
            this.about1.TabIndex = 0;
            this.about1.VisibleActivationCode = false;
            this.about1.VisibleButtonCopy = false;
            this.about1.VisibleButtonHelp = false;
            this.about1.VisibleLabelActivationCode = false;
            this.about1.VisibleLicenseLink = false;
            this.about1.VisibleSecurityImage = false;
            this.about1.ButtonClick += new System.EventHandler<GarteRen.WF.Controls.ClickEventArgs>(this.about1_ButtonClick);
            // 
            // FrmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 245);
            this.Controls.Add(this.about1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.Frm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private WF.Controls.About about1;
    }
}
