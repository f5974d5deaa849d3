/*
 * Dialog that passes the account name, e-mail, password and confirmation to
 * CreateAccountControler. When the call returns, it keeps the returned Account and closes with OK.
 * The table's controls are disabled during the call and restored in a finally block. Closing while
 * a request is pending asks for confirmation, then aborts the call and disposes the controller.
 * Captions are replaced with Resources texts when settings load.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Globalization;
using GarteRen.LicenseManager.Properties;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.LicenseManager
{
    /// <summary>
    /// Creates an account: signed out, a root account through the registration service; with a
    /// root account signed in, a sub-account of it.
    /// </summary>
    internal partial class FrmCreateAccount : FrmBase, IFormLanguage
    {
        /// <summary>
        /// Owned by this form; the closing handler aborts its pending call and then disposes it.
        /// </summary>
        private readonly CreateAccountControler _controler = new CreateAccountControler();

        public FrmCreateAccount()
        {
            // No field is pre-filled here, so all four boxes start with the designer's empty text.
            InitializeComponent();
        }

        /// <summary>
        /// Gets the created account; <see langword="null"/> when none was created.
        /// </summary>
        public Account Account { get; private set; }

        protected override void OnLoadSettings()
        {
            base.OnLoadSettings();
            // Runs after base.OnLoadSettings, so the Resources texts replace the designer's
            // captions.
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
        { }

        public void RefreshLanguageSystemControls()
        {
            Text = Resources.CreateAccount;
            lblTitle.Text = Resources.CreateAccount;
            lblAccountName.Text = Resources.AccountName;
            lblEmail.Text = Resources.Email;
            lblPassword.Text = Resources.Password;
            lblPasswordVerify.Text = Resources.ConfirmPassword;
            btnCreate.Text = Resources.Create;
        }

        public void RefreshLanguageLocalizable()
        { }
        #endregion IFormLanguage

        private async void FrmCreateAccount_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The confirmation appears only while the controller waits for a response; No
                // cancels the close.
                if(_controler.IsWaitingForResponse &&
                    MessageBox.Show(this,
                                    Resources.Msg_Warning_WaitingForResponseCloseWindow,
                                    Resources.Msg_Caption_Cancellation,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // If the form was disposed while the modal box was shown, the handler leaves
                    // without touching the event arguments.
                    if(IsDisposed)
                        return;

                    // Set before any await, since WinForms reads Cancel when the handler first
                    // returns.
                    e.Cancel = true;
                    return;
                }
                // Aborting comes before Dispose, so the pending request is stopped while the
                // controller still exists.
                await _controler.AbortAsync();
                _controler.Dispose();
            }
            catch(Exception ex)
            {
                MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
            }
        }

        private async void btnCreate_Click(object sender, EventArgs e)
        {
            SaverStateProperties saver = null;
            try
            {
                saver = new SaverStateProperties();
                saver.SaveState(tlpCreateAccount.Controls);
                // State is saved first, so that forcing Enabled to false on every control in the
                // table can be undone by Restore.
                saver.SetValue<bool>(tlpCreateAccount.Controls, PropertiesNames.Enabled, false);
                // Forces an immediate repaint so the disabled state is visible while the await is
                // pending.
                tlpCreateAccount.Refresh();

                // The result goes into a local first, so the property changes only if the form
                // survives the await.
                Account account = await _controler.CreateAccount(txtAccountName.Text, txtEmail.Text, txtPassword.Text, txtPasswordVerify.Text);
                if (!IsDisposed)
                {
                    // Set just before OK, so on this path Account is non-null only together with
                    // an OK result; after a failure it stays null.
                    Account = account;
                    CloseOrDialogResult(DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                // A failure leaves Account unchanged and the dialog open for correction.
                MessageExceptionSelector.Show(ex, this, _controler);
            }
            finally
            {
                // saver stays null only if its constructor threw, and this check keeps the finally
                // block from throwing in that case.
                if(saver != null)
                {
                    saver.Restore();
                    saver.Dispose();
                }
            }
        }
    }
}
