namespace GarteRen.LicenseManager
{
    internal partial class FrmAccountSettings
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpAccountSettings = new System.Windows.Forms.TableLayoutPanel();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lineHeader = new GarteRen.WF.Controls.LineDouble();
            this.dgvAccounts = new System.Windows.Forms.DataGridView();
            this.userNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isDisabledDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.accountsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lineBottom = new GarteRen.WF.Controls.LineDouble();
            this.btnSave = new System.Windows.Forms.Button();
            this.tlpAccountSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpAccountSettings
            // 
            this.tlpAccountSettings.ColumnCount = 2;
            this.tlpAccountSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpAccountSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAccountSettings.Controls.Add(this.picTitle, 0, 0);
            this.tlpAccountSettings.Controls.Add(this.lblTitle, 1, 0);
            this.tlpAccountSettings.Controls.Add(this.lineHeader, 0, 1);
            this.tlpAccountSettings.Controls.Add(this.dgvAccounts, 0, 2);
            this.tlpAccountSettings.Controls.Add(this.lineBottom, 0, 3);
            this.tlpAccountSettings.Controls.Add(this.btnSave, 1, 4);
            this.tlpAccountSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAccountSettings.Location = new System.Drawing.Point(0, 0);
            this.tlpAccountSettings.Name = "tlpAccountSettings";
            this.tlpAccountSettings.RowCount = 5;
            this.tlpAccountSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAccountSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAccountSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAccountSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAccountSettings.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpAccountSettings.Size = new System.Drawing.Size(480, 300);
            this.tlpAccountSettings.TabIndex = 0;
            // 
            // picTitle
            // 
            this.picTitle.ErrorImage = null;
            this.picTitle.Image = global::GarteRen.LicenseManager.Properties.Resources.account_settings_24x24;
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
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(30, 5);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(163, 24);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "Ustawienia konta";
            // 
            // lineHeader
            // 
            this.lineHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineHeader.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpAccountSettings.SetColumnSpan(this.lineHeader, 2);
            this.lineHeader.Location = new System.Drawing.Point(3, 32);
            this.lineHeader.MaximumSize = new System.Drawing.Size(1888, 2);
            this.lineHeader.MinimumSize = new System.Drawing.Size(23, 2);
            this.lineHeader.Name = "lineHeader";
            this.lineHeader.Scheme = GarteRen.WF.Controls.Schemes.Silver;
            this.lineHeader.Size = new System.Drawing.Size(474, 2);
            this.lineHeader.TabIndex = 12;
            // 
            // dgvAccounts
            // 
            this.dgvAccounts.AllowUserToAddRows = false;
            this.dgvAccounts.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgvAccounts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAccounts.AutoGenerateColumns = false;
            this.dgvAccounts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAccounts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userNameDataGridViewTextBoxColumn,
            this.emailDataGridViewTextBoxColumn,
            this.isDisabledDataGridViewCheckBoxColumn});
            this.tlpAccountSettings.SetColumnSpan(this.dgvAccounts, 2);
            this.dgvAccounts.DataSource = this.accountsBindingSource;
            this.dgvAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAccounts.Location = new System.Drawing.Point(3, 40);
            this.dgvAccounts.MultiSelect = false;
            this.dgvAccounts.Name = "dgvAccounts";
            this.dgvAccounts.Size = new System.Drawing.Size(474, 206);
            this.dgvAccounts.TabIndex = 13;
            // 
            // userNameDataGridViewTextBoxColumn
            // 
            this.userNameDataGridViewTextBoxColumn.DataPropertyName = "UserName";
            this.userNameDataGridViewTextBoxColumn.HeaderText = "Nazwa konta";
            this.userNameDataGridViewTextBoxColumn.Name = "userNameDataGridViewTextBoxColumn";
            this.userNameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // emailDataGridViewTextBoxColumn
            // 
            this.emailDataGridViewTextBoxColumn.DataPropertyName = "Email";
            this.emailDataGridViewTextBoxColumn.HeaderText = "E-mail";
            this.emailDataGridViewTextBoxColumn.Name = "emailDataGridViewTextBoxColumn";
            // 
            // isDisabledDataGridViewCheckBoxColumn
            // 
            this.isDisabledDataGridViewCheckBoxColumn.DataPropertyName = "IsDisabled";
            this.isDisabledDataGridViewCheckBoxColumn.FillWeight = 50F;
            this.isDisabledDataGridViewCheckBoxColumn.HeaderText = "Zablokowane";
            this.isDisabledDataGridViewCheckBoxColumn.Name = "isDisabledDataGridViewCheckBoxColumn";
            // 
            // accountsBindingSource
            // 
            this.accountsBindingSource.AllowNew = false;
            this.accountsBindingSource.DataSource = typeof(GarteRen.LicenseManager.Business.LicenseManagerService.Account);
            // 
            // lineBottom
            // 
            this.lineBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lineBottom.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.tlpAccountSettings.SetColumnSpan(this.lineBottom, 2);
            this.lineBottom.Location = new System.Drawing.Point(3, 252);
            this.lineBottom.MaximumSize = new System.Drawing.Size(1618, 2);
            this.lineBottom.Name = "lineBottom";
            this.lineBottom.Scheme = GarteRen.WF.Controls.Schemes.Silver;
            this.lineBottom.Size = new System.Drawing.Size(474, 2);
            this.lineBottom.TabIndex = 14;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AutoSize = true;
            this.btnSave.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnSave.Location = new System.Drawing.Point(392, 257);
            this.btnSave.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnSave.MaximumSize = new System.Drawing.Size(0, 35);
            this.btnSave.MinimumSize = new System.Drawing.Size(85, 35);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 35);
            this.btnSave.TabIndex = 15;
            this.btnSave.Text = "Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // FrmAccountSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 300);
            this.Controls.Add(this.tlpAccountSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAccountSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ustawienia konta";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAccountSettings_FormClosing);
            this.tlpAccountSettings.ResumeLayout(false);
            this.tlpAccountSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accountsBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpAccountSettings;
        private System.Windows.Forms.PictureBox picTitle;
        private System.Windows.Forms.Label lblTitle;
        private GarteRen.WF.Controls.LineDouble lineHeader;
        private System.Windows.Forms.DataGridView dgvAccounts;
        private System.Windows.Forms.DataGridViewTextBoxColumn userNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn emailDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn isDisabledDataGridViewCheckBoxColumn;
        private System.Windows.Forms.BindingSource accountsBindingSource;
        private GarteRen.WF.Controls.LineDouble lineBottom;
        private System.Windows.Forms.Button btnSave;
    }
}
