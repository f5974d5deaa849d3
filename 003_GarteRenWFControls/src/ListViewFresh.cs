/*
 * A ListView that draws its column headers itself (ListViewFreshHeader), paints a scheme-coloured
 * border in its nonclient area, sorts by a clicked column with a typed comparer
 * (ListViewFreshItemSorter, ColumnSort event) and shows groups in virtual mode: the owner adds the
 * groups with AddVirtualGroup and tells, through RetrieveVirtualMap, which item indexes each
 * group holds; VirtualGroupManager and OwnerDataCallback hand them to the native control.
 */
namespace GarteRen.WF.Controls {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using GarteRen.WF.Controls.Drawing;
    using GarteRen.WF.Controls.Win32;
    using GarteRen.WF.Globalization;

    /// <summary>
    /// Represents a list view with a painted header, typed column sort and groups in virtual mode.
    /// </summary>
    public class ListViewFresh : ListView, IScheme {

        private const Schemes DEFAULT_SCHEME = Schemes.Silver;

        private const int LVM_REMOVEGROUP = NativeMethods.LVM_FIRST + 150;

        private readonly ListViewFreshHeader _header;

        private readonly ListViewFreshItemSorter _sorter = new ListViewFreshItemSorter(SortOrder.None);

        private readonly VirtualGroupManager _virtualGroupManager;

        private Border _border;

        private Schemes _scheme = DEFAULT_SCHEME;

        private DrawingStyle _drawStyleItems = DrawingStyle.Default;

        private DrawingStyle _drawStyleSubItems = DrawingStyle.Default;

        private Boolean _refreshAppearance;

        #region Events

        /// <summary>
        /// Occurs when a column is clicked and SortingColumn is set, before the items are sorted;
        /// the handler may set the data type, the date format or the order, or cancel. In virtual
        /// mode the handler sorts its own data.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_ColumnSort_SUMMARY")]
        [Category("Action")]
        public event EventHandler<ListViewFreshColumnSortEventArgs> ColumnSort;

        /// <summary>
        /// Occurs before DrawItem when DrawStyleItems is Owner, so that the owner paints the
        /// background of the whole row.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_DrawItemBackground_SUMMARY")]
        [Category("Appearance")]
        public event EventHandler<DrawListViewItemEventArgs> DrawItemBackground;

        /// <summary>
        /// Occurs in virtual mode with groups when the control needs the item indexes of each
        /// group, in the order of Groups.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_RetrieveVirtualMap_SUMMARY")]
        [Category("Action")]
        public event EventHandler<ListViewFreshVirtualMapEventsArgs> RetrieveVirtualMap;

        /// <summary>
        /// Occurs when a click collapses, expands, focuses or selects a group.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_GroupStateChanged_SUMMARY")]
        [Category("Property Changed")]
        public event EventHandler<ListViewFreshGroupStateChangedEventArgs> GroupStateChanged;

        /// <summary>
        /// Occurs when the horizontal or vertical scroll bar appears or disappears.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_ScrollBarsVisibleChanged_SUMMARY")]
        [Category("Property Changed")]
        public event EventHandler<ScrollBarsVisibleEventArgs> ScrollBarsVisibleChanged;

        /// <summary>
        /// Occurs when a mouse button is pressed over the header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_HeaderMouseDown_SUMMARY")]
        [Category("Mouse")]
        public event MouseEventHandler HeaderMouseDown;

        /// <summary>
        /// Occurs when a mouse button is released over the header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_HeaderMouseUp_SUMMARY")]
        [Category("Mouse")]
        public event MouseEventHandler HeaderMouseUp;

        /// <summary>
        /// Occurs when the mouse moves over the header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_HeaderMouseMove_SUMMARY")]
        [Category("Mouse")]
        public event MouseEventHandler HeaderMouseMove;

        /// <summary>
        /// Occurs when the header is double-clicked.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_HeaderMouseDoubleClick_SUMMARY")]
        [Category("Mouse")]
        public event MouseEventHandler HeaderMouseDoubleClick;

        /// <summary>
        /// Occurs when the mouse leaves the header.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_HeaderMouseLeave_SUMMARY")]
        [Category("Mouse")]
        public event EventHandler HeaderMouseLeave;

        #endregion

        /// <summary>Creates a new <see cref="ListViewFresh"/>.</summary>
        public ListViewFresh() {
            // Owner drawing is always on, so that the header columns are painted by the header;
            // DrawStyleItems and DrawStyleSubItems decide who paints the items.
            base.OwnerDraw = true;
            base.DoubleBuffered = true;
            base.BorderStyle = BorderStyle.None;
            _border = new Border(this, true, _scheme, new Padding(1));
            _border.Changed += this._border_Changed;
            _header = new ListViewFreshHeader(this);
            _virtualGroupManager = new VirtualGroupManager(this);
        }

