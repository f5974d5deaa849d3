/*
 * Dialog that sends the current password, a new password and its confirmation through
 * ChangePasswordControler, and closes with OK once the call completes. While the call runs, the
 * table's controls are disabled, and they are restored afterwards whether it succeeds or throws.
 * Closing the window while a request is pending asks for confirmation first; it then aborts the
 * call and disposes the controller. Captions are replaced with Resources texts when settings load.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Globalization;
using GarteRen.LicenseManager.Properties;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.LicenseManager
{
    /// <summary>
    /// Changes the password of the signed-in account.
    /// </summary>
    internal partial class FrmChangePassword : FrmBase, IFormLanguage
    {
        /// <summary>
        /// Created with the form and disposed by the closing handler, after any pending call is
        /// aborted.
        /// </summary>
        private readonly ChangePasswordControler _controler = new ChangePasswordControler();

        public FrmChangePassword()
        {
            InitializeComponent();
            InitializeDefault();
        }

        private void InitializeDefault()
        {
            // The account name box is filled from the controller at construction, before settings
            // or language are loaded.
            txtAccountName.Text = _controler.AccountName;
        }

        protected override void OnLoadSettings()
        {
            base.OnLoadSettings();
            // Applied after base.OnLoadSettings, so the Resources texts overwrite the captions set
            // in the designer.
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
            Text = Resources.ChangePassword;
            lblTitle.Text = Resources.ChangePassword;
            lblAccountName.Text = Resources.AccountName;
            lblPassword.Text = Resources.Password;
            lblNewPassword.Text = Resources.NewPassword;
            lblNewPasswordVerify.Text = Resources.ConfirmPassword;
            btnSave.Text = Resources.Save;
        }

        public void RefreshLanguageLocalizable()
        { }
        #endregion IFormLanguage

        private async void FrmChangePassword_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The question is asked only while a request is pending; answering No keeps the
                // window open.
                if(_controler.IsWaitingForResponse &&
                    MessageBox.Show(this,
                                    Resources.Msg_Warning_WaitingForResponseCloseWindow,
                                    Resources.Msg_Caption_Cancellation,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // The modal message box can outlive the form; if the form was disposed
                    // meanwhile, Cancel is not set.
                    if(IsDisposed)
                        return;

                    // Cancel must be set before the first await, because the event returns to
                    // WinForms there and a later change is no longer read.
                    e.Cancel = true;
                    return;
                }
                // Reached when no request is pending or the user agreed to close, so the pending
                // call is aborted before the controller is disposed.
                await _controler.AbortAsync();
                _controler.Dispose();
            }
            catch(Exception ex)
            {
                MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
            }
        }

        private async void btnSave_Click(object sender, EventArgs e)
        {
            SaverStateProperties saver = null;
            try
            {
                // The saver records the controls' state before Enabled is forced to false, so the
                // finally block can put it back on success and on failure.
                saver = new SaverStateProperties();
                saver.SaveState(tlpChangePassword.Controls);
                saver.SetValue<bool>(tlpChangePassword.Controls, PropertiesNames.Enabled, false);
                // Repaints at once, so the disabled controls show before the await yields.
                tlpChangePassword.Refresh();

                await _controler.ChangePassword(txtPassword.Text, txtNewPassword.Text, txtNewPasswordVerify.Text);
                // The window may have been closed during the await, so OK is reported only if the
                // form still exists.
                if (!IsDisposed)
                    CloseOrDialogResult(DialogResult.OK);
            }
            catch (Exception ex)
            {
                // This handler does not close the dialog on any failure; the controller is passed
                // along with the exception.
                MessageExceptionSelector.Show(ex, this, _controler);
            }
            finally
            {
                if(saver != null)
                {
                    saver.Restore();
                    saver.Dispose();
                }
            }
        }
    }
}
