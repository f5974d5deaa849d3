/*
 * Gives every form in the application a shared look and a memory of where its window was. Window
 * state, location and size are stored under the form's full type name through a single static
 * configuration object, and scheme and language come from the shared application settings. When
 * the handle is created, the saved window state is restored first. Then colours and language are
 * pushed down the control tree and the saved bounds are applied. The Closing event persists those
 * bounds only if no handler cancelled the close, and derived forms can override the load and save
 * steps to add their own values.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using GarteRen.LicenseManager.Globalization;
using GarteRen.LicenseManager.Properties;
using GarteRen.WF.Configuration;
using GarteRen.WF.Controls;
using GarteRen.WF.Windows.Forms;

namespace GarteRen.LicenseManager
{
    internal class FrmBase : Form
    {
        /// <summary>
        /// Static, so every form instance shares one configuration object; two open forms of the
        /// same type read and write the same entries.
        /// </summary>
        private static ManagerDynamicConfiguration _mgrDynamicConfiguration = ManagerDynamicConfiguration.Instance();

        public FrmBase()
        {
            InitializeComponent();
            // The icon is assigned after the designer code so it applies to every derived form
            // regardless of its own designer settings.
            InitializeDefault();
        }

        /// <summary>
        /// Khởi tạo mặc định cho các property và sự kiện của form
        /// </summary>
        private void InitializeDefault()
        {
            Icon = Resources.app_icon;
        }

        /// <summary>
        /// Thực hiện lần đầu tiên để load settings
        /// </summary>
        private void PreloadSettings()
        {
            try
            {
                // The full type name is the key, so the saved values belong to the form class
                // rather than to one window.
                string controlName = GetType().FullName;

                // MDI children take their state from the container, so only top-level forms
                // restore a window state here.
                if (IsMdiChild == false)
                {
                    object value;

                    if (_mgrDynamicConfiguration.Get(ManagerDynamicConfiguration.ConfigurationFiles.Application, controlName, "WindowState", out value))
                    {
                        FormWindowState fws = (FormWindowState)value;

                        // A saved Minimized state is reopened as Normal, so a form never starts
                        // minimized; any other saved state is applied as is.
                        if (fws == FormWindowState.Minimized)
                        {
                            WindowState = FormWindowState.Normal;
                        }
                        else
                        {
                            WindowState = fws;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Load thuộc tính appearance cho child controls của form
        /// </summary>
        private void LoadAppearance(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                SetAppearance(control);

                // A UserControl itself still gets SetAppearance, but its inner controls are never
                // visited by this recursion.
                if (!(control is UserControl))//Not Context isolation
                {
                    LoadAppearance(control.Controls);
                }
            }
        }

        /// <summary>
        /// Thực hiện gán giá trị appearance cho control
        /// </summary>
        private void SetAppearance(Control control)
        {
            // The branches are exclusive and ordered: a control implementing IScheme gets only
            // that path. MenuStrip and StatusStrip derive from ToolStrip, so they must be tested
            // before the ToolStrip branch. Panel also catches derived types such as
            // FlowLayoutPanel and TableLayoutPanel.
            IScheme iScheme = control as IScheme;

            if (iScheme != null)
            {
                iScheme.Scheme = Scheme;
            }
            else if (control is MenuStrip)
            {
                VisualStyle.SetRenderer(((MenuStrip)control), Scheme);
            }
            else if (control is StatusStrip)
            {
                VisualStyle.SetRenderer((StatusStrip)control, Scheme);
            }
            else if (control is ToolStrip)
            {
                VisualStyle.SetRenderer((ToolStrip)control, Scheme);
            }
            else if (control is Splitter)
            {
                control.BackColor = VisualStyle.GetSplitterColor(Scheme, control.BackColor);
            }
            else if (control is Panel)
            {
                control.BackColor = VisualStyle.GetPanelColor(Scheme, control.BackColor);
            }

            // Language is applied independently of the scheme branch, so one control can receive
            // both.
            ILanguage iLanguage = control as ILanguage;
            if (iLanguage != null)
            {
                iLanguage.SetLanguage(LanguageCode);
            }
        }

        /// <summary>
        /// Mở 1 đường dẫn
        /// </summary>
        protected void OpenUrl(string url)
        {
            // Null, empty or whitespace-only input does nothing.
            if (url != null && url.Trim() != "")
            {
                Uri uri = null;

                if (url.Trim().StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) ||
                    url.Trim().StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
                {
                    uri = new Uri(url.Trim());
                }
                else
                {
                    uri = new Uri("http://" + url.Trim());
                }

                // In .NET Framework, Process.Start with a URL string uses shell execute, which
                // opens the default browser.
                Process.Start(uri.AbsoluteUri);
            }
        }

        protected void ShowHelp(object parameter)
        {
            if (parameter == null) parameter = "";
            // The help file is resolved against the process's current working directory and opened
            // at the requested topic id.
            Help.ShowHelp(this, Path.Combine(Environment.CurrentDirectory, Resources.HelpFileName), HelpNavigator.TopicId, parameter);
        }

        /// <summary>
        /// Mở trang giới thiệu
        /// </summary>
        protected void ShowHomePage()
        {
            try
            {
                // Any failure, from a malformed address or from starting the browser, is reported
                // through MessageService instead of propagating.
                OpenUrl(Resources.HomePage);
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Nếu form là modal thì thực hiện đóng lại result, nếu không thực hiện close form
        /// </summary>
        protected void CloseOrDialogResult(DialogResult dialogResult)
        {
            // For a form shown with ShowDialog, setting DialogResult closes it and returns that
            // value to the caller. A modeless form is simply closed, and the argument is then
            // ignored.
            if (Modal)
            {
                DialogResult = dialogResult;
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Thao tác thực hiện đưa ra preferrWindowState dựa trên form cha.
        /// Trương hợp form cha là mdiContainer thì thực hiện check form đầu tiên và trả lại windwoState của form đầu tiên
        /// </summary>
        protected FormWindowState GetPreferrWindowStateForChild(FormWindowState preferrWindowState)
        {
            Form[] mdiChildren = null;

            // Example: a container whose first child is Maximized returns Maximized. A container
            // with no children, or a form with no MDI owner, returns the argument unchanged.
            if (IsMdiContainer == true)
            {
                mdiChildren = MdiChildren;
            }
            else if (Owner != null && Owner.IsMdiContainer == true)
            {
                mdiChildren = Owner.MdiChildren;
            }

            if (mdiChildren != null && mdiChildren.Length > 0)
            {
                return mdiChildren[0].WindowState;
            }

            return preferrWindowState;
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();
            // Restoring the window state here means it is set once a handle exists, before OnLoad
            // runs.
            PreloadSettings();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Colours and language are applied before the saved bounds, and RefreshAppearance is
            // called again whenever the scheme changes.
            RefreshAppearance();
            OnLoadSettings();
        }

        protected override void OnLoad(EventArgs e)
        {
            // The position is corrected before base.OnLoad raises the Load event, so handlers see
            // the final location.
            FormEx.CorectWindowPosition(this, false);
            base.OnLoad(e);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // base.OnClosing raises the Closing event, where handlers may set Cancel; settings are
            // saved only when the form really closes.
            base.OnClosing(e);

            if (e.Cancel == false)
            {
                OnSaveSettings();
            }
        }

        /// <summary>
        /// Thực hiện load setting khi form được khởi tạo
        /// </summary>
        protected virtual void OnLoadSettings()
        {
            try
            {
                string controlName = GetType().FullName;

                // Bounds are restored only in the Normal state, and size only for sizable borders.
                // Both dimensions must exceed 100, e.g. a stored 80x400 is ignored.
                if (WindowState == FormWindowState.Normal)
                {
                    if (FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow)
                    {
                        object value;

                        if (_mgrDynamicConfiguration.Get(ManagerDynamicConfiguration.ConfigurationFiles.Application, controlName, "Size", out value))
                        {
                            Size size = (Size)value;

                            if (size.IsEmpty == false && size.Width > 100 && size.Height > 100)
                            {
                                Size = size;
                            }
                        }
                    }

                    if (IsMdiChild == false)
                    {
                        object value;

                        if (_mgrDynamicConfiguration.Get(ManagerDynamicConfiguration.ConfigurationFiles.Application, controlName, "Location", out value))
                        {
                            Point point = (Point)value;

                            // Point.IsEmpty is true for (0,0), so a form saved at the screen's
                            // top-left corner keeps its default location.
                            if (point.IsEmpty == false)
                            {
                                Location = point;

                                // The kept place, not the start position, places a modeless window,
                                // also where the start position is applied again after Load.
                                if (!Modal)
                                {
                                    StartPosition = FormStartPosition.Manual;
                                }
                            }
                        }
                    }
                }
                if (IsMdiChild == false)
                {
                    object value;

                    if (_mgrDynamicConfiguration.Get(ManagerDynamicConfiguration.ConfigurationFiles.Application, controlName, "WindowState", out value))
                    {
                        FormWindowState fws = (FormWindowState)value;

                        // The stored state is applied again after the bounds, except when the form
                        // is currently minimized.
                        if (WindowState != FormWindowState.Minimized)
                        {
                            WindowState = fws;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Thực hiện lưu setting khi form được close
        /// </summary>
        protected virtual void OnSaveSettings()
        {
            try
            {
                string controlName = GetType().FullName;

                // Minimized is never written, so the last non-minimized state survives a close
                // from the taskbar.
                if (WindowState != FormWindowState.Minimized && IsMdiChild == false)
                {
                    _mgrDynamicConfiguration.Set(ManagerDynamicConfiguration.ConfigurationFiles.Application, controlName, "WindowState", WindowState);
                }

                // Location and size are saved only while Normal. A form closed maximized keeps its
                // earlier normal bounds, which are restored before it maximizes again.
                if (WindowState == FormWindowState.Normal)
                {
                    if (IsMdiChild == false)
                    {
                        _mgrDynamicConfiguration.Set(ManagerDynamicConfiguration.ConfigurationFiles.Application, controlName, "Location", Location);
                    }

                    if (FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow)
                    {
                        // This uses the same 100-pixel threshold as loading, so a size that would
                        // be rejected on load is never stored.
                        if (Width > 100 && Height > 100)
                        {
                            _mgrDynamicConfiguration.Set(ManagerDynamicConfiguration.ConfigurationFiles.Application, controlName, "Size", Size);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(this, ex, MethodBase.GetCurrentMethod());
            }
        }

        public void RefreshAppearance()
        {
            // The form's own background is set first, then every descendant control is walked.
            BackColor = VisualStyle.GetFormColor(Scheme, BackColor);
            LoadAppearance(this.Controls);
        }

        /// <summary>
        /// Gets or sets value of scheme for color.
        /// </summary>
        protected Schemes Scheme
        {
            // Backed by the shared application settings. The setter refreshes only this form;
            // other open forms keep their old colours until their own RefreshAppearance runs.
            get { return Settings.Default.Scheme; }
            set
            {
                if (Settings.Default.Scheme != value)
                {
                    Settings.Default.Scheme = value;

                    RefreshAppearance();
                }
            }
        }

        protected string LanguageCode
        {
            get { return Settings.Default.LanguageCode; }
            set
            {
                // The value must not be null. The comparison is case-insensitive, so "VI" against
                // a stored "vi" changes nothing.
                string valueLowerCase = value.ToLower();

                if (Settings.Default.LanguageCode.ToLower() != valueLowerCase)
                {
                    // "system" is replaced by the installed UI culture name, such as "en-US". What
                    // is finally stored is whatever SetResourcesLanguage returns, not necessarily
                    // the requested code.
                    if (valueLowerCase == "system") valueLowerCase = CultureInfo.InstalledUICulture.Name;

                    valueLowerCase = LanguageManager.SetResourcesLanguage(valueLowerCase);

                    Settings.Default.LanguageCode = valueLowerCase;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only when disposing managed resources and only
            // if it was ever created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(331, 302);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "FrmBase";
            this.ResumeLayout(false);
        }

        #endregion

        #region IContainer members Fields

        /// <summary>
        /// Holds designer-created components; it stays null unless designer code assigns it, and
        /// Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
