/*
 * Shows the account name, e-mail and validity period of the license passed to the constructor in
 * read-only boxes, and installs it through a controller when the button is clicked. The
 * constructor creates the controller before the designer setup and InitializeDefault, because
 * InitializeDefault reads the controller's License. When settings load, the captions are replaced
 * with resource strings, and the controller is disposed when the form closes.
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
    /// Shows the license whose certificate was downloaded and installs the certificate into the
    /// certificate store of the user.
    /// </summary>
    internal partial class FrmCertificateInstaller : FrmBase, IFormLanguage
    {
        private readonly CertificateInstallerControler _controler;

        public FrmCertificateInstaller(License license)
        {
            // The controller has to exist before InitializeDefault runs, since that method fills
            // the text boxes from its License.
            _controler = new CertificateInstallerControler(license);
            InitializeComponent();
            InitializeDefault();
        }

        private void InitializeDefault()
        {
            txtAccountName.Text = _controler.License.AccountName;
            txtEmail.Text = _controler.License.Email;
            txtValidityPeriod.Text = _controler.License.ValidityPeriod;
        }

        protected override void OnLoadSettings()
        {
            base.OnLoadSettings();
            // Overwrites the fixed Polish captions set by the designer with resource strings for
            // the current language.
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
            Text = Resources.InstallLicense;
            lblTitle.Text = Resources.InstallLicense;
            lblAccountName.Text = Resources.AccountName;
            lblEmail.Text = Resources.Email;
            lblValidityPeriod.Text = Resources.ValidityPeriod;
            btnInstall.Text = Resources.InstallLicense;
        }

        public void RefreshLanguageLocalizable()
        { }
        #endregion IFormLanguage

        private void FrmCertificateInstaller_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Errors are shown rather than rethrown, and e.Cancel is never set, so a failing
                // Dispose does not stop the form from closing.
                _controler.Dispose();
            }
            catch(Exception ex)
            {
                MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
            }
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            try
            {
                // The form closes only if Install returns normally; on an exception it stays open
                // and the error is routed through MessageExceptionSelector along with the
                // controller.
                _controler.Install();
                CloseOrDialogResult(DialogResult.OK);
            }
            catch (Exception ex)
            {
                MessageExceptionSelector.Show(ex, this, _controler);
            }
        }
    }
}
