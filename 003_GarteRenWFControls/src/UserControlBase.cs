/*
 * Builds a Windows Forms base user control that holds a per-instance GUID, a colour scheme, a
 * border and a UI language, and applies scheme colours and localized strings to itself and its
 * child controls once it sits on a form. The Scheme and BackColor setters call RefreshAppearance,
 * which recolours nested panels, splitters and strips recursively. The Lang setter calls
 * SetLanguageDependentControls and then ReloadLanguage, which loads the culture's resource set and
 * writes resource strings into properties named like those of a language interface given to the
 * constructor. While the control is not yet on a form, OnParentChanged hooks the ParentChanged
 * event of the nearest Form so appearance is refreshed once it gets there. Two small EventArgs
 * types carry a ScrollBars or Boolean value.
 */
namespace GarteRen.WF.Controls
{
    using GarteRen.WF.Controls.Drawing;
    using GarteRen.WF.Controls.Reflection;
    using GarteRen.WF.Controls.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Net;
    using System.Globalization;
    using System.Collections.Generic;
    using GarteRen.WF.Controls.Properties;
    using GarteRen.WF.Windows.Forms;
    using SW = System.Windows;

    /// <summary>
    /// Hidden from the designer toolbox; both constructors are internal, so only types in this
    /// assembly can derive from it.
    /// </summary>
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class UserControlBase : UserControl, IControlID, IScheme, ILanguage
    {
        #region Variables and Properties

        /// <summary>
        /// Properties declared on the runtime type, read once in the constructor; ReloadLanguage
        /// searches this array by name for each language-interface property.
        /// </summary>
        private PropertyInfo[] _thisProperties = new PropertyInfo[0];
        /// <summary>
        /// Properties of the language interface passed to the constructor; ReloadLanguage walks
        /// them in order to pick the resource strings to load.
        /// </summary>
        private PropertyInfo[] _languageInterfaceProperties = new PropertyInfo[0];

        /// <summary>
        /// Current scheme; the Scheme setter may replace the assigned value with the scheme of an
        /// IScheme ancestor.
        /// </summary>
        private Schemes _scheme = Schemes.Silver;
        internal const Schemes DEFAULT_SCHEME = Schemes.Silver;

        /// <summary>
        /// Starts at PL, matching the DefaultValue attribute on Lang, so the designer does not
        /// serialize the initial language.
        /// </summary>
        protected Languages _lang = Languages.PL;
        internal const Languages DEFAULT_LANG = Languages.PL;
        /// <summary>
        /// Filled once in the static constructor; GetCultureInfo and ReloadLanguage index it
        /// directly, so a Languages value with no entry, such as Neutral, throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly static Dictionary<Languages, CultureInfo> _cultures;

        internal const int DEFAULT_DGV_COLUMN_HEADERS_HEIGHT = 35;
        internal const int DEFAULT_DGV_ROW_TEMPLATE_HEIGHT = 25;

        /// <summary>
        /// Shared template font; every assignment into a control uses Clone(), so no control holds
        /// this instance itself.
        /// </summary>
        private readonly static Font DEFAULT_FONT;
        private const bool DEFAULT_DOUBLE_BUFFERED = true;
        protected readonly static Image DEFAULT_HELP_IMAGE;
        protected readonly static Image DEFAULT_PASTE_IMAGE;
        protected readonly static Image DEFAULT_PRINT_IMAGE;

        /// <summary>
        /// Created in the constructor for this control and disposed in OnHandleDestroyed.
        /// </summary>
        private Border _border;
        /// <summary>
        /// Cached result of GetParentWithScheme, which may be null when no ancestor implements
        /// IScheme.
        /// </summary>
        private Control _parentWithScheme;

        /// <summary>
        /// Re-entry guard for RefreshAppearance; a derived RefreshAppearanceOther that sets Scheme
        /// or BackColor would otherwise call back into a refresh already running.
        /// </summary>
        private bool _refreshAppearance;
        /// <summary>
        /// Set after the first ancestor lookup so the search runs once; OnHandleDestroyed clears it
        /// along with the cached parent.
        /// </summary>
        private bool _searchedParentWithScheme;

        /// <summary>
        /// Maps each supported language to one specific culture; ZH_Hans uses the neutral "zh-Hans"
        /// culture rather than a region-specific one.
        /// </summary>
        static UserControlBase()
        {
            DEFAULT_FONT = new Font("Microsoft Sans Serif", 9f);
            DEFAULT_HELP_IMAGE = Properties.Resources.help_16x16;
            DEFAULT_PASTE_IMAGE = Properties.Resources.paste_16x16;
            DEFAULT_PRINT_IMAGE = Properties.Resources.print_16x16;
            _cultures = new Dictionary<Languages, CultureInfo>();
            _cultures.Add(Languages.DE, new CultureInfo("de-DE"));
            _cultures.Add(Languages.EN, new CultureInfo("en-GB"));
            _cultures.Add(Languages.ES, new CultureInfo("es-ES"));
            _cultures.Add(Languages.FR, new CultureInfo("fr-FR"));
            _cultures.Add(Languages.IT, new CultureInfo("it-IT"));
            _cultures.Add(Languages.PL, new CultureInfo("pl-PL"));
            _cultures.Add(Languages.PT, new CultureInfo("pt-PT"));
            _cultures.Add(Languages.RU, new CultureInfo("ru-RU"));
            _cultures.Add(Languages.ZH_Hans, new CultureInfo("zh-Hans"));
        }

        /// <summary>
        /// True once the control has a Form ancestor, not when it is a Form itself; the scheme,
        /// colour and language code checks it to hold back work until the control is placed on a
        /// form.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_UserControlBase_IsForm_SUMMARY")]
        protected bool IsForm
        {
            get
            {
                return this.FindForm() != null;
            }
        }

        /// <summary>
        /// Hidden from the property grid, serialization and IntelliSense; the setter writes to the
        /// base only when the value changes.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SRDescription("GarteRen_WF_Controls_UserControlBase_BorderStyle_SUMMARY")]
        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                if (base.BorderStyle != value)
                {
                    base.BorderStyle = value;
                }
            }
        }

        /// <summary>
        /// Hides the inherited DesignMode and is true only when the host executable path ends with
        /// "devenv.exe", whatever the component's site says; OnCreateControl passes it to the
        /// license check.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [SRDescription("GarteRen_WF_Controls_UserControlBase_DesignMode_SUMMARY")]
        public bool DesignMode
        {
            get
            {
                return Application.ExecutablePath.EndsWith("devenv.exe");
            }
        }

        /// <summary>
        /// Exposes the base double-buffering flag publicly; the initial value true comes from
        /// DEFAULT_DOUBLE_BUFFERED, and ShouldSerializeDoubleBuffered compares against it.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Behavior")]
        [SRDescription("GarteRen_WF_Controls_UserControlBase_DoubleBuffered_SUMMARY")]
        public new bool DoubleBuffered
        {
            get
            {
                return base.DoubleBuffered;
            }
            set
            {
                if (base.DoubleBuffered != value)
                {
                    base.DoubleBuffered = value;
                }
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [SRDescription("GarteRen_WF_Controls_UserControlBase_BackColor_SUMMARY")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                // After a real change on a form, RefreshAppearance recomputes base.BackColor
                // through VisualStyle.GetFormColor from the scheme and the colour just set, so
                // reading BackColor back may return a different colour.
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    if (this.IsForm) { this.RefreshAppearance(); }
                }
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [SRDescription("GarteRen_WF_Controls_UserControlBase_Font_SUMMARY")]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Compared by reference, so a distinct Font equal in value is still applied. A
                // null value installs a clone of the default font, and the bounds taken before the
                // change are restored afterwards, undoing any size or position change caused by
                // the new font.
                if (!ReferenceEquals(base.Font, value))
                {
                    var bounds = this.Bounds;

                    if (value == null)
                    {
                        base.Font = (Font)DEFAULT_FONT.Clone();
                    }
                    else
                    {
                        base.Font = value;
                    }

                    this.Bounds = bounds;
                }
            }
        }

        /// <summary>
        /// Read-only; Content serialization makes the designer write the Border object's own
        /// properties, guided by ShouldSerializeBorder and ResetBorder.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [SRDescription("GarteRen_WF_Controls_UserControlBase_Border_SUMMARY")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Border Border
        {
            get
            {
                return this._border;
            }
        }

        /// <summary>
        /// A new GUID per instance, assigned in the constructor and never serialized, so it differs
        /// on every run.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [SRDescription("GarteRen_WF_Controls_IControlID_ID_SUMMARY")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Guid ID
        {
            get;
            private set;
        }

        /// <summary>
        /// None here; derived controls override it to report their kind.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [SRDescription("GarteRen_WF_Controls_IControlID_Type_SUMMARY")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual ControlTypes Type
        {
            get
            {
                return ControlTypes.None;
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Appearance")]
        [SRDescription("GarteRen_WF_Controls_IScheme_Scheme_SUMMARY")]
        public virtual Schemes Scheme
        {
            get
            {
                return this._scheme;
            }
            // Always stores the value and, on a form, always refreshes, even when unchanged. If
            // the nearest IScheme ancestor has a non-Neutral scheme, that scheme wins: assigning
            // Neutral under an ancestor set to Silver leaves Silver in _scheme. Off a form the
            // value is only stored.
            set
            {
                this._scheme = value;

                if (this.IsForm)
                {
                    var parent = this.GetParentWithScheme();

                    if (parent is IScheme)
                    {
                        if (((IScheme)parent).Scheme != Schemes.Neutral)
                        {
                            this._scheme = ((IScheme)parent).Scheme;
                        }
                    }

                    this.RefreshAppearance();
                }
            }
        }

        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(Languages.PL)]
        [Category("Language")]
        [SRDescription("GarteRen_WF_Controls_ILanguage_Lang_SUMMARY")]
        public virtual Languages Lang
        {
            get
            {
                return this._lang;
            }
            set
            {
                // Neutral and unchanged values are ignored. SetLanguageDependentControls runs even
                // off a form, but strings load only on a form. Because _lang is already updated,
                // assigning the same language again later will not trigger a reload.
                if (this._lang != value && value != Languages.Neutral)
                {
                    this._lang = value;

                    this.SetLanguageDependentControls(this._lang);

                    // zmiana języka tylko dla wprowadzonego formularza
                    if (!this.IsForm) { return; }

                    this.ReloadLanguage(this._lang, null, null);
                }
            }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Builds the control with a null language interface.
        /// </summary>
        internal UserControlBase()
            : this(null)
        {
        }

        /// <summary>
        /// Defaults are written through base members so the overridden BackColor and Font setters,
        /// with their refresh and bounds logic, are skipped during construction; the border is
        /// created last because it receives this instance.
        /// </summary>
        internal UserControlBase(Type languageInterface)
        {
            this.ID = Guid.NewGuid();

            var type = this.GetType();
            // DeclaredOnly keeps only properties declared on the most-derived type; explicit
            // interface implementations show up with qualified names ending in ".Name", which
            // ReloadLanguage also matches.
            this._thisProperties = type.GetProperties(BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            this._languageInterfaceProperties = PropertyInfoEx.GetInterfaceProperties(languageInterface, true);

            base.DoubleBuffered = DEFAULT_DOUBLE_BUFFERED;
            base.BackColor = VisualStyle.BACK_COLOR_SILVER;
            base.Font = (Font)DEFAULT_FONT.Clone();
            this._border = new Border(this, false);
        }

        #endregion


        #region Interface Methods

        /// <summary>
        /// Parses the code, assigns Lang and reports whether Lang now holds it; "de-DE" yields DE
        /// and true, while an unparsable code returns false and leaves Lang unchanged.
        /// </summary>
        public bool SetLanguage(string languageCode)
        {
            Languages language;
            if (this.TryLanguageFromLanguageCode(languageCode, out language))
            {
                this.Lang = language;
                return (this.Lang == language);
            }

            return false;
        }

        /// <summary>
        /// Falls back to defaultLanguage when the code cannot be parsed or applied, and returns
        /// whether either language ended up in Lang.
        /// </summary>
        public bool SetLanguage(string languageCode, Languages defaultLanguage)
        {
            var result = this.SetLanguage(languageCode);
            if (!result)
            {
                this.Lang = defaultLanguage;
                result = (this.Lang == defaultLanguage);
            }

            return result;
        }

        #endregion


        #region Serialization

        /// <summary>
        /// The ShouldSerializeX/ResetX pairs below are found by name by the designer and decide
        /// what is written to generated code and what "Reset" restores.
        /// </summary>
        private bool ShouldSerializeScheme()
        {
            return (this.Scheme != UserControlBase.DEFAULT_SCHEME);
        }

        private void ResetScheme()
        {
            this.Scheme = DEFAULT_SCHEME;
        }

        private bool ShouldSerializeBackColor()
        {
            return !Equals(this.BackColor, VisualStyle.BACK_COLOR_SILVER);
        }

        public override void ResetBackColor()
        {
            this.BackColor = VisualStyle.BACK_COLOR_SILVER;
        }

        /// <summary>
        /// Font.Equals compares by value, so a clone of DEFAULT_FONT counts as the default and is
        /// not serialized.
        /// </summary>
        private bool ShouldSerializeFont()
        {
            return !Equals(this.Font, DEFAULT_FONT);
        }

        public override void ResetFont()
        {
            this.Font = (Font)DEFAULT_FONT.Clone();
        }

        private bool ShouldSerializeDoubleBuffered()
        {
            return (this.DoubleBuffered != DEFAULT_DOUBLE_BUFFERED);
        }

        private void ResetDoubleBuffered()
        {
            this.DoubleBuffered = DEFAULT_DOUBLE_BUFFERED;
        }

        /// <summary>
        /// Delegates to the Border object, which tracks whether any of its settings differ from
        /// their defaults.
        /// </summary>
        private bool ShouldSerializeBorder()
        {
            return this._border.IsChanged();
        }

        private void ResetBorder()
        {
            this._border.Reset();
        }

        #endregion


        #region Virtual: RefreshAppearanceOther(), SetLanguageDependentControls(Languages language), ReloadLanguage(...)

        /// <summary>
        /// Disables the button while the handler runs so repeated clicks cannot start it twice; any
        /// exception is shown through MessageService, and finally re-enables the button even after
        /// a failure.
        /// </summary>
        protected void OK_Click(Button btn, EventHandler<EventArgs> click)
        {
            try
            {
                btn.Enabled = false;

                if (click != null)
                {
                    click.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
            }
            finally
            {
                btn.Enabled = true;
            }
        }

        /// <summary>
        /// Runs the cancel handler, if any, and shows any exception through MessageService instead
        /// of letting it reach the message loop.
        /// </summary>
        protected void Cancel_Click(EventHandler<EventArgs> click)
        {
            try
            {
                if (click != null)
                {
                    click.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// ServicePointManager's callback is process-wide, so this affects every HTTPS request in
        /// the application domain; it registers only when no callback is set, leaving an existing
        /// one in place.
        /// </summary>
        protected void DisableServerCertificateValidation()
        {
            if (ServicePointManager.ServerCertificateValidationCallback == null)
            {
                ServicePointManager.ServerCertificateValidationCallback += UserControlBase.ValidateRemoteCertificate;
            }
        }

        /// <summary>
        /// Removes this class's validator when any callback is set; removing a delegate that is not
        /// in the invocation list leaves the callback unchanged.
        /// </summary>
        protected void EnableServerCertificateValidation()
        {
            if (ServicePointManager.ServerCertificateValidationCallback != null)
            {
                ServicePointManager.ServerCertificateValidationCallback -= UserControlBase.ValidateRemoteCertificate;
            }
        }

        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors is None; any other error value
        /// returns false.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            try
            {
                if (error == SslPolicyErrors.None)
                {
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Hook for derived controls, called at the end of RefreshAppearance after children and the
        /// border have been updated.
        /// </summary>
        protected virtual void RefreshAppearanceOther()
        {
        }

        private void RefreshAppearance()
        {
            try
            {
                // Runs only on a form and not while another refresh is in progress; an exception
                // anywhere is swallowed, and the catch clears the guard so later refreshes can
                // still run.
                if (this.IsForm && !this._refreshAppearance)
                {
                    this._refreshAppearance = true;

                    // LineDouble under a non-Neutral scheme gets a transparent background instead
                    // of the scheme's form colour.
                    if (this is LineDouble && this.Scheme != Schemes.Neutral)
                    {
                        base.BackColor = VisualStyle.COLOR_TRANSPARENT;
                    }
                    else
                    {
                        base.BackColor = VisualStyle.GetFormColor(this.Scheme, this.BackColor);
                    }

                    this.LoadAppearance(this.Controls);

                    // A Neutral scheme leaves the border's current scheme unchanged.
                    if (this.Scheme != Schemes.Neutral)
                    {
                        this.Border.Scheme = this.Scheme;
                    }

                    this.RefreshAppearanceOther();

                    this._refreshAppearance = false;
                }
            }
            catch
            {
                this._refreshAppearance = false;
            }
        }

        /// <summary>
        /// Visits the whole child tree depth-first, but does not descend into nested UserControls,
        /// so their children are not visited.
        /// </summary>
        private void LoadAppearance(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                this.SetAppearance(c);
                if (!(c is UserControl))
                {
                    this.LoadAppearance(c.Controls);
                }
            }
        }

        /// <summary>
        /// TableLayoutPanel derives from Panel, so it must be tested before Panel to get the
        /// table-layout colour. StatusStrip and MenuStrip derive from ToolStrip, so they take the
        /// ToolStrip branch. Renderers get Silver when the scheme is Neutral, and other control
        /// types are not changed.
        /// </summary>
        private void SetAppearance(Control control)
        {
            if (control is TableLayoutPanelFresh)
            {
                control.BackColor = VisualStyle.GetTableLayoutPanelColor(this.Scheme, control.BackColor);
            }
            else if (control is TableLayoutPanel)
            {
                control.BackColor = VisualStyle.GetTableLayoutPanelColor(this.Scheme, control.BackColor);
            }
            else if (control is Panel)
            {
                control.BackColor = VisualStyle.GetPanelColor(this.Scheme, control.BackColor);
            }
            else if (control is Splitter)
            {
                control.BackColor = VisualStyle.GetSplitterColor(this.Scheme, control.BackColor);
            }
            else if (control is ToolStrip)
            {
                VisualStyle.SetRenderer(control as ToolStrip, this.Scheme == Schemes.Neutral ? Schemes.Silver : this.Scheme);
            }
            else if (control is StatusStrip)
            {
                VisualStyle.SetRenderer(control as StatusStrip, this.Scheme == Schemes.Neutral ? Schemes.Silver : this.Scheme);
            }
            else if (control is MenuStrip)
            {
                VisualStyle.SetRenderer(control as ToolStrip, this.Scheme == Schemes.Neutral ? Schemes.Silver : this.Scheme);
            }
        }

        /// <summary>
        /// Hook called by the Lang setter before ReloadLanguage, including when the control is not
        /// yet on a form.
        /// </summary>
        protected virtual void SetLanguageDependentControls(Languages language)
        {
        }

        /// <summary>
        /// With a real language, attaches the culture's resources and sets each matching property
        /// from the key "&lt;interface name&gt;_&lt;property name&gt;"; for example, interface
        /// IFooLang with property Title reads "IFooLang_Title", and a missing key skips the
        /// property. With Neutral, it copies the property values from the external object instead,
        /// and returns early when either argument is null. Single throws when a name matches zero
        /// or several properties; that exception leaves the method after drawing is resumed.
        /// </summary>
        protected virtual void ReloadLanguage(Languages language, object externalLanguageInterface, PropertyInfo[] externalLanguageInterfaceProperties)
        {
            if (language == Languages.Neutral)
            {
                if (externalLanguageInterface == null || externalLanguageInterfaceProperties == null)
                {
                    return;
                }
            }

            PropertyInfo prop = null;

            try
            {
                // Paired with ResumeDrawing in finally, so drawing resumes even when a lookup
                // throws.
                this.SuspendDrawing();

                if (language != Languages.Neutral)
                {
                    this.AttachResourceLanguage(_cultures[language]);

                    var resValue = "";

                    for (int i = 0; i < this._languageInterfaceProperties.Length; i++)
                    {
                        prop = this._thisProperties.Single(item => item.Name == this._languageInterfaceProperties[i].Name || (item.PropertyType.IsSecurityTransparent && item.Name.EndsWith("." + this._languageInterfaceProperties[i].Name)));

                        if (this._languageInterfaceProperties[i].CanRead && prop.CanWrite)
                        {
                            resValue = ResourcesLang.ResourceManager.GetString(this._languageInterfaceProperties[i].DeclaringType.Name + "_" + prop.Name, _cultures[language]);

                            if (resValue != null)
                            {
                                try
                                {
                                    // Setter failures are swallowed one property at a time, so one
                                    // bad property does not stop the others from loading.
                                    prop.SetValue(this, resValue, null);
                                }
                                catch (TargetInvocationException)
                                {
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < externalLanguageInterfaceProperties.Length; i++)
                    {
                        prop = this._thisProperties.Single(item => item.Name == externalLanguageInterfaceProperties[i].Name || (item.PropertyType.IsSecurityTransparent && item.Name.EndsWith("." + externalLanguageInterfaceProperties[i].Name)));

                        if (externalLanguageInterfaceProperties[i].CanRead && prop.CanWrite)
                        {
                            try
                            {
                                prop.SetValue(this, externalLanguageInterfaceProperties[i].GetValue(externalLanguageInterface, null), null);
                            }
                            catch (TargetInvocationException)
                            {
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            finally
            {
                this.ResumeDrawing();

                prop = null;

                externalLanguageInterface = null;
                externalLanguageInterfaceProperties = null;
            }
        }

        #endregion


        #region Events: OnParentChanged(EventArgs e), OnHandleDestroyed(EventArgs e), OnCreateControl()

        /// <summary>
        /// Each parent change is routed to CaptureAdditionToForm, which either refreshes appearance
        /// or waits for an enclosing form.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            this.OnCaptureAdditionToForm(this, e);
        }

        /// <summary>
        /// Besides disposing the border, clears the cached ancestor so the next GetParentWithScheme
        /// searches again.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            if (this._border != null)
            {
                this._border.Dispose();

                this._parentWithScheme = null;
                this._searchedParentWithScheme = false;
            }
        }

        /// <summary>
        /// The license check runs only for a parented control that has not been disposed.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (this.Parent != null && !this.IsDisposed)
            {
                LicenseValidator.Instance().Validate(this, this.DesignMode);
            }
        }

        #endregion


        #region Helpers: Invoke(Action callback), T Invoke<T>(Func<T> callback), GetStringLanguage<T>(Expression<Func<T>> property, Languages language)

        /// <summary>
        /// Runs the callback synchronously on the thread that owns the control's handle.
        /// </summary>
        protected void Invoke(Action callback)
        {
            base.Invoke(callback);
        }

        /// <summary>
        /// Control.Invoke returns the delegate's return value as object, which is cast back to T.
        /// </summary>
        protected T Invoke<T>(Func<T> callback)
        {
            return (T)this.Invoke((Delegate)callback);
        }

        /// <summary>
        /// Neutral reads with the invariant culture and attaches no resource set; any other
        /// language first makes sure the resources for its culture are attached.
        /// </summary>
        internal string GetStringLanguage<T>(System.Linq.Expressions.Expression<Func<T>> property, Languages language)
        {
            var culture = language != Languages.Neutral ? this.GetCultureInfo(language) : CultureInfo.InvariantCulture;

            if (language != Languages.Neutral)
            {
                this.AttachResourceLanguage(culture);
            }

            return ResourceManagerEx.GetString<T>(ResourcesLang.ResourceManager, property, culture);
        }

        /// <summary>
        /// The lookup runs once per handle lifetime, and a null result is cached too, so a
        /// scheme-bearing ancestor added later is not seen until the handle is destroyed.
        /// </summary>
        internal Control GetParentWithScheme()
        {
            if (!this._searchedParentWithScheme)
            {
                this._searchedParentWithScheme = true;
                this.TryGetParentWithInterface<IScheme>(out this._parentWithScheme);
            }

            return this._parentWithScheme;
        }

        private void AttachResourceLanguage(CultureInfo cultureInfo)
        {
            // The resource set is taken as loaded when its Language string equals the culture
            // name, ignoring case.
            if (ResourceManagerEx.GetString<string>(ResourcesLang.ResourceManager, () => ResourcesLang.Language, cultureInfo).ToLower() != cultureInfo.Name.ToLower())
            {
                var resourceName = "";

                // The neutral culture uses "<ResourcesLang full name>.resources"; others append
                // the upper-cased culture name, for example "DE-DE" before ".resources" for de-DE.
                if (cultureInfo.Name == ResourceManagerEx.GetNeutralResourceCulture(ResourcesLang.ResourceManager).Name)
                {
                    resourceName = String.Format("{0}.resources", typeof(ResourcesLang).FullName);
                }
                else
                {
                    resourceName = String.Format("{0}{1}.resources", typeof(ResourcesLang).FullName, cultureInfo.Name.ToUpper());
                }

                ResourceManagerEx.AttachResource(ResourcesLang.ResourceManager, resourceName, cultureInfo);

                // If the check still fails, cached entries for the two-letter and full culture
                // names are removed and the resource is attached again.
                if (ResourceManagerEx.GetString<string>(ResourcesLang.ResourceManager, () => ResourcesLang.Language, cultureInfo).ToLower() != cultureInfo.Name.ToLower())
                {
                    ResourceManagerEx.RemoveResources(ResourcesLang.ResourceManager, new string[] { cultureInfo.TwoLetterISOLanguageName, cultureInfo.Name });
                    ResourceManagerEx.AttachResource(ResourcesLang.ResourceManager, resourceName, cultureInfo);
                }
            }
        }

        #endregion


        #region Helpers: GetCultureInfo(Languages language), TryLanguageFromLanguageCode(String languageCode, out Languages language)
        /// <summary>
        /// Throws KeyNotFoundException for a language with no culture entry, such as Neutral.
        /// </summary>
        protected CultureInfo GetCultureInfo(Languages language)
        {
            return _cultures[language];
        }

        /// <summary>
        /// Upper-cases the code, splits it on '-' and parses the first part as a Languages name.
        /// "pt-BR" gives PT and true, while "zh-Hans" gives "ZH", which matches no member here. On
        /// failure the output is EN and the result is false, and a null or all-dash code throws
        /// inside the try and also returns false. Enum.TryParse also accepts numeric strings.
        /// </summary>
        protected bool TryLanguageFromLanguageCode(String languageCode, out Languages language)
        {
            language = Languages.EN;

            try
            {
                var languageName = languageCode.ToUpper().Split("-".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).GetValue(0).ToString();
                if (!Enum.TryParse(languageName, out language))
                {
                    language = Languages.EN;
                    return false;
                }

                return true;
            }
            catch
            {
            }

            return false;
        }
        #endregion

        /// <summary>
        /// isForm describes the UserControlBase, while sender is either that control or a Form
        /// whose ParentChanged was hooked here. Once on a form, the handler is unhooked from sender
        /// and appearance is refreshed. Otherwise the enclosing Form is hooked, provided it is not
        /// an IScheme and not the control itself, so its own parent change triggers another check.
        /// </summary>
        internal static void CaptureAdditionToForm(object sender, EventHandler onCaptureAdditionToForm, MethodInvoker refreshAppearance, bool isForm)
        {
            if (isForm)
            {
                (sender as Control).ParentChanged -= onCaptureAdditionToForm;
                refreshAppearance();
            }
            else
            {
                var ctrl = sender as Control;
                if (ctrl != null)
                {
                    Control parentForm;
                    ctrl.TryGetParent(typeof(Form), out parentForm);

                    if (!(parentForm is IScheme) && parentForm != null && !Equals(ctrl, parentForm))
                    {
                        parentForm.ParentChanged += onCaptureAdditionToForm;
                    }
                }
            }
        }

        /// <summary>
        /// Each method-group conversion creates a new delegate that compares equal to the earlier
        /// one, which lets the -= in CaptureAdditionToForm remove a handler added with +=.
        /// </summary>
        private void OnCaptureAdditionToForm(object sender, EventArgs e)
        {
            UserControlBase.CaptureAdditionToForm(sender, this.OnCaptureAdditionToForm, this.RefreshAppearance, this.IsForm);
        }
    }

    #region ScrollBarsVisibleEventArgs

    /// <summary>
    /// Carries a ScrollBars value fixed at construction; the internal constructor lets only this
    /// assembly create it.
    /// </summary>
    public class ScrollBarsVisibleEventArgs : EventArgs
    {
        internal ScrollBarsVisibleEventArgs(ScrollBars value)
        {
            this.Value = value;
        }

        public ScrollBars Value
        {
            get;
            private set;
        }
    }

    #endregion


    #region VisibleEventArgs

    /// <summary>
    /// Value is fixed at construction, while Cancel is writable so handlers can set it.
    /// </summary>
    internal class VisibleEventArgs : EventArgs
    {
        internal VisibleEventArgs(Boolean value)
        {
            this.Value = value;
        }

        internal Boolean Value
        {
            get;
            private set;
        }

        internal Boolean Cancel
        {
            get;
            set;
        }
    }

    #endregion
}
