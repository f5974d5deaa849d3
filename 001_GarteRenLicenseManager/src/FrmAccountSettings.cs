/*
 * Lets the signed-in root account edit the e-mail and disabled flag of accounts in a grid bound to
 * the controller's account list, then sends them through the controller. Saving first commits grid
 * edits, then disables the layout's controls for the awaited call and restores them afterwards.
 * Closing while a request is pending asks for confirmation; otherwise the controller's work is
 * aborted and the controller disposed.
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
    /// The settings of the sub-accounts of the signed-in root account: e-mail and disabled state.
    /// </summary>
    internal partial class FrmAccountSettings : FrmBase, IFormLanguage
    {
        /// <summary>
        /// Holds the account list, the pending-request state and the save call; the form disposes
        /// it only when closing.
        /// </summary>
        private readonly AccountSettingsControler _controler = new AccountSettingsControler();

        public FrmAccountSettings()
        {
            InitializeComponent();
            InitializeDefault();
        }

        private void InitializeDefault()
        {
            // The grid edits the controller's own list, so nothing is copied back before saving;
            // the user name column is read-only.
            accountsBindingSource.DataSource = _controler.Accounts;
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
        { }

        public void RefreshLanguageSystemControls()
        {
            Text = Resources.AccountSettings;
            lblTitle.Text = Resources.AccountSettings;
            userNameDataGridViewTextBoxColumn.HeaderText = Resources.AccountName;
            emailDataGridViewTextBoxColumn.HeaderText = Resources.Email;
            isDisabledDataGridViewCheckBoxColumn.HeaderText = Resources.AccountDisabled;
            btnSave.Text = Resources.Save;
        }

        public void RefreshLanguageLocalizable()
        { }
        #endregion IFormLanguage

        private async void FrmAccountSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The question appears only while a request is pending; answering Yes, or having
                // none, falls through to the abort.
                if(_controler.IsWaitingForResponse &&
                    MessageBox.Show(this,
                                    Resources.Msg_Warning_WaitingForResponseCloseWindow,
                                    Resources.Msg_Caption_Cancellation,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    if(IsDisposed)
                        return;

                    e.Cancel = true;
                    return;
                }
                // Awaited before Dispose, so the controller is not disposed while its request is
                // still being aborted.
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
                // Commits the value still in an open cell to the bound account before the save
                // reads the list.
                dgvAccounts.EndEdit();
                accountsBindingSource.EndEdit();

                saver = new SaverStateProperties();
                // The state is captured before disabling, so the finally block puts every control
                // back as it was, whether the save succeeds or throws.
                saver.SaveState(tlpAccountSettings.Controls);
                saver.SetValue<bool>(tlpAccountSettings.Controls, PropertiesNames.Enabled, false);
                tlpAccountSettings.Refresh();

                await _controler.SaveAccounts();
                // The form may have been closed during the await; then no result is set.
                if (!IsDisposed)
                    CloseOrDialogResult(DialogResult.OK);
            }
            catch (Exception ex)
            {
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
