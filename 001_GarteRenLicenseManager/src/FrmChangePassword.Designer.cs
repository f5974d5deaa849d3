namespace GarteRen.LicenseManager
{
    internal partial class FrmChangePassword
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
            this.tlpChangePassword = new System.Windows.Forms.TableLayoutPanel();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lineHeader = new GarteRen.WF.Controls.LineDouble();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.lblNewPasswordVerify = new System.Windows.Forms.Label();
            this.txtNewPasswordVerify = new System.Windows.Forms.TextBox();
            this.lineBottom = new GarteRen.WF.Controls.LineDouble();
            this.btnSave = new System.Windows.Forms.Button();
            this.tlpChangePassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpChangePassword
            // 
            this.tlpChangePassword.AutoSize = true;
            this.tlpChangePassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpChangePassword.ColumnCount = 3;
            this.tlpChangePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpChangePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpChangePassword.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpChangePassword.Controls.Add(this.picTitle, 0, 0);
            this.tlpChangePassword.Controls.Add(this.lblTitle, 1, 0);
            this.tlpChangePassword.Controls.Add(this.lineHeader, 0, 1);
            this.tlpChangePassword.Controls.Add(this.lblAccountName, 0, 2);
            this.tlpChangePassword.Controls.Add(this.txtAccountName, 2, 2);
            this.tlpChangePassword.Controls.Add(this.lblPassword, 0, 3);
            this.tlpChangePassword.Controls.Add(this.txtPassword, 2, 3);
            this.tlpChangePassword.Controls.Add(this.lblNewPassword, 0, 4);
            this.tlpChangePassword.Controls.Add(this.txtNewPassword, 2, 4);
            this.tlpChangePassword.Controls.Add(this.lblNewPasswordVerify, 0, 5);
            this.tlpChangePassword.Controls.Add(this.txtNewPasswordVerify, 2, 5);
            this.tlpChangePassword.Controls.Add(this.lineBottom, 0, 6);
            this.tlpChangePassword.Controls.Add(this.btnSave, 2, 7);
            this.tlpChangePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpChangePassword.Location = new System.Drawing.Point(0, 0);
            this.tlpChangePassword.Name = "tlpChangePassword";
            this.tlpChangePassword.RowCount = 8;
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpChangePassword.Size = new System.Drawing.Size(430, 204);
            this.tlpChangePassword.TabIndex = 0;
            // 
            // picTitle
            // 
            this.picTitle.ErrorImage = null;
            this.picTitle.Image = global::GarteRen.LicenseManager.Properties.Resources.account_change_password_24x24;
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
            this.tlpChangePassword.SetColumnSpan(this.lblTitle, 2);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(30, 5);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(163, 24);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "Zmień hasło";
            // 
            // lineHeader
            // 
            this.lineHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineHeader.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpChangePassword.SetColumnSpan(this.lineHeader, 3);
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
            this.tlpChangePassword.SetColumnSpan(this.lblAccountName, 2);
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
            // lblPassword
            // 
            this.lblPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPassword.AutoSize = true;
            this.tlpChangePassword.SetColumnSpan(this.lblPassword, 2);
            this.lblPassword.Location = new System.Drawing.Point(3, 70);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(107, 15);
            this.lblPassword.TabIndex = 15;
            this.lblPassword.Text = "Hasło";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(116, 67);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(311, 21);
            this.txtPassword.TabIndex = 16;
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNewPassword.AutoSize = true;
            this.tlpChangePassword.SetColumnSpan(this.lblNewPassword, 2);
            this.lblNewPassword.Location = new System.Drawing.Point(3, 97);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(107, 15);
            this.lblNewPassword.TabIndex = 17;
            this.lblNewPassword.Text = "Nowe hasło";
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewPassword.Location = new System.Drawing.Point(116, 94);
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.UseSystemPasswordChar = true;
            this.txtNewPassword.Size = new System.Drawing.Size(311, 21);
            this.txtNewPassword.TabIndex = 18;
            // 
            // lblNewPasswordVerify
            // 
            this.lblNewPasswordVerify.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNewPasswordVerify.AutoSize = true;
            this.tlpChangePassword.SetColumnSpan(this.lblNewPasswordVerify, 2);
            this.lblNewPasswordVerify.Location = new System.Drawing.Point(3, 124);
            this.lblNewPasswordVerify.Name = "lblNewPasswordVerify";
            this.lblNewPasswordVerify.Size = new System.Drawing.Size(107, 15);
            this.lblNewPasswordVerify.TabIndex = 19;
            this.lblNewPasswordVerify.Text = "Potwierdź hasło";
            // 
            // txtNewPasswordVerify
            // 
            this.txtNewPasswordVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNewPasswordVerify.Location = new System.Drawing.Point(116, 121);
            this.txtNewPasswordVerify.Name = "txtNewPasswordVerify";
            this.txtNewPasswordVerify.UseSystemPasswordChar = true;
            this.txtNewPasswordVerify.Size = new System.Drawing.Size(311, 21);
            this.txtNewPasswordVerify.TabIndex = 20;
            // 
            // lineBottom
            // 
            this.lineBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineBottom.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpChangePassword.SetColumnSpan(this.lineBottom, 3);
            this.lineBottom.Location = new System.Drawing.Point(3, 152);
            this.lineBottom.MaximumSize = new System.Drawing.Size(1618, 2);
            this.lineBottom.Name = "lineBottom";
            this.lineBottom.Scheme = GarteRen.WF.Controls.Schemes.Silver;
            this.lineBottom.Size = new System.Drawing.Size(424, 2);
            this.lineBottom.TabIndex = 21;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AutoSize = true;
            this.btnSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSave.Location = new System.Drawing.Point(342, 157);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnSave.MaximumSize = new System.Drawing.Size(0, 35);
            this.btnSave.MinimumSize = new System.Drawing.Size(85, 35);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 35);
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmChangePassword
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(430, 204);
            this.Controls.Add(this.tlpChangePassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChangePassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zmień hasło";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmChangePassword_FormClosing);
            this.tlpChangePassword.ResumeLayout(false);
            this.tlpChangePassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlpChangePassword;
        private System.Windows.Forms.PictureBox picTitle;
        private System.Windows.Forms.Label lblTitle;
        private GarteRen.WF.Controls.LineDouble lineHeader;
        private System.Windows.Forms.Label lblAccountName;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblNewPassword;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.Label lblNewPasswordVerify;
        private System.Windows.Forms.TextBox txtNewPasswordVerify;
        private GarteRen.WF.Controls.LineDouble lineBottom;
        private System.Windows.Forms.Button btnSave;
    }
}
