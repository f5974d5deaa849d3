/*
 * The "about" panel of a product: a header picture, the logo, the product name, copyright and
 * description, the activation code (with a button that copies it), a security picture, a licence
 * link and the Help and OK buttons. The buttons and the link raise ButtonClick (OK as
 * Buttons.Close); the host decides what they do. Its texts follow the language (IAboutLanguage).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GarteRen.WF.Controls.Properties;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.WF.Controls
{
    [ToolboxItem(true)]
    [DesignTimeVisible(true)]
    public partial class About : UserControlBase, IAboutLanguage
    {
        /// <summary>
        /// Created once in the constructor around lblCode and never replaced, so CodeStyle has no
        /// setter and the designer writes out its properties instead of a new object.
        /// </summary>
        private readonly LabelFreshVisualStyle _codeStyle;

        /// <summary>
        /// These flags hold the requested visibility: a child's Visible reads false while the panel
        /// or its form is hidden, so reading the controls back would not give what was set.
        /// </summary>
        private bool _visibleActivationCode = true;
        private bool _visibleLabelActivationCode = true;
        private bool _visibleButtonCopy = true;
        private bool _visibleButtonHelp = true;
        private bool _visibleLicenseLink = true;
        private bool _visibleSecurityImage = true;

        /// <summary>
        /// Occurs when OK (Buttons.Close), Help (Buttons.Help) or the licence link
        /// (Buttons.License) is clicked.
        /// </summary>
        public event EventHandler<ClickEventArgs> ButtonClick;

        /// <summary>
        /// typeof(IAboutLanguage) is handed to the base so it knows the language interface whose
        /// texts this panel carries.
        /// </summary>
        public About()
            : base(typeof(IAboutLanguage))
        {
            // Must come first: lblCode, btnHelp and every other child used below are created here.
            InitializeComponent();

            _codeStyle = new LabelFreshVisualStyle(lblCode);
            // The image sits left of the text, so "Pomoc" and the icon do not overlap.
            btnHelp.Image = DEFAULT_HELP_IMAGE;
            btnHelp.ImageAlign = ContentAlignment.MiddleLeft;
        }

        #region Properties

        [Category("About")]
        [Description("The activation code shown in the panel.")]
        [DefaultValue("")]
        public string Code
        {
            get { return lblCode.Text; }
            set { lblCode.Text = value; }
        }

        [Category("About")]
        [Description("The look of the activation code.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LabelFreshVisualStyle CodeStyle
        {
            get { return _codeStyle; }
        }

        [Category("About")]
        [Description("The picture at the top of the panel.")]
        public Image HeaderImage
        {
            // picHeader fills the full-width 70-pixel top row and does not scale its image, so a
            // taller or wider picture is cut off.
            get { return picHeader.Image; }
            set { picHeader.Image = value; }
        }

        [Category("About")]
        [Description("The logo of the product.")]
        public Image LogoImage
        {
            // The logo box is 64 by 64 with Zoom, so any picture keeps its aspect ratio inside
            // that square; the security picture below works the same way in the right column.
            get { return picLogo.Image; }
            set { picLogo.Image = value; }
        }

        [Category("About")]
        [Description("The picture beside the product texts, e.g. of its licence state.")]
        public Image SecurityImage
        {
            get { return picSecurity.Image; }
            set { picSecurity.Image = value; }
        }

        [Category("About - Visible")]
        [DefaultValue(true)]
        public bool VisibleActivationCode
        {
            get { return _visibleActivationCode; }
            // Hiding flpActivationCode removes the whole row, including the label and the Copy
            // button, whatever their own flags say.
            set { flpActivationCode.Visible = _visibleActivationCode = value; }
        }

        [Category("About - Visible")]
        [DefaultValue(true)]
        public bool VisibleLabelActivationCode
        {
            get { return _visibleLabelActivationCode; }
            // Only the caption is hidden; the code and the Copy button stay in the row.
            set { lblActivationCode.Visible = _visibleLabelActivationCode = value; }
        }

        [Category("About - Visible")]
        [DefaultValue(true)]
        public bool VisibleButtonCopy
        {
            get { return _visibleButtonCopy; }
            set { btnCopy.Visible = _visibleButtonCopy = value; }
        }

        [Category("About - Visible")]
        [DefaultValue(true)]
        public bool VisibleButtonHelp
        {
            get { return _visibleButtonHelp; }
            set { btnHelp.Visible = _visibleButtonHelp = value; }
        }

        [Category("About - Visible")]
        [DefaultValue(true)]
        public bool VisibleLicenseLink
        {
            get { return _visibleLicenseLink; }
            set { linkLicense.Visible = _visibleLicenseLink = value; }
        }

        [Category("About - Visible")]
        [DefaultValue(true)]
        public bool VisibleSecurityImage
        {
            get { return _visibleSecurityImage; }
            set { picSecurity.Visible = _visibleSecurityImage = value; }
        }

        #endregion

        #region IAboutLanguage

        [Category("About - Language")]
        public string ButtonHelpText
        {
            get { return btnHelp.Text; }
            set { btnHelp.Text = value; }
        }

        [Category("About - Language")]
        public string ButtonOKText
        {
            get { return btnOK.Text; }
            set { btnOK.Text = value; }
        }

        [Category("About - Language")]
        public string LabelCopyrightText
        {
            get { return lblCopyright.Text; }
            set { lblCopyright.Text = value; }
        }

        [Category("About - Language")]
        public string LabelDescriptionText
        {
            get { return txtDescription.Text; }
            // The description goes into a read-only multiline box with a vertical scroll bar in
            // the row that takes all leftover height, so long texts scroll instead of growing the
            // panel.
            set { txtDescription.Text = value; }
        }

        [Category("About - Language")]
        public string LabelProductNameText
        {
            get { return lblProductName.Text; }
            set { lblProductName.Text = value; }
        }

        [Category("About - Language")]
        public string LinkLicenseText
        {
            get { return linkLicense.Text; }
            set { linkLicense.Text = value; }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The activation code row has no texts of its own in IAboutLanguage; it takes those of
        /// the activation code control.
        /// </summary>
        protected override void SetLanguageDependentControls(Languages language)
        {
            // These two texts are not settable through IAboutLanguage, so each call of this
            // override replaces them with the resource strings for the given language.
            lblActivationCode.Text = GetStringLanguage(() => ResourcesLang.IActivationCodeLanguage_LabelActivationCodeText, language);
            btnCopy.Text = GetStringLanguage(() => ResourcesLang.IActivationCodeLanguage_ButtonCopyText, language);
        }

        #endregion

        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK does not close anything itself; it reports Buttons.Close and leaves closing to
            // the handler.
            OnButtonClick(Buttons.Close);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            OnButtonClick(Buttons.Help);
        }

        private void linkLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnButtonClick(Buttons.License);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Clipboard.SetText throws on a null or empty string, so an empty code makes the
                // button do nothing.
                if (!string.IsNullOrEmpty(Code))
                {
                    // This needs an STA thread and can fail while another program holds the
                    // clipboard; both cases end in the catch below.
                    Clipboard.SetText(Code);
                }
            }
            catch (Exception ex)
            {
                // FindForm gives the owning form for the message, or null when the panel is not on
                // a form.
                MessageService.ShowError(FindForm(), ex, MethodBase.GetCurrentMethod());
            }
        }

        private void OnButtonClick(Buttons button)
        {
            // With no subscribers the null-conditional skips the call, so the click is silently
            // dropped; handlers run synchronously on the UI thread that raised the click.
            ButtonClick?.Invoke(this, new ClickEventArgs(button));
        }

        #endregion
    }
}
