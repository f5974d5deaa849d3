/*
 * Subclasses the native header window of a ListViewFresh so that columns are painted with
 * scheme-based gradients, text and borders, and header mouse input is passed on to the list. The
 * constructor hooks the list's handle events. When the list handle is created, the header handle
 * is fetched with LVM_GETHEADER and assigned to this NativeWindow, and it is released when the
 * list handle is destroyed. WndProc keeps button, double-click and mouse-leave state in private
 * flags, forwards mouse input to the list's Internal* methods, and answers Header_Layout with the
 * custom Height. Draw, given column-header draw arguments, reads those flags to pick the normal,
 * hot or pressed gradient, while setters repaint through RefreshAppearance or redo layout through
 * RefreshSize.
 */
namespace GarteRen.WF.Controls {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using GarteRen.WF.Controls.ComponentModel;
    using GarteRen.WF.Controls.Drawing;
    using GarteRen.WF.Controls.Win32;
    using GarteRen.WF.Drawing;
    
    
    /// <summary>
    /// Allows the ListViewFresh control to display information in columns.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(CommonTypeConverter))]
    public sealed class ListViewFreshHeader : System.Windows.Forms.NativeWindow, IScheme {
        
        /// <summary>
        /// Header height in pixels used until Height is set; ShouldSerializeHeight and ResetHeight
        /// compare against it.
        /// </summary>
        private const int DEFAULT_HEIGHT = 35;
        
        private const Schemes DEFAULT_SCHEME = Schemes.Silver;

        /// <summary>
        /// Shared template font; instances only ever hold clones of it, so it is never handed out
        /// to callers.
        /// </summary>
        private static readonly System.Drawing.Font DEFAULT_FONT = new System.Drawing.Font("Microsoft Sans Serif", 9F);

        private static Color DEFAULT_FORE_COLOR = Color.Black;

        private static System.Windows.Forms.Padding DEFAULT_TEXT_MARGIN = new System.Windows.Forms.Padding(3);

        private static ContentAlignment DEFAULT_TEXT_ALIGN = ContentAlignment.MiddleCenter;

        private static bool DEFAULT_WORD_WRAP = true;

        /// <summary>
        /// Owning list, set once in the constructor; almost every member dereferences it, so it
        /// must not be null.
        /// </summary>
        private ListViewFresh ListView { get; set; }

        private int _height = DEFAULT_HEIGHT;

        private Schemes _scheme = DEFAULT_SCHEME;

        /// <summary>
        /// The header keeps its own clone so that disposing the font passed to the setter does not
        /// affect drawing.
        /// </summary>
        private System.Drawing.Font _font = (System.Drawing.Font)DEFAULT_FONT.Clone();

        private Border _border;

        private GradientColor _gradientColor;

        private GradientColor _gradientColorHot;

        private GradientColor _gradientColorPressed;

        private Color _foreColor = DEFAULT_FORE_COLOR;

        private Padding _textMargin = DEFAULT_TEXT_MARGIN;

        private ContentAlignment _textAlign = DEFAULT_TEXT_ALIGN;

        private bool _wordWrap = DEFAULT_WORD_WRAP;
        
        /// <summary>
        /// Index of the hit item recorded by a left double-click whose hit-test flags have bit 4
        /// set; -1 means none. It is cleared by the following left button-up, and while it is set,
        /// hot tracking sticks to _lastHotColumnIndex.
        /// </summary>
        private Int32 _dividerIndexDoubleClick = -1;

        /// <summary>
        /// Display index of the column last painted with the hot gradient, or -1 before any column
        /// was hot.
        /// </summary>
        private Int32 _lastHotColumnIndex = -1;

        /// <summary>
        /// Cached pointer position in header client coordinates; Point.Empty means unknown and is
        /// set on mouse leave.
        /// </summary>
        private Point _headerMousePosition = Point.Empty;
        
        /// <summary>
        /// _buttonDown is true between left button-down and button-up. _buttonDoubleClick makes the
        /// next left button-up not be forwarded. _drawHeaderAfterDoubleClick asks the next mouse
        /// move to repaint the header.
        /// </summary>
        private Boolean _buttonDown, _buttonDoubleClick, _drawHeaderAfterDoubleClick;

        /// <summary>
        /// Last scroll-bar visibility reported to the list; WmNcCalcSize raises a change only when
        /// the current value differs from it.
        /// </summary>
        private ScrollBars _scrollBarsState;

        /// <summary>
        /// Re-entrancy guard for RefreshAppearance.
        /// </summary>
        private Boolean _refreshAppearance;

        /// <summary>
        /// Font handle last sent to the header with Header_SetFont; zero when none is held.
        /// </summary>
        private IntPtr _headerHfont = IntPtr.Zero;

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        
        /// <summary>
        /// Bit flags shared between WmMouseLeave, which stores 2, and DrawColumnHeader, which ORs
        /// in 4 and then clears it to 0. A draw right after a leave sees 2 | 4 = 6 and skips the
        /// hot and pressed gradients for that pass.
        /// </summary>
        internal int _mouseLeave;

        /// <summary>
        /// System metric read once at construction; GetBoundsDividers multiplies it by 8 to get the
        /// half-width of a divider band.
        /// </summary>
        private Int32 _scaleFactor = NativeMethods.GetSystemMetrics(
            (Int32)SystemMetric.SM_CXBORDER);

        /// <summary>
        /// Returns the cached header position. When the cache is empty, it maps the current cursor
        /// position once and stores it. A genuine position of (0,0) equals Point.Empty, so in that
        /// case it is recomputed from the cursor every time.
        /// </summary>
        private Point MousePositionHeader {
            get {
                // Point.Empty serves as the "not known" marker.
                if (_headerMousePosition == Point.Empty)
                    _headerMousePosition = PointToHeader(Control.MousePosition);
                return _headerMousePosition;
            }
            set { _headerMousePosition = value; }
        }

        /// <summary>
        /// Recomputed on each read from the screen cursor position, relative to the list's client
        /// area rather than the header's.
        /// </summary>
        private Point MousePositionListView {
            get { return PointToListView(Control.MousePosition); }
        }
        
