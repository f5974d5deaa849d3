#region Using Directives

using GarteRen.LicenseManager.Globalization;
using System;
using System.Windows.Forms;
using GarteRen.WF;
using GarteRen.LicenseManager.Properties;
using GarteRen.LicenseManager.Global;
using System.Reflection;
using GarteRen.WF.Windows.Forms;
using GarteRen.WF.Controls;

#endregion

namespace GarteRen.LicenseManager
{
    internal partial class FrmAbout : FrmBase, IFormLanguage
    {
        #region Constructors

        public FrmAbout()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the scheme-specific image replaces the silver
            // header assigned in the designer.
            InitializeDefault();
        }

        #endregion

        #region Protected Methods

        private void InitializeDefault()
        {
            switch (Scheme)
            {
                case Schemes.Blue: 
                    about1.HeaderImage = Resources.about_500x70_blue;
                    break;

                case Schemes.Gold: 
                    about1.HeaderImage = Resources.about_500x70_gold;
                    break;

                case Schemes.Olive: 
                    about1.HeaderImage = Resources.about_500x70_olive;
                    break;

                // Any scheme other than Blue, Gold or Olive keeps the silver image, the same one
                // the designer sets.
                default:
                    about1.HeaderImage = Resources.about_500x70_silver;
                    break;
            }
        }

        protected override void OnLoadSettings()
        {
            base.OnLoadSettings();
            RefreshLanguage();
        }

        #endregion

        #region Protected Overridden Methods

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only the bare keys match; Enter or Escape pressed with a modifier gives a different
            // keyData and falls through to the base handler. Returning true marks the key as
            // handled.
            if (keyData == Keys.Enter || keyData == Keys.Escape)
            {
                CloseOrDialogResult(DialogResult.OK);
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        #endregion

        #region IFormLanguage Members

        public void RefreshLanguage()
        {
            RefreshLanguageUserControls();
            RefreshLanguageSystemControls();
            RefreshLanguageLocalizable();
        }

        public void RefreshLanguageUserControls()
        {
            // Builds the product name and version, followed by brackets that hold BitProcess and
            // the localized bits text joined by a hyphen.
            about1.LabelProductNameText = string.Format("{0} {1} [{2}-{3}]", Application.ProductName, Application.ProductVersion, EnvironmentEx.BitProcess, Resources.FrmAbout_Label_Bits);
            about1.LabelCopyrightText = Resources.FrmAbout_Label_Copyright;
            about1.LabelDescriptionText = Resources.FrmAbout_TextBox_Description;
        }

        public void RefreshLanguageSystemControls()
        {
            Text = String.Format("{0} - {1}", Application.ProductName, Resources.Information);
        }

        /// <summary>
        /// Left empty because the two methods above already set every text on this form.
        /// </summary>
        public void RefreshLanguageLocalizable()
        {
            
        }


        #endregion

        #region Private Events Handlers

        private void Frm_Load(object sender, EventArgs e)
        {
            try
            {
                FormEx.CenterToOwner(this);
            }
            catch (Exception ex)
            {
                // GetCurrentMethod passes this handler's identity along with the exception to the
                // error report.
                MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
            }
        }

        private void about1_ButtonClick(object sender, ClickEventArgs e)
        {
            try
            {
                switch (e.Button)
                {
                    case Buttons.Close:
                        CloseOrDialogResult(DialogResult.OK);
                        break;

                    // Other buttons are ignored; the copy and help buttons are hidden in the
                    // designer anyway.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        #endregion
    }
}
