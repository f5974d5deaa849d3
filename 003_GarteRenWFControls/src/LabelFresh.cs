/*
 * A label that takes its background color and border style from a colour scheme. The scheme is
 * inherited from the nearest parent implementing IScheme once the label sits on a form. Parenting
 * changes go through OnCaptureAdditionToForm, and Scheme and BackColor changes go through
 * RefreshAppearance; both apply styling only when FindForm finds a form. The parent lookup is
 * cached and cleared when the handle is destroyed. Paired ShouldSerialize and Reset methods let
 * the designer skip and restore default values.
 */
using GarteRen.WF.Controls.Drawing;
using GarteRen.WF.Controls.Windows.Forms;
using GarteRen.WF.Windows.Forms;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Timer = System.Threading.Timer;

namespace GarteRen.WF.Controls
{
    [ToolboxItem(false), DesignTimeVisible(false)]
    internal sealed class LabelFresh : Label, IControlID, IScheme, IElementVisualStyle
    {
        #region Constructors

        private const Schemes DEFAULT_SCHEME = Schemes.Silver;
        private const bool DEFAULT_DOUBLE_BUFFERED = true;
        /// <summary>
        /// Shared template that is never handed out directly; the constructor, ResetFont and the
        /// Font setter give each label its own clone.
        /// </summary>
        private static readonly Font DEFAULT_FONT = new Font("Microsoft Sans Serif", 9);

        public LabelFresh()
        {
            ID = Guid.NewGuid();
            base.DoubleBuffered = DEFAULT_DOUBLE_BUFFERED;
            base.BackColor = VisualStyle.LABEL_COLOR_SILVER;
            base.Font = (Font)DEFAULT_FONT.Clone();
            // The border starts with the flag false; OverrideBorder can later swap in another
            // instance.
            _border = new Border(this, false);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// _refreshAppearance stops re-entry while the styling runs, for example when the color or
        /// border update sets BackColor and that setter calls back in. A call made during a refresh
        /// is ignored.
        /// </summary>
        private void RefreshAppearance()
        {
            try
            {
                if (IsForm && !_refreshAppearance)
                {
                    _refreshAppearance = true;
                    VisualStyle.SetExtendedControlBackColor(this, Scheme);
                    if (Scheme != Schemes.None)
                    {
                        // A scheme of None leaves the border as it is, so only the background is
                        // updated.
                        Border.Scheme = Scheme;
                    }
                    _refreshAppearance = false;
                }
            }
            catch
            {
                // Clears the guard after a failure so later refreshes are not blocked for good.
                _refreshAppearance = false;
            }
        }

        /// <summary>
        /// Searches the parent chain only once. Later calls return the cached result, including a
        /// null result, until OnHandleDestroyed clears the flag.
        /// </summary>
        private Control GetParentWithScheme()
        {
            if (!_searchedParentWithScheme)
            {
                _searchedParentWithScheme = true;
                ControlEx.TryGetParentWithInterface<IScheme>(this, out _parentWithScheme);
            }
            return _parentWithScheme;
        }

        private void OnCaptureAdditionToForm(object sender, EventArgs e)
        {
            // Passes its own handler along with RefreshAppearance and the current IsForm value to
            // the shared helper.
            UserControlBase.CaptureAdditionToForm(sender, OnCaptureAdditionToForm, RefreshAppearance, IsForm);
        }

        #region Property Serialization and Reset Methods

        private bool ShouldSerializeScheme()
        {
            // Silver matches DEFAULT_SCHEME, so only a non-default scheme is written out by the
            // designer.
            return Scheme != Schemes.Silver;
        }

        private void ResetScheme()
        {
            Scheme = Schemes.Silver;
        }

        private bool ShouldSerializeBackColor()
        {
            return BackColor != VisualStyle.LABEL_COLOR_SILVER;
        }

        public override void ResetBackColor()
        {
            BackColor = VisualStyle.LABEL_COLOR_SILVER;
        }

        private bool ShouldSerializeFont()
        {
            // Font.Equals compares values, so a clone of the default font still counts as the
            // default and is not serialized.
            return !Font.Equals(DEFAULT_FONT);
        }

        public override void ResetFont()
        {
            Font = (Font)DEFAULT_FONT.Clone();
        }

        private bool ShouldSerializeDoubleBuffered()
        {
            return DoubleBuffered != DEFAULT_DOUBLE_BUFFERED;
        }

        private void ResetDoubleBuffered()
        {
            DoubleBuffered = DEFAULT_DOUBLE_BUFFERED;
        }

        private bool ShouldSerializeBorder()
        {
            return Border.IsChanged();
        }

        private void ResetBorder()
        {
            Border.Reset();
        }

        #endregion Property Serialization and Reset Methods

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Validation runs only for a label that has been given a parent and is still alive.
            if (Parent != null && !IsDisposed)
            {
                LicenseValidator.Instance().Validate(this, DesignMode);

            }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            OnCaptureAdditionToForm(this, e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            // Besides disposing the border, this clears the cached parent so the next Scheme set
            // searches again.
            if (_border != null)
            {
                _border.Dispose();
                _parentWithScheme = null;
                _searchedParentWithScheme = false;
            }
        }

        internal void OverrideBorder(Border border)
        {
            // The old border is disposed before being replaced, so a label never keeps two live
            // borders.
            if (_border != null)
            {
                _border.Dispose();
                _border = null;
            }
            _border = border;
        }

        #endregion Methods

        #region Properties

        private Schemes _scheme = DEFAULT_SCHEME;
        private Control _parentWithScheme;
        private bool _refreshAppearance;
        private bool _searchedParentWithScheme;

        [Category("LabelFresh"),
         Description("Pobiera lub ustawia schemat stylu kontrolki."),
         RefreshProperties(RefreshProperties.Repaint)]
        public Schemes Scheme
        {
            get { return _scheme; }
            set
            {
                // The requested value is stored first and stays in effect when the label is not on
                // a form or no parent provides a scheme.
                _scheme = value;
                if (IsForm)
                {
                    var scheme = GetParentWithScheme() as IScheme;
                    // A parent scheme other than None overrides the requested one. For example,
                    // setting Silver under a parent whose scheme is not None leaves the parent's
                    // scheme in _scheme.
                    if (scheme != null && scheme.Scheme != Schemes.None)
                    {
                        _scheme = scheme.Scheme;
                    }
                    RefreshAppearance();
                }
            }
        }

        private bool IsForm
        {
            get { return FindForm() != null; }
        }

        [Category("Appearance"),
        Description("Pobiera lub ustawia kolor tła dla kontrolki."),
        RefreshProperties(RefreshProperties.Repaint)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                // Assigning an equal color does nothing, so repeated sets cause no refresh.
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                    if (IsForm)
                    {
                        RefreshAppearance();
                    }
                }
            }
        }

