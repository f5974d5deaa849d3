namespace GarteRen.LicenseManager
{
    internal partial class FrmLicenseGenerator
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
            this.tlpLicenseGenerator = new System.Windows.Forms.TableLayoutPanel();
            this.txtComputerName = new System.Windows.Forms.TextBox();
            this.lineBottom = new GarteRen.WF.Controls.LineDouble();
            this.txtSubscription = new System.Windows.Forms.TextBox();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lineHeader = new GarteRen.WF.Controls.LineDouble();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblSubscription = new System.Windows.Forms.Label();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lblComputerName = new System.Windows.Forms.Label();
            this.tlpLicenseGenerator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpLicenseGenerator
            // 
            this.tlpLicenseGenerator.AutoSize = true;
            this.tlpLicenseGenerator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpLicenseGenerator.ColumnCount = 3;
            this.tlpLicenseGenerator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLicenseGenerator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLicenseGenerator.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLicenseGenerator.Controls.Add(this.txtComputerName, 2, 4);
            this.tlpLicenseGenerator.Controls.Add(this.lineBottom, 0, 5);
            this.tlpLicenseGenerator.Controls.Add(this.txtSubscription, 2, 3);
            this.tlpLicenseGenerator.Controls.Add(this.picTitle, 0, 0);
            this.tlpLicenseGenerator.Controls.Add(this.lblTitle, 1, 0);
            this.tlpLicenseGenerator.Controls.Add(this.lineHeader, 0, 1);
            this.tlpLicenseGenerator.Controls.Add(this.lblAccountName, 0, 2);
            this.tlpLicenseGenerator.Controls.Add(this.txtAccountName, 2, 2);
            this.tlpLicenseGenerator.Controls.Add(this.lblSubscription, 0, 3);
            this.tlpLicenseGenerator.Controls.Add(this.btnCreate, 2, 6);
            this.tlpLicenseGenerator.Controls.Add(this.lblComputerName, 0, 4);
            this.tlpLicenseGenerator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLicenseGenerator.Location = new System.Drawing.Point(0, 0);
            this.tlpLicenseGenerator.Name = "tlpLicenseGenerator";
            this.tlpLicenseGenerator.RowCount = 7;
            this.tlpLicenseGenerator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLicenseGenerator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLicenseGenerator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLicenseGenerator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLicenseGenerator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLicenseGenerator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLicenseGenerator.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLicenseGenerator.Size = new System.Drawing.Size(430, 180);
            this.tlpLicenseGenerator.TabIndex = 0;
            // 
            // txtComputerName
            // 
            this.txtComputerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComputerName.Location = new System.Drawing.Point(116, 100);
            this.txtComputerName.Name = "txtComputerName";
            this.txtComputerName.ReadOnly = true;
            this.txtComputerName.Size = new System.Drawing.Size(311, 21);
            this.txtComputerName.TabIndex = 20;
            // 
            // lineBottom
            // 
            this.lineBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineBottom.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpLicenseGenerator.SetColumnSpan(this.lineBottom, 3);
            this.lineBottom.Location = new System.Drawing.Point(3, 127);
            this.lineBottom.MaximumSize = new System.Drawing.Size(1618, 2);
            this.lineBottom.Name = "lineBottom";
            this.lineBottom.Scheme = GarteRen.WF.Controls.Schemes.Silver;
            this.lineBottom.Size = new System.Drawing.Size(424, 2);
            this.lineBottom.TabIndex = 17;
            // 
            // txtSubscription
            // 
            this.txtSubscription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSubscription.Location = new System.Drawing.Point(116, 73);
            this.txtSubscription.Name = "txtSubscription";
            this.txtSubscription.ReadOnly = true;
            this.txtSubscription.Size = new System.Drawing.Size(311, 21);
            this.txtSubscription.TabIndex = 16;
            // 
            // picTitle
            // 
            this.picTitle.ErrorImage = null;
            this.picTitle.Image = global::GarteRen.LicenseManager.Properties.Resources.license_generator_32x32;
            this.picTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picTitle.InitialImage = null;
            this.picTitle.Location = new System.Drawing.Point(3, 3);
            this.picTitle.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.picTitle.Name = "picTitle";
            this.picTitle.Size = new System.Drawing.Size(32, 32);
            this.picTitle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picTitle.TabIndex = 10;
            this.picTitle.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTitle.AutoSize = true;
            this.tlpLicenseGenerator.SetColumnSpan(this.lblTitle, 2);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(38, 7);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(163, 24);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "Generator Licencji";
            // 
            // lineHeader
            // 
            this.lineHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineHeader.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpLicenseGenerator.SetColumnSpan(this.lineHeader, 3);
            this.lineHeader.Location = new System.Drawing.Point(3, 38);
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
            this.tlpLicenseGenerator.SetColumnSpan(this.lblAccountName, 2);
            this.lblAccountName.Location = new System.Drawing.Point(3, 52);
            this.lblAccountName.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(78, 15);
            this.lblAccountName.TabIndex = 13;
            this.lblAccountName.Text = "Nazwa konta";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAccountName.Location = new System.Drawing.Point(116, 46);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.ReadOnly = true;
            this.txtAccountName.Size = new System.Drawing.Size(311, 21);
            this.txtAccountName.TabIndex = 14;
            // 
            // lblSubscription
            // 
            this.lblSubscription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSubscription.AutoSize = true;
            this.tlpLicenseGenerator.SetColumnSpan(this.lblSubscription, 2);
            this.lblSubscription.Location = new System.Drawing.Point(3, 76);
            this.lblSubscription.Name = "lblSubscription";
            this.lblSubscription.Size = new System.Drawing.Size(73, 15);
            this.lblSubscription.TabIndex = 15;
            this.lblSubscription.Text = "Subskrypcja";
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.AutoSize = true;
            this.btnCreate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCreate.Location = new System.Drawing.Point(342, 132);
            this.btnCreate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnCreate.MaximumSize = new System.Drawing.Size(0, 35);
            this.btnCreate.MinimumSize = new System.Drawing.Size(85, 35);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(85, 35);
            this.btnCreate.TabIndex = 18;
            this.btnCreate.Text = "Utwórz";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // lblComputerName
            // 
            this.lblComputerName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblComputerName.AutoSize = true;
            this.tlpLicenseGenerator.SetColumnSpan(this.lblComputerName, 2);
            this.lblComputerName.Location = new System.Drawing.Point(3, 103);
            this.lblComputerName.Name = "lblComputerName";
            this.lblComputerName.Size = new System.Drawing.Size(107, 15);
            this.lblComputerName.TabIndex = 19;
            this.lblComputerName.Text = "Nazwa komputera";
            // 
            // FrmLicenseGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(430, 180);
            this.Controls.Add(this.tlpLicenseGenerator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLicenseGenerator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generator Licencji";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLicenseGenerator_FormClosing);
            this.tlpLicenseGenerator.ResumeLayout(false);
            this.tlpLicenseGenerator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlpLicenseGenerator;
        private System.Windows.Forms.PictureBox picTitle;
        private System.Windows.Forms.Label lblTitle;
        private GarteRen.WF.Controls.LineDouble lineHeader;
        private System.Windows.Forms.Label lblAccountName;
        private System.Windows.Forms.TextBox txtSubscription;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label lblSubscription;
        private GarteRen.WF.Controls.LineDouble lineBottom;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.TextBox txtComputerName;
        private System.Windows.Forms.Label lblComputerName;
    }
}