        #region Properties

        /// <summary>
        /// Gets the header, which paints the column headers.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_Header_SUMMARY")]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ListViewFreshHeader Header { get { return _header; } }

        /// <summary>
        /// Gets the border, painted in the nonclient area of the control.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_Border_SUMMARY")]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Border Border { get { return _border; } }

        /// <summary>
        /// Gets or sets the colour scheme of the header and the border.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_IScheme_Scheme_SUMMARY")]
        [Category("ListViewFresh")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Schemes Scheme {
            get { return _scheme; }
            set {
                _scheme = value;
                if (IsForm)
                    RefreshAppearance();
            }
        }

        /// <summary>
        /// Gets or sets who draws the items: the control, or the owner through DrawItemBackground
        /// and DrawItem.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_DrawStyleItems_SUMMARY")]
        [Category("Appearance")]
        [DefaultValue(DrawingStyle.Default)]
        public DrawingStyle DrawStyleItems {
            get { return _drawStyleItems; }
            set {
                if (_drawStyleItems != value) {
                    _drawStyleItems = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets who draws the subitems in Details view: the control, or the owner through
        /// DrawSubItem.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_DrawStyleSubItems_SUMMARY")]
        [Category("Appearance")]
        [DefaultValue(DrawingStyle.Default)]
        public DrawingStyle DrawStyleSubItems {
            get { return _drawStyleSubItems; }
            set {
                if (_drawStyleSubItems != value) {
                    _drawStyleSubItems = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether clicking a column sorts by it.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_SortingColumn_SUMMARY")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool SortingColumn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether items are shown in groups; in virtual mode the
        /// groups come from AddVirtualGroup and RetrieveVirtualMap.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_ShowGroups_SUMMARY")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public new bool ShowGroups {
            get { return base.ShowGroups; }
            set {
                base.ShowGroups = value;
                if (VirtualMode && IsHandleCreated) {
                    if (value)
                        _virtualGroupManager.EnableVirtualGroups();
                    else
                        _virtualGroupManager.DisableVirtualGroups();
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of items in virtual mode; with groups shown, setting it asks
        /// RetrieveVirtualMap for the members of each group again.
        /// </summary>
        [SRDescription("GarteRen_WF_Controls_ListViewFresh_VirtualListSize_SUMMARY")]
        [Category("Behavior")]
        [DefaultValue(0)]
        public new int VirtualListSize {
            get { return base.VirtualListSize; }
            set {
                base.VirtualListSize = value;
                if (VirtualMode && IsHandleCreated && ShowGroups && Groups.Count > 0)
                    _virtualGroupManager.SetGroupsItemsCount();
            }
        }

        /// <summary>
        /// Gets which scroll bars are shown.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScrollBars ScrollBarsVisible {
            get {
                if (!IsHandleCreated)
                    return ScrollBars.None;
                int style = NativeMethods.GetWindowLong(new HandleRef(this, Handle), NativeMethods.GWL_STYLE);
                bool horizontal = (style & NativeMethods.WS_HSCROLL) != 0;
                bool vertical = (style & NativeMethods.WS_VSCROLL) != 0;
                if (horizontal && vertical)
                    return ScrollBars.Both;
                if (horizontal)
                    return ScrollBars.Horizontal;
                return vertical ? ScrollBars.Vertical : ScrollBars.None;
            }
        }

        /// <summary>
        /// Gets the position of the vertical scroll bar; in Details view the index of the top row.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int VScrollBarPosition {
            get { return IsHandleCreated ? NativeMethods.GetScrollPos(new HandleRef(this, Handle), NativeMethods.SB_VERT) : 0; }
        }

        /// <summary>
        /// Gets a value indicating whether the control is on a form, where the scheme is applied.
        /// </summary>
        internal bool IsForm {
            get { return FindForm() != null; }
        }

        /// <summary>
        /// Gets a value indicating whether the control runs in the designer.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool DesignMode {
            get { return Application.ExecutablePath.EndsWith("devenv.exe"); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds a group of the virtual list. The native group is made by the virtual group manager
        /// with its item count, so the one that Windows Forms inserts is taken out again.
        /// </summary>
        public void AddVirtualGroup(ListViewGroup group) {
            Groups.Add(group);
            if (VirtualMode && IsHandleCreated)
                NativeMethods.SendMessage(new HandleRef(this, Handle), LVM_REMOVEGROUP, ListViewGroupEx.GetId(group), 0);
        }

        /// <summary>
        /// Removes all groups of the virtual list.
        /// </summary>
        public void RemoveVirtualGroups() {
            _virtualGroupManager.RemoveGroups();
            Groups.Clear();
        }

        /// <summary>
        /// The bounds of a portion of the item, or an empty rectangle when there is no such item
        /// or no handle yet.
        /// </summary>
        public Rectangle GetItemRectangleOrEmpty(int index, ItemBoundsPortion portion) {
            int count = VirtualMode ? VirtualListSize : Items.Count;
            if (!IsHandleCreated || index < 0 || index >= count)
                return Rectangle.Empty;
            return GetItemRect(index, portion);
        }

        /// <summary>
        /// Scrolls so that the horizontal position is x pixels and the vertical position y (in
        /// Details view the index of the top row).
        /// </summary>
        public void ScrollTo(int x, int y) {
            if (!IsHandleCreated)
                return;
            int dx = x - NativeMethods.GetScrollPos(new HandleRef(this, Handle), NativeMethods.SB_HORZ);
            int dy = y - VScrollBarPosition;
            int count = VirtualMode ? VirtualListSize : Items.Count;
            // LVM_SCROLL takes pixels; in Details view one scroll step is one row.
            if (View == View.Details && count > 0)
                dy *= GetItemRect(0).Height;
            NativeMethods.SendMessage(new HandleRef(this, Handle), NativeMethods.LVM_SCROLL, dx, dy);
        }

        private void RefreshAppearance() {
            try {
                if (IsForm && !_refreshAppearance) {
                    _refreshAppearance = true;
                    if (Scheme != Schemes.Default) {
                        Border.Scheme = Scheme;
                        Header.Scheme = Scheme;
                    }
                    Invalidate();
                    _refreshAppearance = false;
                }
            } catch {
                _refreshAppearance = false;
            }
        }

        private void _border_Changed(Object sender, EventArgs e) {
            // The border lies in the nonclient area: recalculate it and paint it again.
            if (IsHandleCreated)
                NativeMethods.SetWindowPos(new HandleRef(this, Handle), NativeMethods.NullHandleRef, 0, 0, 0, 0,
                    0x0001 | 0x0002 | 0x0004 | 0x0010 | 0x0020);
        }

        /// <summary>
        /// The group under the point, with its state before the click, or null.
        /// </summary>
        private ListViewFreshGroupHitTestInfo GetGroupHitTest(Point point, MouseButtons mouseButtons) {
            var hitTest = new NativeMethods.LVHITTESTINFO();
            hitTest.pt = new NativeMethods.POINT(point.X, point.Y);
            // wParam -1 asks for the extended flags, which report group headers.
            NativeMethods.SendMessage(new HandleRef(this, Handle), NativeMethods.LVM_HITTEST, -1, ref hitTest);
            if ((hitTest.flags & (NativeMethods.LVHT_EX_GROUP_HEADER | NativeMethods.LVHT_EX_GROUP_COLLAPSE)) == 0)
                return null;
            int groupId = hitTest.iItem;
            return new ListViewFreshGroupHitTestInfo(point, mouseButtons, groupId, _virtualGroupManager.GetGroupState(groupId), hitTest.flags);
        }

        #endregion

        #region Internal

        internal void InternalHeaderMouseDown(MouseEventArgs e) {
            if (HeaderMouseDown != null)
                HeaderMouseDown(this, e);
        }

        internal void InternalHeaderMouseUp(MouseEventArgs e) {
            if (HeaderMouseUp != null)
                HeaderMouseUp(this, e);
        }

        internal void InternalHeaderMouseMove(MouseEventArgs e) {
            if (HeaderMouseMove != null)
                HeaderMouseMove(this, e);
        }

        internal void InternalHeaderMouseDoubleClick(MouseEventArgs e) {
            if (HeaderMouseDoubleClick != null)
                HeaderMouseDoubleClick(this, e);
        }

        internal void InternalHeaderMouseLeave(EventArgs e) {
            if (HeaderMouseLeave != null)
                HeaderMouseLeave(this, e);
        }

        /// <summary>
        /// Asks the owner for the members of the groups; without a handler of RetrieveVirtualMap
        /// the groups of a virtual list cannot be shown.
        /// </summary>
        internal void InternalRetrieveVirtualMap(ListViewFreshVirtualMapEventsArgs e) {
            if (RetrieveVirtualMap == null)
                throw new InvalidOperationException(ResourcesLanguage.GetString(ResourcesLanguage.Msg_Error_ListViewFresh_RetrieveVirtualMapRequired));
            RetrieveVirtualMap(this, e);
        }

        internal void InternalScrollBarsVisibleChanged(ScrollBarsVisibleEventArgs e) {
            // The square between the scroll bars belongs to the border's painting.
            _border_Changed(this, EventArgs.Empty);
            if (ScrollBarsVisibleChanged != null)
                ScrollBarsVisibleChanged(this, e);
        }

        internal void InternalUpdateExtendedStyles() {
            UpdateExtendedStyles();
        }

        #endregion

        #region Overrides

        protected override void OnCreateControl() {
            base.OnCreateControl();
            if (Parent != null && !IsDisposed)
                LicenseValidator.Instance().Validate(this, DesignMode);
        }

        protected override void OnParentChanged(EventArgs e) {
            base.OnParentChanged(e);
            RefreshAppearance();
        }

        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            if (VirtualMode && ShowGroups)
                _virtualGroupManager.EnableVirtualGroups();
        }

        protected override void OnHandleDestroyed(EventArgs e) {
            _virtualGroupManager.DisableVirtualGroups();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Sorts by the clicked column when SortingColumn is set: a second click on the same column
        /// turns the order round, a click on another column starts ascending as text, unless the
        /// ColumnSort handler says otherwise or cancels.
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs e) {
            base.OnColumnClick(e);
            if (!SortingColumn)
                return;
            if (_sorter.ColumnIndex == e.Column && _sorter.SortOrder != SortOrder.None) {
                _sorter.SortOrder = _sorter.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            } else {
                _sorter.Reset();
                _sorter.ColumnIndex = e.Column;
                _sorter.SortOrder = SortOrder.Ascending;
            }
            var args = new ListViewFreshColumnSortEventArgs(_sorter);
            if (ColumnSort != null)
                ColumnSort(this, args);
            if (args.Cancel)
                return;
            if (VirtualMode) {
                Invalidate();
            } else {
                ListViewItemSorter = _sorter;
                Sort();
            }
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e) {
            if (Header.IsHandleCreated)
                Header.Draw(e);
            else
                e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e) {
            if (DrawStyleItems == DrawingStyle.Owner) {
                if (DrawItemBackground != null)
                    DrawItemBackground(this, e);
                base.OnDrawItem(e);
            } else {
                e.DrawDefault = true;
            }
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e) {
            if (DrawStyleSubItems == DrawingStyle.Owner)
                base.OnDrawSubItem(e);
            else
                e.DrawDefault = true;
        }

        protected override void WndProc(ref Message m) {
            switch (m.Msg) {
                case (int)MessageCode.WM_NCCALCSIZE: {
                    base.WndProc(ref m);
                    // The client area gives up the border band; the first rectangle of the
                    // parameters (or the only one) is the new client area.
                    if (Border.Visible && m.LParam != IntPtr.Zero) {
                        var rect = (NativeMethods.RECT)Marshal.PtrToStructure(m.LParam, typeof(NativeMethods.RECT));
                        rect.left += Border.Padding.Left;
                        rect.top += Border.Padding.Top;
                        rect.right -= Border.Padding.Right;
                        rect.bottom -= Border.Padding.Bottom;
                        Marshal.StructureToPtr(rect, m.LParam, false);
                    }
                    return;
                }
                case NativeMethods.WM_NCPAINT: {
                    Border.NcDrawBorder(ref m, base.WndProc, BackColor, BackColor, ScrollBarsVisible);
                    return;
                }
                case (int)MessageCode.WM_LBUTTONDOWN:
                case (int)MessageCode.WM_LBUTTONDBLCLK: {
                    var hitTest = GetGroupHitTest(new Point(NativeMethods.Util.SignedLOWORD(m.LParam),
                        NativeMethods.Util.SignedHIWORD(m.LParam)), MouseButtons.Left);
                    base.WndProc(ref m);
                    if (hitTest != null) {
                        GroupState state = _virtualGroupManager.GetGroupState(hitTest.IdGroup);
                        if (state != hitTest.State && GroupStateChanged != null)
                            GroupStateChanged(this, new ListViewFreshGroupStateChangedEventArgs(hitTest.IdGroup, hitTest.State, state));
                    }
                    return;
                }
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                _virtualGroupManager.Dispose();
                if (_border != null) {
                    _border.Changed -= this._border_Changed;
                    _border.Dispose();
                    _border = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
