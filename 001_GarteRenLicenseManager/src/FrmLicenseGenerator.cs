/*
 * A dialog that requests a new license for one subscription. It shows the controller's account
 * name, the subscription summary and the local machine name in read-only boxes. Create disables
 * the layout's controls, awaits the controller's CreateLicense, adds the returned license to the
 * subscription's Licenses, and closes with DialogResult.OK. Closing while a request is pending
 * asks for confirmation; once closing goes ahead, the controller is aborted and disposed.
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
    internal partial class FrmLicenseGenerator : FrmBase, IFormLanguage
    {
        private readonly LicenseGeneratorControler _controler = new LicenseGeneratorControler();
        
        public FrmLicenseGenerator(object subscription)
        {
            // Subscription must be set before InitializeDefault reads it; a null argument leaves
            // the subscription box empty.
            _controler.Subscription = (Subscription)subscription;
            InitializeComponent();
            InitializeDefault();
        }

        private void InitializeDefault()
        {
            txtAccountName.Text = _controler.AccountName;
            txtSubscription.Text = _controler.Subscription != null ? _controler.Subscription.NameAndRemainedDays : "";
            txtComputerName.Text = Environment.MachineName;
        }

        protected override void OnLoadSettings()
        {
            base.OnLoadSettings();
            RefreshLanguage();
        }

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
            Text = Resources.LicenseGenerator;
            lblTitle.Text = Resources.LicenseGenerator;
            lblAccountName.Text = Resources.AccountName;
            lblSubscription.Text = Resources.Subscription;
            lblComputerName.Text = Resources.ComputerName;
            btnCreate.Text = Resources.Create;
        }

        public void RefreshLanguageLocalizable()
        { }
        
        private async void FrmLicenseGenerator_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The warning only appears while a request is pending, and answering No keeps the
                // window open.
                if(_controler.IsWaitingForResponse &&
                    MessageBox.Show(this,
                                    Resources.Msg_Warning_WaitingForResponseCloseWindow,
                                    Resources.Msg_Caption_Cancellation,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning,
                                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    // If the form was disposed while the modal message box was open, Cancel is not
                    // set.
                    if(IsDisposed)
                        return;

                    e.Cancel = true;
                    return;
                }
                // Reached when nothing is pending or the user answered Yes. The handler is async
                // void, so e.Cancel only counts if set before this first await.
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
                // Records each control's state so the finally block can restore it, then disables
                // all controls and repaints so the disabled look shows before the await.
                saver.SaveState(tlpLicenseGenerator.Controls);
                saver.SetValue<bool>(tlpLicenseGenerator.Controls, PropertiesNames.Enabled, false);
                tlpLicenseGenerator.Refresh();

                License license = await _controler.CreateLicense();
                // The window may have been closed and disposed during the await, so the result is
                // not applied then.
                if (!IsDisposed)
                {
                    _controler.Subscription.Licenses.Add(license);
                    MessageBox.Show(this,
                                    Resources.Msg_Text_WaittingForGenerateLicense,
                                    "",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    CloseOrDialogResult(DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                MessageExceptionSelector.Show(ex, this, _controler);
            }
            finally
            {
                // Runs on success and on failure; saver stays null only if its constructor threw.
                if(saver != null)
                {
                    saver.Restore();
                    saver.Dispose();
                }
            }
        }
    }
}
