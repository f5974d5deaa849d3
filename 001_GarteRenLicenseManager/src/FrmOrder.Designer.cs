using GarteRen.LicenseManager.Business.LicenseManagerService;

namespace GarteRen.LicenseManager
{
    partial class FrmOrder
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpOrder = new System.Windows.Forms.TableLayoutPanel();
            this.lineBottom = new GarteRen.WF.Controls.LineDouble();
            this.tlpProducts = new System.Windows.Forms.TableLayoutPanel();
            this.picTitle = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lineHeader = new GarteRen.WF.Controls.LineDouble();
            this.line1 = new GarteRen.WF.Controls.LineDouble();
            this.lblSum = new System.Windows.Forms.Label();
            this.orderControlerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblToPay = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPayPal = new System.Windows.Forms.Button();
            this.btnPayByTransfer = new System.Windows.Forms.Button();
            this.tlpOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderControlerBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpOrder
            // 
            this.tlpOrder.AutoSize = true;
            this.tlpOrder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpOrder.ColumnCount = 3;
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpOrder.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOrder.Controls.Add(this.lineBottom, 0, 5);
            this.tlpOrder.Controls.Add(this.tlpProducts, 1, 2);
            this.tlpOrder.Controls.Add(this.picTitle, 0, 0);
            this.tlpOrder.Controls.Add(this.lblTitle, 1, 0);
            this.tlpOrder.Controls.Add(this.lineHeader, 0, 1);
            this.tlpOrder.Controls.Add(this.line1, 1, 3);
            this.tlpOrder.Controls.Add(this.lblSum, 2, 4);
            this.tlpOrder.Controls.Add(this.lblToPay, 1, 4);
            this.tlpOrder.Controls.Add(this.tableLayoutPanel1, 1, 6);
            this.tlpOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOrder.Location = new System.Drawing.Point(0, 0);
            this.tlpOrder.Name = "tlpOrder";
            this.tlpOrder.RowCount = 7;
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrder.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpOrder.Size = new System.Drawing.Size(544, 261);
            this.tlpOrder.TabIndex = 0;
            // 
            // lineBottom
            // 
            this.lineBottom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpOrder.SetColumnSpan(this.lineBottom, 3);
            this.lineBottom.Location = new System.Drawing.Point(3, 218);
            this.lineBottom.MaximumSize = new System.Drawing.Size(1618, 2);
            this.lineBottom.Name = "lineBottom";
            this.lineBottom.Size = new System.Drawing.Size(538, 2);
            this.lineBottom.TabIndex = 6;
            // 
            // tlpProducts
            // 
            this.tlpProducts.AutoScroll = true;
            this.tlpProducts.AutoSize = true;
            this.tlpProducts.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpProducts.ColumnCount = 1;
            this.tlpOrder.SetColumnSpan(this.tlpProducts, 2);
            this.tlpProducts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpProducts.Location = new System.Drawing.Point(35, 43);
            this.tlpProducts.Margin = new System.Windows.Forms.Padding(0);
            this.tlpProducts.Name = "tlpProducts";
            this.tlpProducts.RowCount = 1;
            this.tlpProducts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProducts.Size = new System.Drawing.Size(509, 139);
            this.tlpProducts.TabIndex = 2;
            // 
            // picTitle
            // 
            this.picTitle.ErrorImage = null;
            this.picTitle.Image = global::GarteRen.LicenseManager.Properties.Resources.order_32x32;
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
            this.tlpOrder.SetColumnSpan(this.lblTitle, 2);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lblTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTitle.Location = new System.Drawing.Point(38, 7);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(114, 24);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Zamówienie";
            // 
            // lineHeader
            // 
            this.lineHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpOrder.SetColumnSpan(this.lineHeader, 3);
            this.lineHeader.Location = new System.Drawing.Point(3, 38);
            this.lineHeader.MaximumSize = new System.Drawing.Size(1888, 2);
            this.lineHeader.MinimumSize = new System.Drawing.Size(23, 2);
            this.lineHeader.Name = "lineHeader";
            this.lineHeader.Size = new System.Drawing.Size(538, 2);
            this.lineHeader.TabIndex = 1;
            // 
            // line1
            // 
            this.line1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpOrder.SetColumnSpan(this.line1, 2);
            this.line1.Location = new System.Drawing.Point(38, 185);
            this.line1.MaximumSize = new System.Drawing.Size(1618, 2);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(503, 2);
            this.line1.TabIndex = 3;
            // 
            // lblSum
            // 
            this.lblSum.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblSum.AutoSize = true;
            this.lblSum.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.orderControlerBindingSource, "ToPaySum", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.lblSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblSum.Location = new System.Drawing.Point(442, 190);
            this.lblSum.Name = "lblSum";
            this.lblSum.Size = new System.Drawing.Size(99, 25);
            this.lblSum.TabIndex = 5;
            this.lblSum.Text = "0,0 EUR";
            // 
            // orderControlerBindingSource
            // 
            this.orderControlerBindingSource.DataSource = typeof(GarteRen.LicenseManager.Business.Controlers.OrderControler);
            // 
            // lblToPay
            // 
            this.lblToPay.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblToPay.AutoSize = true;
            this.lblToPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblToPay.Location = new System.Drawing.Point(305, 190);
            this.lblToPay.Name = "lblToPay";
            this.lblToPay.Size = new System.Drawing.Size(131, 25);
            this.lblToPay.TabIndex = 4;
            this.lblToPay.Text = "Do zapłaty:";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tlpOrder.SetColumnSpan(this.tableLayoutPanel1, 2);
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnPayPal, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPayByTransfer, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(35, 223);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(509, 38);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // btnPayPal
            // 
            this.btnPayPal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPayPal.AutoSize = true;
            this.btnPayPal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPayPal.Image = global::GarteRen.LicenseManager.Properties.Resources.checkout_logo_medium_170x32;
            this.btnPayPal.Location = new System.Drawing.Point(190, 0);
            this.btnPayPal.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnPayPal.MaximumSize = new System.Drawing.Size(0, 35);
            this.btnPayPal.MinimumSize = new System.Drawing.Size(85, 35);
            this.btnPayPal.Name = "btnPayPal";
            this.btnPayPal.Size = new System.Drawing.Size(176, 35);
            this.btnPayPal.TabIndex = 0;
            this.btnPayPal.UseVisualStyleBackColor = true;
            this.btnPayPal.Click += new System.EventHandler(this.btnPayPal_Click);
            // 
            // btnPayByTransfer
            // 
            this.btnPayByTransfer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPayByTransfer.AutoSize = true;
            this.btnPayByTransfer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnPayByTransfer.Image = global::GarteRen.LicenseManager.Properties.Resources.send_16x16;
            this.btnPayByTransfer.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPayByTransfer.Location = new System.Drawing.Point(372, 0);
            this.btnPayByTransfer.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnPayByTransfer.MaximumSize = new System.Drawing.Size(0, 35);
            this.btnPayByTransfer.MinimumSize = new System.Drawing.Size(85, 35);
            this.btnPayByTransfer.Name = "btnPayByTransfer";
            this.btnPayByTransfer.Size = new System.Drawing.Size(134, 35);
            this.btnPayByTransfer.TabIndex = 1;
            this.btnPayByTransfer.Text = "Zapłać przelewem";
            this.btnPayByTransfer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPayByTransfer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnPayByTransfer.UseVisualStyleBackColor = true;
            this.btnPayByTransfer.Click += new System.EventHandler(this.btnPayByTransfer_Click);
            // 
            // FrmOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(544, 261);
            this.Controls.Add(this.tlpOrder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(650, 500);
            this.MinimizeBox = false;
            this.Name = "FrmOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zamówienie";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmOrder_FormClosing);
            this.tlpOrder.ResumeLayout(false);
            this.tlpOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.orderControlerBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpProducts;
        private System.Windows.Forms.TableLayoutPanel tlpOrder;
        private GarteRen.WF.Controls.LineDouble lineBottom;
        private System.Windows.Forms.PictureBox picTitle;
        private System.Windows.Forms.Label lblTitle;
        private GarteRen.WF.Controls.LineDouble lineHeader;
        private System.Windows.Forms.Button btnPayByTransfer;
        private GarteRen.WF.Controls.LineDouble line1;
        private System.Windows.Forms.Label lblToPay;
        private System.Windows.Forms.BindingSource orderControlerBindingSource;
        private System.Windows.Forms.Button btnPayPal;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblSum;
    }
}