        [Category("Behavior"),
        Description("Pobiera lub ustawia wartość wskazującą, czy ta kontrolka powinna przerysować powierzchnię stosując wtórny bufor do zmniejszania lub zapobiegania migotania."),
        RefreshProperties(RefreshProperties.Repaint)]
        public bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set
            {
                if (base.DoubleBuffered != value)
                {
                    base.DoubleBuffered = value;
                }
            }
        }

        [Category("Appearance"),
        Description("Pobiera lub ustawia czcionkę dla tekstu wyświetlanego przez kontrolkę."),
        RefreshProperties(RefreshProperties.Repaint)]
        public override Font Font
        {
            get { return base.Font; }
            set
            {
                if (base.Font != value)
                {
                    // Bounds are saved and restored because changing the font can resize the
                    // label; the location and size stay as they were.
                    var bounds = Bounds;
                    if (value == null)
                    {
                        // Null is replaced by a fresh copy of the default font, so Font is not
                        // left without a value.
                        base.Font = (Font)DEFAULT_FONT.Clone();
                    }
                    else
                    {
                        base.Font = value;
                    }
                    Bounds = bounds;
                }
            }
        }

        [Description("Pobiera styl obramowania kontrolki. Zastępuje oryginalną właściwość BorderStyle."),
        Category("Appearance"),
        RefreshProperties(RefreshProperties.Repaint),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Border Border { get { return _border; } }
        private Border _border;

        [Description("Pobiera wartość wskazującą czy System.ComponentModel.Component jest obecnie w trybie projektowy."),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DesignMode
        {
            // True only when the running executable path ends with the shown file name. This is
            // passed to the license check in OnCreateControl.
            get { return Application.ExecutablePath.EndsWith(@"devenv.exe"); }
        }

        [Description("Pobiera lub ustawia styl obramowania kontrolki użytkownika."),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BorderStyle BorderStyle
        {
            // Hidden from the designer and editor, since the Border property handles the border.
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

        [Description("Pobiera lub ustawia styl obramowania kontrolki użytkownika."),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FlatStyle FlatStyle
        {
            get
            {
                return base.FlatStyle;
            }
            set
            {
                if (base.FlatStyle != value)
                {
                    base.FlatStyle = value;
                }
            }
        }

        [Description("Pobiera wartość, która określa identyfikator kontrolki."),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid ID { get; private set; }

        [Description("Pobiera wartość, która określa typ kontrolki."),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ControlTypes Type
        {
            // Constant for every instance, regardless of state.
            get { return ControlTypes.LabelFresh; }
        }

        /// <summary>
        /// Explicit implementation that forwards directly to the control's own Visible property.
        /// </summary>
        bool IElementVisualStyle.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        #endregion Properties
    }
}
