/*
 * Shows an order window: the controller's products become radio buttons, and choosing one makes
 * the controller work out the amount due, which the bound total label then shows. Either payment
 * button runs SendOrder. SendOrder checks the selection, disables the product buttons, opens a
 * shop address in the shell and closes the form with OK. Errors go to MessageExceptionSelector,
 * and the product buttons' previous Enabled values are restored afterwards. On closing, the user
 * may keep the form open while a request is pending; otherwise the pending request is aborted and
 * the controller disposed.
 */
using System;
using System.Diagnostics;
using Resources = GarteRen.LicenseManager.Properties.Resources;
using System.Windows.Forms;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Globalization;
using GarteRen.WF.Controls;
using GarteRen.WF.Controls.Data.Common;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.LicenseManager
{
    internal partial class FrmOrder : FrmBase, IFormLanguage
    {
        /// <summary>
        /// GarteRen.LicenseManager.Business.Controlers.OrderControler
        /// </summary>
        private OrderControler _controler = new OrderControler();

        public FrmOrder()
        {
            InitializeComponent();
            // InitializeDefault must follow InitializeComponent because it uses tlpProducts and
            // orderControlerBindingSource, which are created there.
            InitializeDefault();
        }

        private void InitializeDefault()
        {
            this.Text = Resources.Order;
            // Replaces the design-time type with this form's controller instance, so lblSum's
            // binding to ToPaySum reads the live controller.
            orderControlerBindingSource.DataSource = _controler;
            CreateListProducts();
        }

        /// <summary>
        /// Adds one radio button per product, each in its own row, and keeps the Product in Tag so
        /// rdoProduct_CheckedChanged can pass it to the controller.
        /// </summary>
        private void CreateListProducts()
        {
            foreach (Product p in _controler.Products)
            {
                // ct counts the buttons already added, so it gives the row, the tab index and the
                // name suffix; for example, the third product gets ct = 2, row 2 and the name
                // rdoProduct3.
                var ct = tlpProducts.Controls.Count;
                var rb = new RadioButton
                {
                    Anchor = AnchorStyles.Left,
                    AutoSize = true,
                    Location = new System.Drawing.Point(3, 3),
                    Name = "rdoProduct" + (ct + 1) ,
                    Size = new System.Drawing.Size(95, 19),
                    TabIndex = ct,
                    TabStop = true,
                    Text = p.Name,
                    UseVisualStyleBackColor = true,
                    Tag = p
                };
                rb.CheckedChanged += rdoProduct_CheckedChanged;
                tlpProducts.RowCount = ct + 1;
                tlpProducts.Controls.Add(rb, 0, ct);
                // RowCount is 1 only after the first product (ct = 0), so only the first button
                // starts checked. The handler is attached just before this, so checking it also
                // calculates the first amount due.
                if (tlpProducts.RowCount == 1)
                {
                    rb.Checked = true;
                }
            }            
            // Leaves one empty row after the last button; with no products the panel ends with no
            // button at all.
            tlpProducts.RowCount += 1;
        }

        /// <summary>
        /// Runs the whole payment path: validate, disable the product choice, open the address,
        /// close with OK, and restore the controls in finally whether it succeeded or failed.
        /// </summary>
        private async void SendOrder(PaymentMethods paymentMethod)
        {
            SaverStateProperties SaverState = null;

            try
            {
                // Only Details[0] is used later, so an order counts as placed only if that first
                // detail has a product id of at least 1.
                if (_controler.Order == null || _controler.Order.Details == null || _controler.Order.Details.Count == 0 || _controler.Order.Details[0].IdProduct < 1)
                {
                    MessageBox.Show(this, Resources.Msg_Text_SelectProduct,"", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (paymentMethod != PaymentMethods.Paypal && paymentMethod != PaymentMethods.BankWireTransfer)
                {
                    MessageBox.Show(this, Resources.Msg_Error_Order_Sorry_UnsupportedPaymentMethod,"", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Records each product control's current Enabled value before disabling them all,
                // so finally restores exactly those values instead of enabling everything.
                SaverState = new SaverStateProperties();
                SaverState.SaveState(tlpProducts.Controls, PropertiesNames.Enabled);
                SaverState.SetValue<bool>(tlpProducts.Controls, PropertiesNames.Enabled, false);
                tlpProducts.Refresh();

                btnPayByTransfer.Enabled = false;
                btnPayByTransfer.Enabled = false;
                switch (paymentMethod)
                {
                    case PaymentMethods.BankWireTransfer:
                    case PaymentMethods.Paypal:
                    {
                        
                        // Fills in the language code, the escaped account email and password (null
                        // becomes empty), the first detail's product id, and the payment method's
                        // numeric enum value.
                        var url = string.Format("https://www.shop.example/{0}/Shop/IndexSignIn?email={1}&password={2}&idProduct={3}&idPaymentMethod={4}",
                            LanguageCode, Uri.EscapeDataString(_controler.AccountEmail ?? ""), Uri.EscapeDataString(_controler.AccountPassword ?? ""), _controler.Order.Details[0].IdProduct, (int)paymentMethod);
                        // Process.Start with a URL hands it to the shell, which usually opens the
                        // default browser.
                        Process.Start(url);
                    };
                        break;
                    default:
                    {
                        throw new Exception(Resources.Msg_Error_Order_Sorry_UnsupportedPaymentMethod);                       
                    }
                }
                // The form may already be disposed by now, and then no dialog result is set.
                if (!this.IsDisposed)
                {
                    CloseOrDialogResult(DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                // The controller is passed so that service and network errors stay silent once its
                // request was cancelled or it was disposed.
                MessageExceptionSelector.Show(ex, this, _controler, null);
            }
            finally
            {
                btnPayByTransfer.Enabled = true;
                btnPayByTransfer.Enabled = true;
                // SaverState is still null when validation returned early, so there is nothing to
                // restore.
                if (SaverState != null)
                {
                    SaverState.Restore(PropertiesNames.Enabled);
                    SaverState.Dispose();
                }
            }
        }

        protected override void OnLoadSettings()
        {
            base.OnLoadSettings();
            RefreshLanguage();

        }
        #region IFormLanguage
        public void RefreshLanguage()
        {
            RefreshLanguageUserControls();
            RefreshLanguageSystemControls();
            RefreshLanguageLocalizable();
        }

        public void RefreshLanguageUserControls()
        {
        }

        public void RefreshLanguageSystemControls()
        {
            // Sets the window caption and the title label to the same text.
            lblTitle.Text = Text = Resources.Order;
            lblToPay.Text = Resources.AmountDue + ":";
            btnPayByTransfer.Text = Resources.PayByTransfer;
        }

        public void RefreshLanguageLocalizable()
        {
        }
        #endregion IFormLanguage
        /// <summary>
        /// While the controller waits for a response, the user is asked first, and answering No
        /// cancels the close. e.Cancel is set before the first await, because the closing carries
        /// on once this handler reaches one. Otherwise the pending request is aborted and the
        /// controller disposed.
        /// </summary>
        private async void FrmOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_controler.IsWaitingForResponse)
                {
                    if (MessageBox.Show(this, Resources.Msg_Warning_WaitingForResponseCloseWindow, Resources.Msg_Caption_Cancellation,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                        == DialogResult.No)
                    {
                        // If the form was disposed while the message box was open, the close is
                        // not cancelled.
                        if (IsDisposed) return;

                        e.Cancel = true;
                        return;
                    }
                }
                await _controler.AbortAsync();
                _controler.Dispose();
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex, System.Reflection.MethodBase.GetCurrentMethod());
            }
        }
        /// <summary>
        /// Unchecking the old button also raises this event, but only the newly checked one
        /// triggers CalculateToPay. The finally refreshes the binding, so lblSum shows ToPaySum
        /// even if the calculation threw.
        /// </summary>
        private void rdoProduct_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                var rdo = (RadioButton)sender;
                if (rdo.Checked)
                {
                    _controler.CalculateToPay(rdo.Tag);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex, System.Reflection.MethodBase.GetCurrentMethod());
            }
            finally
            {
                orderControlerBindingSource.CurrencyManager.Refresh();
            }
        }

        private void btnPayPal_Click(object sender, EventArgs e)
        {
            SendOrder(PaymentMethods.Paypal);
        }

        private void btnPayByTransfer_Click(object sender, EventArgs e)
        {
            SendOrder(PaymentMethods.BankWireTransfer);
        }

    }
}