        /// <summary>
        /// Gets the window handle that the header is associated with.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_Handle_SUMMARY")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new IntPtr Handle { get { return base.Handle; } }

        /// <summary>
        /// Gets a value indicating whether the window handle has been created. 
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_IsHandleCreated_SUMMARY")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean IsHandleCreated { get { return Handle != IntPtr.Zero; } }
        
        /// <summary>
        /// Gets or sets the font used to display the text in a column header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_Font_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public System.Drawing.Font Font {
            // Returns the header's own clone, so changing the returned object later has no effect
            // unless it is assigned again.
            get { return _font; }
            set {
                // Assigning the very instance already held is a no-op; any other instance, even an
                // equal one, is cloned and triggers a repaint.
                if (!ReferenceEquals(_font, value)) {
                    System.Drawing.Font oldFont = _font;
                    _font = (System.Drawing.Font)value.Clone();
                    oldFont.Dispose();
                    RefreshAppearance();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Theme or Office 2007 color style for the control.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_IScheme_Scheme_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Schemes Scheme {
            get { return _scheme; }
            set {
                // The requested value is stored first. When the list reports IsForm and has a
                // non-default scheme, the list's scheme overrides it. For example, setting
                // Office2007Blue while the list uses Black leaves Black. A repaint happens only
                // when IsForm holds.
                _scheme = value;
                if (ListView.IsForm) {
                    if (ListView.Scheme != Schemes.Default)
                        _scheme = ListView.Scheme;
                    RefreshAppearance();
                }
            }
        }

        /// <summary>
        /// Gets or sets the height of the header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_Height_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int Height {
            get { return _height; }
            set {
                // Only a real change relays out the header, because RefreshSize sends
                // Header_Layout and repositions the window.
                if (_height != value) {
                    _height = value;
                    RefreshSize();
                }
            }
        }

        /// <summary>
        /// Gets the border.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_Border_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Border Border { get { return _border; } }

        /// <summary>
        /// Gets the gradient color for a column header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_GradientColor_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientColor GradientColor { get { return _gradientColor; } }

        /// <summary>
        /// Gets the gradient color for a column header when the mouse pointer passes over a column header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_GradientColorHot_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientColor GradientColorHot { get { return _gradientColorHot; } }

        /// <summary>
        /// Gets the gradient color for a column header when the user clicks a column header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_GradientColorPressed_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GradientColor GradientColorPressed { get { return _gradientColorPressed; } }

        /// <summary>
        /// Gets the rectangle that represents the client area of the header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_ClientRectangle_SUMMARY")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Rectangle ClientRectangle {
            // GetClientRect fills in the header's client size with a zero origin, so X and Y are 0
            // and Width is the header width.
            get {
                Rectangle r = new Rectangle();
                NativeMethods.GetClientRect(Handle, ref r);
                return r;
            }
        }

        /// <summary>
        /// Gets or sets the foreground color.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_ForeColor_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Color ForeColor {
            // Setters below follow the same pattern: store the value only when it differs, then
            // call RefreshAppearance to repaint.
            get { return _foreColor; }
            set {
                if (_foreColor != value) {
                    _foreColor = value;
                    RefreshAppearance();
                }
            }
        }

