namespace GarteRen.LicenseManager
{
    internal partial class FrmCreateAccount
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
            this.tlpCreateAccount = new System.Windows.Forms.TableLayoutPanel();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lineHeader = new GarteRen.WF.Controls.LineDouble();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPasswordVerify = new System.Windows.Forms.Label();
            this.txtPasswordVerify = new System.Windows.Forms.TextBox();
            this.lineBottom = new GarteRen.WF.Controls.LineDouble();
            this.btnCreate = new System.Windows.Forms.Button();
            this.tlpCreateAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpCreateAccount
            // 
            this.tlpCreateAccount.AutoSize = true;
            this.tlpCreateAccount.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpCreateAccount.ColumnCount = 3;
            this.tlpCreateAccount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCreateAccount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCreateAccount.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCreateAccount.Controls.Add(this.picTitle, 0, 0);
            this.tlpCreateAccount.Controls.Add(this.lblTitle, 1, 0);
            this.tlpCreateAccount.Controls.Add(this.lineHeader, 0, 1);
            this.tlpCreateAccount.Controls.Add(this.lblAccountName, 0, 2);
            this.tlpCreateAccount.Controls.Add(this.txtAccountName, 2, 2);
            this.tlpCreateAccount.Controls.Add(this.lblEmail, 0, 3);
            this.tlpCreateAccount.Controls.Add(this.txtEmail, 2, 3);
            this.tlpCreateAccount.Controls.Add(this.lblPassword, 0, 4);
            this.tlpCreateAccount.Controls.Add(this.txtPassword, 2, 4);
            this.tlpCreateAccount.Controls.Add(this.lblPasswordVerify, 0, 5);
            this.tlpCreateAccount.Controls.Add(this.txtPasswordVerify, 2, 5);
            this.tlpCreateAccount.Controls.Add(this.lineBottom, 0, 6);
            this.tlpCreateAccount.Controls.Add(this.btnCreate, 2, 7);
            this.tlpCreateAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpCreateAccount.Location = new System.Drawing.Point(0, 0);
            this.tlpCreateAccount.Name = "tlpCreateAccount";
            this.tlpCreateAccount.RowCount = 8;
            this.tlpCreateAccount.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCreateAccount.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCreateAccount.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCreateAccount.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCreateAccount.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCreateAccount.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCreateAccount.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCreateAccount.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCreateAccount.Size = new System.Drawing.Size(430, 204);
            this.tlpCreateAccount.TabIndex = 0;
            // 
            // picTitle
            // 
            this.picTitle.ErrorImage = null;
            this.picTitle.Image = global::GarteRen.LicenseManager.Properties.Resources.account_24x24;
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
            this.tlpCreateAccount.SetColumnSpan(this.lblTitle, 2);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(30, 5);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(163, 24);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "Utwórz konto";
            // 
            // lineHeader
            // 
            this.lineHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineHeader.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpCreateAccount.SetColumnSpan(this.lineHeader, 3);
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
            this.tlpCreateAccount.SetColumnSpan(this.lblAccountName, 2);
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
            this.txtAccountName.Size = new System.Drawing.Size(311, 21);
            this.txtAccountName.TabIndex = 14;
            // 
            // lblEmail
            // 
            this.lblEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEmail.AutoSize = true;
            this.tlpCreateAccount.SetColumnSpan(this.lblEmail, 2);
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
            this.txtEmail.Size = new System.Drawing.Size(311, 21);
            this.txtEmail.TabIndex = 16;
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPassword.AutoSize = true;
            this.tlpCreateAccount.SetColumnSpan(this.lblPassword, 2);
            this.lblPassword.Location = new System.Drawing.Point(3, 97);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(107, 15);
            this.lblPassword.TabIndex = 17;
            this.lblPassword.Text = "Hasło";
            // 
            // txtPassword
            // 
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPassword.Location = new System.Drawing.Point(116, 94);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(311, 21);
            this.txtPassword.TabIndex = 18;
            // 
            // lblPasswordVerify
            // 
            this.lblPasswordVerify.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPasswordVerify.AutoSize = true;
            this.tlpCreateAccount.SetColumnSpan(this.lblPasswordVerify, 2);
            this.lblPasswordVerify.Location = new System.Drawing.Point(3, 124);
            this.lblPasswordVerify.Name = "lblPasswordVerify";
            this.lblPasswordVerify.Size = new System.Drawing.Size(107, 15);
            this.lblPasswordVerify.TabIndex = 19;
            this.lblPasswordVerify.Text = "Potwierdź hasło";
            // 
            // txtPasswordVerify
            // 
            this.txtPasswordVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPasswordVerify.Location = new System.Drawing.Point(116, 121);
            this.txtPasswordVerify.Name = "txtPasswordVerify";
            this.txtPasswordVerify.UseSystemPasswordChar = true;
            this.txtPasswordVerify.Size = new System.Drawing.Size(311, 21);
            this.txtPasswordVerify.TabIndex = 20;
            // 
            // lineBottom
            // 
            this.lineBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineBottom.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpCreateAccount.SetColumnSpan(this.lineBottom, 3);
            this.lineBottom.Location = new System.Drawing.Point(3, 152);
            this.lineBottom.MaximumSize = new System.Drawing.Size(1618, 2);
            this.lineBottom.Name = "lineBottom";
            this.lineBottom.Scheme = GarteRen.WF.Controls.Schemes.Silver;
            this.lineBottom.Size = new System.Drawing.Size(424, 2);
            this.lineBottom.TabIndex = 21;
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.AutoSize = true;
            this.btnCreate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnCreate.Location = new System.Drawing.Point(342, 157);
            this.btnCreate.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnCreate.MaximumSize = new System.Drawing.Size(0, 35);
            this.btnCreate.MinimumSize = new System.Drawing.Size(85, 35);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(85, 35);
            this.btnCreate.TabIndex = 22;
            this.btnCreate.Text = "Utwórz";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // FrmCreateAccount
            // 
            this.AcceptButton = this.btnCreate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(430, 204);
            this.Controls.Add(this.tlpCreateAccount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCreateAccount";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Utwórz konto";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCreateAccount_FormClosing);
            this.tlpCreateAccount.ResumeLayout(false);
            this.tlpCreateAccount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tlpCreateAccount;
        private System.Windows.Forms.PictureBox picTitle;
        private System.Windows.Forms.Label lblTitle;
        private GarteRen.WF.Controls.LineDouble lineHeader;
        private System.Windows.Forms.Label lblAccountName;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPasswordVerify;
        private System.Windows.Forms.TextBox txtPasswordVerify;
        private GarteRen.WF.Controls.LineDouble lineBottom;
        private System.Windows.Forms.Button btnCreate;
    }
}