        /// <summary>
        /// Gets or sets the text padding.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_TextMargin_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Padding TextMargin {
            get { return _textMargin; }
            set {
                if (_textMargin != value) {
                    _textMargin = value;
                    RefreshAppearance();
                }
            }
        }

        /// <summary>
        /// Gets or sets the text alignment.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_TextAlign_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public ContentAlignment TextAlign {
            get { return _textAlign; }
            set {
                if (_textAlign != value) {
                    _textAlign = value;
                    RefreshAppearance();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether text wraps.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFreshHeader_WordWrap_SUMMARY")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Boolean WordWrap {
            get { return _wordWrap; }
            set {
                if (_wordWrap != value) {
                    _wordWrap = value;
                    RefreshAppearance();
                }
            }
        }

        /// <summary>
        /// Index of a column whose width is changing, or -1 for none. DrawColumnHeader converts it
        /// to a display index and keeps that column hot while the mouse button is held.
        /// </summary>
        internal Int32 IndexColumnWidthChanging { get; set; }

        /// <summary>Creates a new <see cref="ListViewFreshHeader"/>.</summary>
        /// <param name="listView"><see cref="ListViewFresh"/> to which it belongs.</param>
        public ListViewFreshHeader(ListViewFresh listView) {
            // The list must be stored before any setter or event handler runs, because all of them
            // read ListView.
            ListView = listView;
            
            // The border starts from the default scheme, with only the vertical lines between
            // columns as its sides, and with middle lines enabled so that those lines can be
            // drawn.
            _border = new Border(this, true, _scheme, new Padding(0), new BorderFirstLine(),
                new BorderSecondLine(false), BorderSides.MiddleVertical);
            _border.CanUseMiddleLines = true;
            // Changes made through the Border and gradient objects reach the header only through
            // these handlers, which repaint it.
            _border.Changed += this._border_Changed;

            _gradientColor = new GradientColor(_scheme);
            _gradientColor.Changed += this._gradientColor_Changed;

            // Hot and pressed gradients take their three colours from the professional colour
            // table of the default scheme, whereas the normal gradient is built from the scheme
            // itself.
            var tableColor = VisualStyle.GetProfessionalColorTable(_scheme);

            _gradientColorHot = new GradientColor(
                tableColor.ButtonSelectedGradientBegin,
                tableColor.ButtonSelectedGradientMiddle,
                tableColor.ButtonSelectedGradientEnd);
            _gradientColorHot.Changed += this._gradientColor_Changed;

            _gradientColorPressed = new GradientColor(
                tableColor.ButtonPressedGradientBegin,
                tableColor.ButtonPressedGradientMiddle,
                tableColor.ButtonPressedGradientEnd);
            _gradientColorPressed.Changed += this._gradientColor_Changed;

            // The native header only exists while the list has a handle, so attaching and
            // detaching follow the list's handle lifetime.
            listView.HandleCreated += this.listView_HandleCreated;
            listView.HandleDestroyed += this.listView_HandleDestroyed;
        }

        /// <summary>Indicates whether two objects are identical.</summary>
        /// <param name="b1">First <see cref="ListViewFreshHeader"/>.</param>
        /// <param name="b2">Second <see cref="ListViewFreshHeader"/>.</param>
        /// <returns>This operator returns true if the two objects have the same properties value.</returns>
        public static Boolean operator ==(ListViewFreshHeader b1, ListViewFreshHeader b2) {
            // Two nulls are equal and one null is unequal; otherwise every appearance property is
            // compared.
            if (ReferenceEquals(b1, null)) {
                if (ReferenceEquals(b2, null))
                    return true;
                return false;
            }
            if (ReferenceEquals(b2, null))
                return false;
            // Font is compared by reference, not by value. The other members use their own ==
            // operators.
            return b1.Border == b2.Border
                && ReferenceEquals(b1.Font, b2.Font)
                && b1.ForeColor == b2.ForeColor
                && b1.GradientColor == b2.GradientColor
                && b1.GradientColorHot == b2.GradientColorHot
                && b1.GradientColorPressed == b2.GradientColorPressed
                && b1.Height == b2.Height
                && b1.Scheme == b2.Scheme
                && b1.TextAlign == b2.TextAlign
                && b1.TextMargin == b2.TextMargin
                && b1.WordWrap == b2.WordWrap;
        }

        /// <summary>Indicates whether two objects are different.</summary>
        /// <param name="b1">First <see cref="ListViewFreshHeader"/>.</param>
        /// <param name="b2">Second <see cref="ListViewFreshHeader"/>.</param>
        /// <returns>Returns true if two objects are different, and false if they are identical.</returns>
        public static Boolean operator !=(ListViewFreshHeader b1, ListViewFreshHeader b2) {
            // Defined as the negation of ==, so the two operators always agree.
            return !(b1 == b2);
        }
        
        /// <summary>
        /// Asks the list for its header window and subclasses it, so that this WndProc starts
        /// receiving the header's messages. It also records the initial scroll-bar state, so the
        /// first WM_NCCALCSIZE only reports a real change.
        /// </summary>
        private void listView_HandleCreated(Object sender, EventArgs e) {
            IntPtr hwndHeader = NativeMethods.SendMessage(
                        new HandleRef(ListView, ListView.Handle), (int)ListViewMessages.LVM_GETHEADER, 0, 0);
            AssignHandle(hwndHeader);
            _scrollBarsState = ListView.ScrollBarsVisible;
        }

        private void listView_HandleDestroyed(Object sender, EventArgs e) {
            // Detaches from the native window; after this, Handle is zero and IsHandleCreated is
            // false.
            ReleaseHandle();
            if (_headerHfont != IntPtr.Zero) {
                DeleteObject(_headerHfont);
                _headerHfont = IntPtr.Zero;
            }
        }

        private void _border_Changed(Object sender, EventArgs e) {
            RefreshAppearance();
        }

        private void _gradientColor_Changed(Object sender, EventArgs e) {
            RefreshAppearance();
        }
        
        /// <summary>
        /// Applies the current Scheme to the Border and the normal gradient, then invalidates the
        /// header. This happens only when the list reports IsForm. If setting Border.Scheme or
        /// calling ChangeScheme raises a Changed event, the handler re-enters here, and the flag
        /// turns that nested call into a no-op.
        /// </summary>
        private void RefreshAppearance() {
            try {
                if (ListView.IsForm && !_refreshAppearance) {
                    _refreshAppearance = true;
                    // With the Default scheme the Border and gradient keep whatever colours they
                    // already have.
                    if (Scheme != Schemes.Default) {
                        Border.Scheme = Scheme;
                        GradientColor.ChangeScheme(Scheme);
                    }
                    Invalidate();
                    _refreshAppearance = false;
                }
            } catch {
                // Any exception is swallowed, and the guard is cleared so that later refreshes
                // still run.
                _refreshAppearance = false;
            }
        }

        /// <summary>
        /// MapWindowPoints with a null source handle converts from screen coordinates into the
        /// header's client coordinates.
        /// </summary>
        private Point PointToHeader(Point p) {
            NativeMethods.POINT po = new NativeMethods.POINT(p.X, p.Y);
            NativeMethods.MapWindowPoints(NativeMethods.NullHandleRef, 
                new HandleRef(null, Handle), po, 1);
            return new Point(po.x, po.y);
        }

        /// <summary>
        /// Same conversion as PointToHeader, but into the list's client coordinates.
        /// </summary>
        private Point PointToListView(Point p) {
            NativeMethods.POINT po = new NativeMethods.POINT(p.X, p.Y);
            NativeMethods.MapWindowPoints(NativeMethods.NullHandleRef,
                new HandleRef(null, ListView.Handle), po, 1);
            return new Point(po.x, po.y);
        }

        private System.Drawing.Font GetHeaderFont() {
            // Builds a managed Font from the font handle that the header control currently uses.
            return System.Drawing.Font.FromHfont(NativeMethods.SendMessage(
                new HandleRef(this, Handle), (int)ListViewMessages.Header_GetFont, 0, 0));
        }

        private void SetHeaderFont(System.Drawing.Font font) {
            IntPtr hfont = font.ToHfont();
            NativeMethods.SendMessage(
                new HandleRef(this, Handle), (int)ListViewMessages.Header_SetFont, hfont, (IntPtr)0);
            if (_headerHfont != IntPtr.Zero)
                DeleteObject(_headerHfont);
            _headerHfont = hfont;
        }

        /// <summary>
        /// Forces the header to lay itself out again with the custom Height. It fills an unmanaged
        /// RECT with the list's client area, sends Header_Layout (which HdmLayout answers), and
        /// then moves the header to the returned WINDOWPOS. It does nothing unless the handle
        /// exists and the list is in Details view.
        /// </summary>
        internal void RefreshSize() {
            if (IsHandleCreated && ListView.View == View.Details) {
                IntPtr hdLayout = IntPtr.Zero;
                IntPtr wndPos = IntPtr.Zero;
                hdLayout = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeMethods.RECT)));
                // If allocation yields zero, no layout happens. The early return inside the try
                // still passes through finally, so the first buffer is freed.
                if (hdLayout == IntPtr.Zero) return;
                try {
                    wndPos = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeMethods.WINDOWPOS)));
                    if (wndPos == IntPtr.Zero) return;
                    NativeMethods.GetClientRect(new HandleRef(ListView, ListView.Handle), hdLayout);
                    NativeMethods.HDLAYOUT hDLAYOUT = new NativeMethods.HDLAYOUT();
                    hDLAYOUT.prc = hdLayout;
                    hDLAYOUT.pwpos = wndPos;
                    // This message comes back through this class's WndProc, so HdmLayout writes
                    // the position and size into wndPos before it is read on the next line.
                    NativeMethods.SendMessage(new HandleRef(ListView, Handle), (int)ListViewMessages.Header_Layout, 0, ref hDLAYOUT);
                    NativeMethods.WINDOWPOS windowpos = (NativeMethods.WINDOWPOS)Marshal.PtrToStructure(wndPos, typeof(NativeMethods.WINDOWPOS));
                    NativeMethods.SetWindowPos(new HandleRef(ListView, Handle),
                        new HandleRef(ListView, windowpos.hwndInsertAfter),
                        windowpos.x, windowpos.y, windowpos.cx, windowpos.cy, windowpos.flags | 0x0040);
                    // Posted with BeginInvoke, so the list's extended styles are updated after the
                    // current message has finished rather than in the middle of layout.
                    ListView.BeginInvoke(new Action(delegate () {
                        ListView.InternalUpdateExtendedStyles();
                    }));
                } finally {
                    // Both unmanaged buffers are freed on every exit path, including the early
                    // return and exceptions.
                    if (hdLayout != IntPtr.Zero)
                        Marshal.FreeHGlobal(hdLayout);
                    if (wndPos != IntPtr.Zero)
                        Marshal.FreeHGlobal(wndPos);
                }
            }
        }

        /// <summary>
        /// Replaces the control's default layout. The header is placed at the top-left of the
        /// supplied rectangle, and its height becomes Height. Its width is the rectangle width
        /// minus the list border's left and right padding when that border is visible. The
        /// rectangle's top is moved down to Height, so the item area starts below the header.
        /// </summary>
        private Boolean HdmLayout(ref Message m) {
            if (IsHandleCreated && ListView.View == View.Details) {
                var hdLayout = (NativeMethods.HDLAYOUT)m.GetLParam(typeof(NativeMethods.HDLAYOUT));
                var rect = (NativeMethods.RECT)Marshal.PtrToStructure(hdLayout.prc, typeof(NativeMethods.RECT));
                var windowpos = (NativeMethods.WINDOWPOS)Marshal.PtrToStructure(hdLayout.pwpos, typeof(NativeMethods.WINDOWPOS));
                Padding padding = Padding.Empty;
                if (ListView.Border.Visible)
                    padding = ListView.Border.Padding;
                windowpos.hwnd = Handle;
                windowpos.hwndInsertAfter = IntPtr.Zero;
                windowpos.flags = 0x0020;
                // Example: a rect of (0,0)-(300,200) with visible border padding 2 on each side
                // and Height 35 gives a header at (0,0) of 296x35, and rect.top becomes 35.
                windowpos.x = rect.left;
                windowpos.y = rect.top;
                windowpos.cx = rect.right - rect.left - padding.Left - padding.Right;
                windowpos.cy = Height;
                rect.top = Height;
                // Both structures are written back into the caller's memory, because the sender
                // reads the results from the pointers in HDLAYOUT.
                Marshal.StructureToPtr(rect, hdLayout.prc, false);
                Marshal.StructureToPtr(windowpos, hdLayout.pwpos, false);
                // Repaints of the header and the list are posted so that they happen after the new
                // position has been applied.
                ListView.BeginInvoke(new Action(delegate () {
                    Invalidate();
                    ListView.Invalidate();
                }));
                // Returning true makes WndProc skip base processing, so the control's own layout
                // does not overwrite these values.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Coordinates are sign-extended from lParam, so positions left of or above the header
        /// arrive as negative numbers.
        /// </summary>
        private void WmMouseDown(ref Message m, MouseButtons button, Int32 clicks) {
            ListView.InternalHeaderMouseDown(new MouseEventArgs(
                button, clicks, NativeMethods.Util.SignedLOWORD(m.LParam), NativeMethods.Util.SignedHIWORD(m.LParam), 0));
        }

        private void WmMouseUp(ref Message m, MouseButtons button, Int32 clicks) {
            ListView.InternalHeaderMouseUp(new MouseEventArgs(
                button, clicks, NativeMethods.Util.SignedLOWORD(m.LParam), NativeMethods.Util.SignedHIWORD(m.LParam), 0));
        }

        /// <summary>
        /// After forwarding the double-click, the same position is hit-tested. When flag bit 4 is
        /// set, the hit item is recorded so that the following button-up is not forwarded and hot
        /// tracking stays fixed.
        /// </summary>
        private void WmMouseDoubleClick(ref Message m, MouseButtons button, Int32 clicks) {
            ListView.InternalHeaderMouseDoubleClick(new MouseEventArgs(
                button, clicks, NativeMethods.Util.SignedLOWORD(m.LParam), NativeMethods.Util.SignedHIWORD(m.LParam), 0));
            var hitTest = GetHitTestInfo(NativeMethods.Util.LOWORD(m.LParam), NativeMethods.Util.HIWORD(m.LParam));
            if ((hitTest.flags & 4u) > 0)
                _dividerIndexDoubleClick = (Int32)hitTest.item;
            // Set on every left double-click, so the next left button-up is swallowed even when no
            // divider index was recorded.
            _buttonDoubleClick = true;
        }
        
        private void WmMouseMove(ref Message m) {
            // Uses the buttons held at the moment of the move and a click count of 0, because a
            // move is not a click.
            ListView.InternalHeaderMouseMove(new MouseEventArgs(
                Control.MouseButtons, 0, NativeMethods.Util.SignedLOWORD(m.LParam), NativeMethods.Util.SignedHIWORD(m.LParam), 0));
        }

        private void WmMouseLeave() {
            // Marks the leave for DrawColumnHeader; together with the 4 it ORs in, it yields 6,
            // which suppresses hot and pressed colours on the next paint.
            _mouseLeave = 2;
            ListView.InternalHeaderMouseLeave(EventArgs.Empty);
        }

        /// <summary>
        /// Lets the control compute its non-client area first, then compares the list's scroll-bar
        /// visibility with the stored state. The change event is raised only on a difference.
        /// WndProc returns right after this call, so base processing is not run twice.
        /// </summary>
        private void WmNcCalcSize(ref Message m) {
            base.WndProc(ref m);
            ScrollBars s = ListView.ScrollBarsVisible;
            if (_scrollBarsState != s) {
                _scrollBarsState = s;
                ListView.InternalScrollBarsVisibleChanged(new ScrollBarsVisibleEventArgs(s));
            }
        }

        /// <summary>
        /// Captures the current mouse buttons, the column rectangles and the native hit-test result
        /// for one point, and packs them into a single hit-test info object.
        /// </summary>
        private ListViewFreshHeaderHitTestInfo GetHitTest(Point point, Boolean includeConstantColumn) {
            MouseButtons mouseButtons = Control.MouseButtons;
            Rectangle[] rectangleColumns = GetBoundsColumns(includeConstantColumn);
            NativeMethods.HDHITTESTINFO hitTestInfo = GetHitTestInfo(point.X, point.Y);
            return new ListViewFreshHeaderHitTestInfo(rectangleColumns, includeConstantColumn, point, mouseButtons, hitTestInfo);
        }
        
        /// <summary>
        /// Sends Header_HitTest with the point in header client coordinates; the control fills in
        /// the flags and item fields of the structure.
        /// </summary>
        private NativeMethods.HDHITTESTINFO GetHitTestInfo(Int32 x, Int32 y) {
            var ht = new NativeMethods.HDHITTESTINFO();
            ht.pt = new NativeMethods.POINT(x, y);
            NativeMethods.SendMessage(Handle, (int)ListViewMessages.Header_HitTest, 0, ref ht);
            return ht;
        }

        /// <summary>
        /// Converts a logical column index into its display position. Indices outside the column
        /// range, such as -1, are returned unchanged.
        /// </summary>
        private Int32 GetDisplayIndex(Int32 columnIndex) {
            if (columnIndex > -1 && ListView.Columns.Count > columnIndex)
                return ListView.Columns[columnIndex].DisplayIndex;
            return columnIndex;
        }
        
        /// <summary>Returns an array with the bounds of the columns.</summary>
        /// <param name="includeConstantColumn">Indicates whether to include the constant column in the header.</param>
        /// <returns>The returned value is the array with the bounds of the columns.</returns>
        private Rectangle[] GetBoundsColumns(Boolean includeConstantColumn) {
            // Columns are laid out left to right in the order of the widths array. Each rectangle
            // starts where the previous one ended and uses the header Height.
            Int32[] widthsColumns;
            Int32 widthColumns = GetWidthColumns(out widthsColumns);
            Rectangle[] rectangleColumns = new Rectangle[0];
            Int32 height = 0;
            Int32 columnsCount = widthsColumns.Length;
            Int32 gap = 0;
            if (widthColumns > 0) {
                height = Height;
                if (includeConstantColumn)
                    rectangleColumns = new Rectangle[columnsCount + 1];
                else
                    rectangleColumns = new Rectangle[columnsCount];
                for (Int32 i = 0; i < columnsCount; ++i) {
                    rectangleColumns[i] = new Rectangle(gap, 0, widthsColumns[i], height);
                    gap += widthsColumns[i];
                }
            }
            // The extra constant column covers the space between the last column and the right
            // edge of the header. Example: widths 100 and 80 with a 300-pixel header give
            // (0,0,100,35), (100,0,80,35) and a constant column of (180,0,120,35).
            if (includeConstantColumn) {
                if (rectangleColumns.Length == 0)
                    rectangleColumns = new Rectangle[columnsCount + 1];
                rectangleColumns[columnsCount] = new Rectangle(gap, 0,
                    ClientRectangle.Width - gap, height);
            }
            return rectangleColumns;
        }
        
        /// <summary>
        /// Builds a hit band for each column, centred on its right edge and 2 × offset wide. The
        /// trailing constant column, when present, gets no band. Example: with _scaleFactor 1 the
        /// offset is 8, so a column at x=0 with width 100 gets the band (92,0,16,height).
        /// </summary>
        private Rectangle[] GetBoundsDividers(Rectangle[] rectangleColumns, Boolean existsConstantColumn) {
            Int32 columnCount = rectangleColumns.Length;
            if (existsConstantColumn)
                columnCount -= 1;
            Rectangle[] rectangleDividers = new Rectangle[columnCount];
            Rectangle bounds;
            Int32 offset = 8 * _scaleFactor;
            for (Int32 i = 0; i < columnCount; ++i) {
                bounds = rectangleColumns[i];
                rectangleDividers[i] = new Rectangle(
                    bounds.X + bounds.Width - offset, bounds.Y, offset * 2, bounds.Height);
            }
            return rectangleDividers;
        }

        /// <summary>
        /// Runs on the first mouse move after a button-up that followed a divider double-click. It
        /// repaints the header only in owner-drawn Details view with a visible header and after
        /// some column has been hot.
        /// </summary>
        private void DrawColumnHeaderAfterDividerDoubleClick() {
            if (!IsHandleCreated || ListView.View != View.Details ||
                !ListView.OwnerDraw || ListView.HeaderStyle == ColumnHeaderStyle.None ||
                _lastHotColumnIndex == -1) return;
            Invalidate();
        }

        /// <summary>
        /// Chooses the gradient for one column header and fills its bounds with it. Normal colours
        /// are the default. The Selected state switches to the pressed colours, and a hot column
        /// switches to the hot colours; both switches are skipped when _mouseLeave reaches 6 or the
        /// header is Nonclickable.
        /// </summary>
        private void DrawColumnHeader(DrawListViewColumnHeaderEventArgs e) {
            // ORs in 4; if WmMouseLeave stored 2 just before, the value becomes 6, and the checks
            // below turn off hot and pressed colours for this pass only.
            _mouseLeave |= 4;
            Color beginColor = _gradientColor.BeginColor, middleColor = _gradientColor.MiddleColor,
                endColor = _gradientColor.EndColor;
            Int32 beginOffset = _gradientColor.BeginOffset, endOffset = _gradientColor.EndOffset;
            LinearGradientMode fillDirection = _gradientColor.FillDirection;
            Boolean existsCloseLine = _gradientColor.DoubleGradient;
            Int32 headerDisplayIndex = -1;
            if (e.Header != null)
                headerDisplayIndex = e.Header.DisplayIndex;
            Boolean hot = false;
            switch (e.State) {
                case ListViewItemStates.Hot:
                case ListViewItemStates.Hot | ListViewItemStates.ShowKeyboardCues: {
                    hot = true;
                    break;
                }
                case ListViewItemStates.Selected:
                case ListViewItemStates.Selected | ListViewItemStates.ShowKeyboardCues: {
                    if (_mouseLeave != 6 && ListView.HeaderStyle != ColumnHeaderStyle.Nonclickable) {
                        beginColor = _gradientColorPressed.BeginColor;
                        middleColor = _gradientColorPressed.MiddleColor;
                        endColor = _gradientColorPressed.EndColor;
                        beginOffset = _gradientColorPressed.BeginOffset;
                        endOffset = _gradientColorPressed.EndOffset;
                        fillDirection = _gradientColorPressed.FillDirection;
                        existsCloseLine = _gradientColorPressed.DoubleGradient;
                    }
                    break;
                }
                case ListViewItemStates.Grayed:
                case ListViewItemStates.Checked:
                case ListViewItemStates.Focused:
                case ListViewItemStates.Marked:
                case ListViewItemStates.Indeterminate:
                    break;
                // States with no flag of their own, such as the plain state, decide hot tracking
                // from the pointer position.
                default: {
                    // While a divider double-click is pending, only the column that was hot last
                    // stays hot, so the highlight does not jump.
                    if (_dividerIndexDoubleClick > -1) {
                        hot = headerDisplayIndex == _lastHotColumnIndex;
                    } else {
                        // While the left button is held, the cached position from the last
                        // WM_MOUSEMOVE is used; otherwise the live cursor position is used.
                        Point p = _buttonDown ? MousePositionHeader : PointToHeader(Control.MousePosition);
                        var hitTest = GetHitTestInfo(p.X, p.Y);
                        Int32 hotColumnIndex = GetDisplayIndex((Int32)hitTest.item);
                        Int32 columnWidthChangingDisplayIndex = GetDisplayIndex(IndexColumnWidthChanging);
                        // A column is hot when it is the column whose width is changing. It is
                        // also hot when no drag is in progress (or no resize is pending), the
                        // pointer is left of the list's right client edge, and the hit test names
                        // this column. Without a named hit, the pointer must lie inside this
                        // column's bounds, and this column must not follow the named one. Example:
                        // hit item at display 2 with the pointer inside column 3's bounds leaves
                        // column 3 not hot.
                        hot = headerDisplayIndex != -1 && (headerDisplayIndex == columnWidthChangingDisplayIndex ||
                             (!_buttonDown || columnWidthChangingDisplayIndex <= -1) &&
                             (MousePositionListView.X < ListView.ClientRectangle.Width &&
                             (headerDisplayIndex == hotColumnIndex ||
                             !(headerDisplayIndex == (hotColumnIndex + 1) && hotColumnIndex > -1 && e.Bounds.Contains(p)) &&
                             e.Bounds.Contains(p))));
                    }
                    break;
                }
            }
            if (hot && _mouseLeave != 6) {
                if (ListView.HeaderStyle != ColumnHeaderStyle.Nonclickable) {
                    beginColor = _gradientColorHot.BeginColor;
                    middleColor = _gradientColorHot.MiddleColor;
                    endColor = _gradientColorHot.EndColor;
                    beginOffset = _gradientColorHot.BeginOffset;
                    endOffset = _gradientColorHot.EndOffset;
                    fillDirection = _gradientColorHot.FillDirection;
                    existsCloseLine = _gradientColorHot.DoubleGradient;
                }
                // Recorded even when the header is Nonclickable, so the divider double-click logic
                // still knows which column was hot last.
                _lastHotColumnIndex = headerDisplayIndex;
            }
            // The leave marker lasts for one draw call only; later draws use normal hot tracking
            // again.
            _mouseLeave = 0;
            e.Graphics.FillRectangleDoubleGradient(beginColor, middleColor, endColor,
                e.Bounds, beginOffset, endOffset, fillDirection, existsCloseLine, false);
        }

        private void DrawTextColumnHeader(DrawListViewColumnHeaderEventArgs e) {
            if (e.Header != null) {
                // Text is inset by TextMargin. Example: bounds at (10,0) of 100x35 with a margin
                // of 3 on every side give (13,3) of 94x29.
                RectangleF bounds = new RectangleF(e.Bounds.X + TextMargin.Left,
                    e.Bounds.Y + TextMargin.Top,
                    e.Bounds.Width - TextMargin.Left - TextMargin.Right,
                    e.Bounds.Height - TextMargin.Top - TextMargin.Bottom);
                // Text is skipped when the margins leave no positive area, for example a column
                // narrower than the left and right margins together.
                if (bounds.Width > 0 && bounds.Height > 0)
                using (Brush textBrush = new SolidBrush(ForeColor))
                using (StringFormat stringFormat = new StringFormat()) {
                    stringFormat.SetAlignment(TextAlign, WordWrap);
                    e.Graphics.DrawString(e.Header.Text, Font, textBrush, bounds, stringFormat);
                }
            }
        }

        /// <summary>
        /// Draws only the border sides that fit this column. The Left side is kept only for the
        /// column displayed first. When the configured sides include MiddleVertical, a real column
        /// gets a Right line as its divider; otherwise it gets none. The area past the last column
        /// (ColumnIndex -1) keeps its configured Right side.
        /// </summary>
        private void DrawBorderColumnHeader(DrawListViewColumnHeaderEventArgs e) {
            BorderSides sides = Border.Sides;
            Int32 columnDisplayIndex = e.ColumnIndex;
            if (columnDisplayIndex != -1)
                columnDisplayIndex = e.Header.DisplayIndex;
            if (columnDisplayIndex != 0)
                sides &= ~BorderSides.Left;
            if (columnDisplayIndex != -1) {
                if ((sides & BorderSides.MiddleVertical) != 0)
                    sides |= BorderSides.Right;
                else
                    sides &= ~BorderSides.Right;
            }
            Border.Draw(e.Graphics, e.Bounds, sides);
        }
        
        /// <summary>
        /// ShouldSerializeX and ResetX pairs follow the Windows Forms designer naming convention.
        /// They decide what is written to designer code and what the Reset command restores.
        /// </summary>
        private Boolean ShouldSerializeScheme() {
            return Scheme != DEFAULT_SCHEME;
        }
        
        private void ResetScheme() {
            // Goes through the setter, so when the list reports IsForm, its non-default scheme
            // still overrides the default.
            Scheme = DEFAULT_SCHEME;
        }
        
        private Boolean ShouldSerializeFont() {
            // Compared by value with Equals, unlike the reference comparison in the == operator.
            return !Font.Equals(DEFAULT_FONT);
        }
        
        /// <summary>Method that resets the font to its original value.</summary>
        public void ResetFont() {
            // The shared default is assigned; the setter clones it, always treats it as a new
            // instance and repaints.
            Font = DEFAULT_FONT;
        }

        private Boolean ShouldSerializeHeight() {
            return Height != DEFAULT_HEIGHT;
        }

        private void ResetHeight() {
            Height = DEFAULT_HEIGHT;
        }

        private Boolean ShouldSerializeBorder() {
            // Delegates to the Border object, which reports whether any of its settings differ
            // from its own defaults.
            return _border.IsChanged();
        }

        private void ResetBorder() {
            _border.Reset();
        }

        private Boolean ShouldSerializeGradientColor() {
            return _gradientColor.IsChanged();
        }

        private void ResetGradientColor() {
            _gradientColor.Reset();
        }

        private Boolean ShouldSerializeGradientColorHot() {
            return _gradientColorHot.IsChanged();
        }

        private void ResetGradientColorHot() {
            _gradientColorHot.Reset();
        }

        private Boolean ShouldSerializeGradientColorPressed() {
            return _gradientColorPressed.IsChanged();
        }

        private void ResetGradientColorPressed() {
            _gradientColorPressed.Reset();
        }

        private Boolean ShouldSerializeForeColor() {
            return ForeColor != DEFAULT_FORE_COLOR;
        }

        private void ResetForeColor() {
            ForeColor = DEFAULT_FORE_COLOR;
        }

        private Boolean ShouldSerializeTextAlign() {
            return TextAlign != DEFAULT_TEXT_ALIGN;
        }
        
        private void ResetTextAlign() {
            TextAlign = DEFAULT_TEXT_ALIGN;
        }

        private Boolean ShouldSerializeTextMargin() {
            return TextMargin != DEFAULT_TEXT_MARGIN;
        }

        private void ResetTextMargin() {
            TextMargin = DEFAULT_TEXT_MARGIN;
        }

        private Boolean ShouldSerializeWordWrap() {
            return WordWrap != DEFAULT_WORD_WRAP;
        }

        private void ResetWordWrap() {
            WordWrap = DEFAULT_WORD_WRAP;
        }
        
        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">The Windows Message to process.</param>
        protected override void WndProc(ref Message m) {
            // Only the listed messages are handled. All of them except WM_NCCALCSIZE and a handled
            // Header_Layout still reach base.WndProc at the end, so the native control keeps its
            // default behaviour.
            switch (m.Msg) {
                case (int)MessageCode.WM_NCCALCSIZE: {
                    WmNcCalcSize(ref m);
                    return;
                }
                case (int)ListViewMessages.Header_Layout: {
                    if (HdmLayout(ref m))
                        return;
                    break;
                }
                case (int)MessageCode.WM_LBUTTONDBLCLK: {
                    WmMouseDoubleClick(ref m, MouseButtons.Left, 2);
                    break;
                }
                case (int)MessageCode.WM_LBUTTONDOWN: {
                    // Set before forwarding, so DrawColumnHeader uses the cached position while
                    // the button is held.
                    _buttonDown = true;
                    WmMouseDown(ref m, MouseButtons.Left, 1);
                    break;
                }
                case (int)MessageCode.WM_LBUTTONUP: {
                    _buttonDown = false;
                    // Remembers whether a divider double-click preceded this button-up, so the
                    // next mouse move repaints the header.
                    _drawHeaderAfterDoubleClick = _dividerIndexDoubleClick > -1;
                    // The button-up that ends a double-click is not reported to the list, and the
                    // double-click state is cleared here for the next click.
                    if (_dividerIndexDoubleClick > -1 || _buttonDoubleClick) {
                        _dividerIndexDoubleClick = -1;
                        _buttonDoubleClick = false;
                    } else
                        WmMouseUp(ref m, MouseButtons.Left, 1);
                    break;
                }
                case (int)MessageCode.WM_RBUTTONUP: {
                    _buttonDown = false;
                    WmMouseUp(ref m, MouseButtons.Right, 1);
                    break;
                }
                case (int)MessageCode.WM_MOUSEMOVE: {
                    // Caches the move position in header client coordinates for drawing while a
                    // button is held.
                    MousePositionHeader = new Point(
                        NativeMethods.Util.SignedLOWORD(m.LParam), NativeMethods.Util.SignedHIWORD(m.LParam));
                    // The repaint after a divider double-click happens once, on the first move,
                    // and the flag is cleared before it runs.
                    if (_drawHeaderAfterDoubleClick) {
                        _drawHeaderAfterDoubleClick = false;
                        DrawColumnHeaderAfterDividerDoubleClick();
                    }
                    WmMouseMove(ref m);
                    break;
                }
                case (int)MessageCode.WM_MOUSELEAVE: {
                    // Clears the cache so that the next read maps the live cursor position again.
                    MousePositionHeader = Point.Empty;
                    WmMouseLeave();
                    break;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// True when any appearance property differs from its default, so the owner can decide
        /// whether to serialize the header as a whole.
        /// </summary>
        internal Boolean IsChanged() {
            return ShouldSerializeBorder() ||
                ShouldSerializeFont() ||
                ShouldSerializeForeColor() ||
                ShouldSerializeGradientColor() ||
                ShouldSerializeGradientColorHot() ||
                ShouldSerializeGradientColorPressed() ||
                ShouldSerializeHeight() ||
                ShouldSerializeScheme() ||
                ShouldSerializeTextAlign() ||
                ShouldSerializeTextMargin() ||
                ShouldSerializeWordWrap();
        }

        /// <summary>
        /// Restores every property to its default. The scheme is reset after the gradients, and
        /// when the list reports IsForm, the Scheme setter then applies that scheme to the border
        /// and the normal gradient.
        /// </summary>
        internal void Reset() {
            ResetBorder();
            ResetFont();
            ResetForeColor();
            ResetGradientColor();
            ResetGradientColorHot();
            ResetGradientColorPressed();
            ResetHeight();
            ResetScheme();
            ResetTextAlign();
            ResetTextMargin();
            ResetWordWrap();
        }

        internal void Invalidate() {
            // Invalidates the whole header with background erase; painting happens later, when the
            // control processes its paint message.
            NativeMethods.InvalidateRect(Handle, 0, true);
        }

        internal Int32 GetColumnsCount() {
            // Asks the header control, not the list, how many items it holds.
            return (int)NativeMethods.SendMessage(
                        new HandleRef(ListView, Handle), (int)ListViewMessages.Header_GetItemCount, 0, 0);
        }
        
        internal Int32 GetWidthColumn(Int32 index) {
            // Sent to the list window rather than the header, with the column index in wParam; the
            // result is returned as an int.
            return (int)NativeMethods.SendMessage(
                new HandleRef(ListView, ListView.Handle), 4125, index, 0);
        }

        /// <summary>
        /// Sums GetWidthColumn over all header items and reports the item count. Without a handle
        /// or outside Details view, it returns 0 with a count of 0.
        /// </summary>
        internal Int32 GetWidthColumns(out Int32 count) {
            count = 0;
            Int32 widthColumns = 0;
            if (IsHandleCreated && ListView.View == View.Details && Handle != IntPtr.Zero) {
                count = GetColumnsCount();
                for (Int32 i = 0; i < count; ++i)
                    widthColumns += GetWidthColumn(i);
            }
            return widthColumns;
        }

        /// <summary>
        /// Like the overload above, but also returns each result in order; the array is empty when
        /// there are no items or no handle.
        /// </summary>
        internal Int32 GetWidthColumns(out Int32[] withColumns) {
            withColumns = new Int32[0];
            Int32 widthColumns = 0;
            if (IsHandleCreated && ListView.View == View.Details && Handle != IntPtr.Zero) {
                Int32 count = GetColumnsCount();
                if (count > 0) {
                    withColumns = new Int32[count];
                    for (Int32 i = 0; i < count; ++i) {
                        withColumns[i] = GetWidthColumn(i);
                        widthColumns += withColumns[i];
                    }
                }
            }
            return widthColumns;
        }
        
        internal Int32 GetOrderToIndex(Int32 columnIndex) {
            // Sends Header_OrderToIndex with the given position and returns the control's answer
            // as an int.
            return (int)NativeMethods.SendMessage(new HandleRef(null, Handle),
                (int)ListViewMessages.Header_OrderToIndex, columnIndex, 0);
        }

        /// <summary>
        /// Paints one column header in a fixed order: gradient background, then text for real
        /// columns only, then the border last so its lines lie on top of the fill.
        /// </summary>
        internal void Draw(DrawListViewColumnHeaderEventArgs e) {
            DrawColumnHeader(e);
            if (e.ColumnIndex > -1) DrawTextColumnHeader(e);
            if (Border.Visible) DrawBorderColumnHeader(e);
        }
        
        /// <summary>Indicates whether the objects are identical.</summary>
        /// <param name="other">Other object.</param>
        /// <returns>True if the objects are identical.</returns>
        public override System.Boolean Equals(Object other) {
            // Uses the overloaded == operator, so equality means matching appearance properties,
            // not the same instance.
            return (other is ListViewFreshHeader) && ((ListViewFreshHeader)other == this);
        }

        /// <summary>
        /// The height, the color scheme and the word wrap setting.
        /// </summary>
        /// <returns>Descriptive text of the header.</returns>
        public override string ToString() {
            // Formats with the standard converters. For example, default settings give
            // "[Height=35],[Scheme=Silver],[WordWrap=True]".
            var converterInt = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Int32));
            var converterSchemes = new EnumConverter(typeof(Schemes));
            var converterBoolean = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Boolean));
            return String.Format("[Height={0}],[Scheme={1}],[WordWrap={2}]",
                converterInt.ConvertToString(Height),
                converterSchemes.ConvertToString(Scheme),
                converterBoolean.ConvertToString(WordWrap));
        }

        /// <summary>Returns the hash code of this instance.</summary>
        /// <returns>Signed number indicating the value of this instance.</returns>
        public override Int32 GetHashCode() {
            // XORs the hashes of the same properties that == compares, rotating some integer
            // values first so that equal values in different fields are less likely to cancel out.
            return Border.GetHashCode() ^
                Font.GetHashCode() ^
                Windows.Forms.WindowsFormsUtils.RotateLeft(ForeColor.ToArgb(), 8) ^
                GradientColor.GetHashCode() ^
                GradientColorHot.GetHashCode() ^
                GradientColorPressed.GetHashCode() ^
                Windows.Forms.WindowsFormsUtils.RotateLeft(Height, 16) ^
                Windows.Forms.WindowsFormsUtils.RotateLeft((Int32)Scheme, 32) ^
                Windows.Forms.WindowsFormsUtils.RotateLeft((Int32)TextAlign, 64) ^
                TextMargin.GetHashCode() ^
                WordWrap.GetHashCode();
        }
    }
}
