/*
 * Turns exceptions into display text and shows message boxes for errors, warnings, information and
 * questions, with an optional timed auto-close. Every public Show path builds a MessageArgs and
 * goes through Show(MessageArgs). That method arms the shared static timer when AutoCloseInterval
 * is above zero, calls InvokeMessageBox to resolve an owner and marshal onto its UI thread, and
 * disposes the timer once the box returns. SqlException text is localized through two
 * ResourceManagers created in the static constructor, and only when the culture captured at type
 * initialization is Polish (LCID 1045). ShowError uses GetExceptionType to choose between a
 * permission warning and a plain error.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;
using GarteRen.WF.Controls.Globalization;
using GarteRen.WF.Globalization;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Windows.Forms
{
    /// <summary>
    /// Carries every setting for one message box. An AutoCloseInterval of 0 means the box stays
    /// open until the user closes it; any other value is the delay in milliseconds before the timer
    /// closes it.
    /// </summary>
    public class MessageArgs : EventArgs
    {
        public MessageArgs(IWin32Window owner, String text,
            String caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton
            )
            : this(owner, text, caption, buttons, icon, defaultButton, 0)
        { }
        public MessageArgs(IWin32Window owner, String text,
           String caption,
           MessageBoxButtons buttons,
           MessageBoxIcon icon,
           MessageBoxDefaultButton defaultButton,
           UInt32 autoCloseInterval
           )
        {
            this.Owner = owner;
            this.Text = text;
            this.Caption = caption;
            this.Buttons = buttons;
            this.Icon = icon;
            this.DefaultButton = defaultButton;
            this.AutoCloseInterval = autoCloseInterval;
        }
        /// <summary>
        /// Returns or sets Owner.
        /// </summary>
        public IWin32Window Owner { get; set; }
        /// <summary>
        /// Returns or sets Text.
        /// </summary>
        public String Text { get; set; }
        /// <summary>
        /// Returns or sets Caption.
        /// </summary>
        public String Caption { get; set; }
        /// <summary>
        /// Returns or sets Buttons.
        /// </summary>
        public MessageBoxButtons Buttons { get; set; }
        /// <summary>
        /// Returns or sets Icon.
        /// </summary>
        public MessageBoxIcon Icon { get; set; }
        /// <summary>
        /// Returns or sets DefaultButton.
        /// </summary>
        public MessageBoxDefaultButton DefaultButton { get; set; }
        /// <summary>
        /// Returns or sets AutoCloseInterval.
        /// </summary>
        public UInt32 AutoCloseInterval { get; set; }
    }
    public static class MessageService
    {
        #region Fields

        #region ResourcesManager
        /// <summary>
        /// Both managers read resource sets embedded in this assembly. GetString returns null for a
        /// missing key, and GetMessage and GetExceptionType branch on that null.
        /// </summary>
        static private System.Resources.ResourceManager _resourcesExceptionManager = null;
        static private System.Resources.ResourceManager _resourcesSqlExceptionPermissionManager = null;
        #endregion
        /// <summary>
        /// A single timer is shared by all calls. StartTimer replaces it, and both the callback and
        /// Show dispose it.
        /// </summary>
        static private System.Threading.Timer _timer = null;

        /// <summary>
        /// Captured once when the type initializes, so later changes to CurrentCulture do not
        /// change which branch GetMessage takes.
        /// </summary>
        static private CultureInfo _cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
        static private Int64 _idPrintedMessage = 0;

        #endregion

        #region Constructors
        static MessageService()
        {
            Assembly ea = System.Reflection.Assembly.GetExecutingAssembly();
            // The base names are the assembly's simple name plus the resource path, so renaming
            // the assembly changes where the resources are looked up.
            _resourcesExceptionManager = new System.Resources.ResourceManager(ea.GetName().Name + ".Properties.ResourcesException", ea);
            _resourcesSqlExceptionPermissionManager = new System.Resources.ResourceManager(ea.GetName().Name + ".Properties.ResourcesSqlExceptionPermission", ea);
        }
        #endregion

        #region Event-driven Methods
        private delegate DialogResult InvokeMessageBoxEventHandler(MessageArgs e);
        /// <summary>
        /// An Owner that is not a Form is replaced by the Form behind the thread's active native
        /// window. When there is no active window, it is replaced by the last entry of
        /// Application.OpenForms. If no owner is found, the box is shown unowned.
        /// </summary>
        private static DialogResult InvokeMessageBox(MessageArgs e)
        {
            DialogResult result = DialogResult.None;
            Form owner = e.Owner as Form;
            if (owner == null)
            {
                IntPtr activeWindow = NativeMethods.GetActiveWindow();
                if (activeWindow != IntPtr.Zero)
                {
                    if (NativeMethods.IsWindow(new HandleRef(null, activeWindow)))
                    {
                        try
                        {
                            // The cast throws when the handle belongs to a control that is not a
                            // Form; the empty catch leaves owner null.
                            owner = (Form)Control.FromHandle(activeWindow);
                        }
                        catch
                        {

                        }
                    }
                }
                else
                {
                    if (Application.OpenForms.Count > 0)
                    {
                        owner = Application.OpenForms[Application.OpenForms.Count - 1];
                    }
                }
            }
            // From a thread other than the owner's, the method re-invokes itself on the owner's
            // thread. Invoke blocks until the box closes and returns the boxed DialogResult. The
            // second pass finds owner already a Form and takes the else branch.
            if (owner != null && owner.InvokeRequired)
            {
                InvokeMessageBoxEventHandler messageBox = new InvokeMessageBoxEventHandler(InvokeMessageBox);
                result = (DialogResult)owner.Invoke(messageBox, new object[] { e });
            }
            else
            {
                // A TopMost owner is switched off while the box is shown and switched back on
                // afterwards. owner_TopMost stays false for owners that were not TopMost, so those
                // owners are left untouched.
                Boolean owner_TopMost = false;
                if (owner != null && !owner.IsDisposed && owner.TopMost)
                {
                    owner_TopMost = owner.TopMost;
                    owner.TopMost = false;
                }
                // IsDisposed is checked again because a form found through OpenForms or the active
                // window may already be disposed.
                if (owner != null && !owner.IsDisposed)
                {
                    result = MessageBox.Show(owner, e.Text, e.Caption, e.Buttons, e.Icon, e.DefaultButton);
                }
                else
                {
                    result = MessageBox.Show(e.Text, e.Caption, e.Buttons, e.Icon, e.DefaultButton);
                }
                if (owner != null && !owner.IsDisposed && owner_TopMost)
                {
                    owner.TopMost = owner_TopMost;
                }
            }
            return result;
        }
        private delegate IntPtr InvokeSafeHandleEventHandler(IWin32Window window);
        /// <summary>
        /// Reads a window handle on the thread that owns it. A Control is read through Invoke when
        /// called off its thread, and a disposed Control yields IntPtr.Zero. Any other IWin32Window
        /// has its handle checked with IsWindow, which throws Win32Exception when the handle is
        /// nonzero but no longer a window.
        /// </summary>
        private static IntPtr GetSafeHandle(IWin32Window window)
        {
            IntPtr intPtr = IntPtr.Zero;
            Control control = window as Control;
            if (control != null && control.InvokeRequired)
            {
                InvokeSafeHandleEventHandler safeHandle = new InvokeSafeHandleEventHandler(GetSafeHandle);
                return (IntPtr)control.Invoke(safeHandle, new object[] { window });
            }
            else if (control != null)
            {
                if (!control.IsDisposed)
                {
                    intPtr = control.Handle;
                }
            }
            else
            {
                intPtr = window.Handle;
                if (intPtr != IntPtr.Zero && !NativeMethods.IsWindow(new HandleRef(null, intPtr)))
                {
                    throw new Win32Exception(6); // ERROR_INVALID_HANDLE
                }
            }
            return intPtr;
        }
        #endregion

        #region Methods
        #region Message Exception Object Format

        public static String GetMessage(Exception ex)
        {
            return GetMessage(ex, true, false);
        }
        public static String GetMessage(Exception ex, Boolean appendOryginalMessage)
        {
            return GetMessage(ex, appendOryginalMessage, false);
        }
        /// <summary>
        /// Null returns null, and any exception other than SqlException returns its Message. For a
        /// SqlException under Polish culture, the text comes from resources keyed by error number;
        /// otherwise it is the raw server message. The number prefix can apply to either kind of
        /// text, but appendOryginalMessage only affects resource-based text.
        /// </summary>
        public static String GetMessage(Exception ex, Boolean appendOryginalMessage, Boolean addPrefixErrorNumber)
        {
            if (ex == null) return null;
            if (ex is SqlException)
            {
                Int32 error = ((SqlException)ex).Number;
                String message = ((SqlException)ex).Message;

                // Key format example: error number 1234 gives the key SqlException1234.
                String ResourceName = "SqlException" + error.ToString();

                if (_cultureInfo.LCID == 1045)  // Polish r1045 (_resourcesSqlExceptionPermissionManager)
                {
                    if (error == 208)  // Invalid object name
                    {
                        // Error 208 bypasses the resources. When the text matches the pattern (a
                        // quoted name ending in a quote or a period), only the English prefix is
                        // replaced and the result is returned at once, so neither flag applies.
                        if (Regex.IsMatch(message, "^Invalid object name ['].{1,}['.]$"))
                        {
                            message = message.Replace("Invalid object name", "Nieprawidłowa nazwa obiektu");
                            return message;
                        }
                    }

                    // The permission resources are tried first and the general exception resources
                    // second.
                    message = _resourcesSqlExceptionPermissionManager.GetString(ResourceName);
                    if (message == null)
                        message = _resourcesExceptionManager.GetString(ResourceName);
                }
                else
                    message = null;

                // Falls back to the server text. Example: number 1234 with addPrefixErrorNumber
                // gives "1234: " followed by the raw message. appendOryginalMessage is ignored
                // here because the raw text is already the message.
                if ((message == null) || (message == ""))
                {
                    if (addPrefixErrorNumber)
                        message = String.Format("{0}{1}", error.ToString(), ": ");
                    message += ((SqlException)ex).Message;
                }
                else
                {
                    // A resource value wrapped in percent signs is an indirection: "%X%" builds
                    // the key SqlException_Permission_X, which is looked up in the general
                    // exception resources.
                    if ((_cultureInfo.LCID == 1045) && (message.StartsWith("%") && message.EndsWith("%")))  // Polish r1045 (_resourcesSqlExceptionPermissionManager)
                    {
                        //'%' - marks exception which should be switch to resources
                        ResourceName = "SqlException_Permission_" + message.Substring(1, message.Length - 2);
                        message = _resourcesExceptionManager.GetString(ResourceName);
                    }

                    // The prefix is added first and the server text is appended after a blank
                    // line, giving: 1234: resource text, an empty line, then the server message.
                    if (addPrefixErrorNumber)
                        message = String.Format("{0}{1}{2}", error.ToString(), ": ", message);
                    if (appendOryginalMessage)
                        message = message + "\r\n\r\n" + ((SqlException)ex).Message;
                }
                return message;
            }
            return ex.Message;
        }
        public static Int32 GetErrorNumber(SqlException ex)
        {
            if (ex != null)
                return ex.Number;
            return 0;
        }
        /// <summary>
        /// Returns 0 for null and for exceptions that are not SqlException, so a 0 result cannot be
        /// told apart from an exception without a number; GetErrorState behaves the same way.
        /// </summary>
        public static Int32 GetErrorNumber(Exception ex)
        {
            if (ex is SqlException)
                return GetErrorNumber((SqlException)ex);
            return 0;
        }
        public static Int32 GetErrorState(SqlException ex)
        {
            if (ex != null)
                return ex.State;
            return 0;
        }
        public static Int32 GetErrorState(Exception ex)
        {
            if (ex is SqlException)
                return GetErrorState((SqlException)ex);
            return 0;
        }
        /// <summary>
        /// Classifies a SqlException as a permission error solely by whether SqlException plus its
        /// number exists in the permission resources. Unlike GetMessage, it ignores the captured
        /// culture.
        /// </summary>
        public static ExceptionType GetExceptionType(Exception ex)
        {
            if (ex == null) return ExceptionType.None;

            if (ex is SqlException)
            {
                Int32 error = ((SqlException)ex).Number;

                String ResourceName = "SqlException" + error.ToString();
                String message = _resourcesSqlExceptionPermissionManager.GetString(ResourceName);
                if (message != null)
                { return ExceptionType.SqlExceptionPermission; }
            }

            return ExceptionType.None;
        }
        #endregion
        #region Show
        /// <summary>
        /// Blocks until the box closes. The timer is armed before the box is shown because
        /// MessageBox.Show does not return until the user or the timer closes it. It is disposed
        /// afterwards so that no callback runs after a box the user closed early.
        /// </summary>
        public static DialogResult Show(MessageArgs e)
        {
            if (e.AutoCloseInterval > 0) //Zaladuj okres nieaktywnosci po ktorym nastapi zamkniecie okna
            {
                StartTimer(e);
            }

            DialogResult result = InvokeMessageBox(e);

            if (_timer != null)
            {
                _timer.Dispose();
            }
            return result;
        }
        public static DialogResult Show(String message, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(new MessageArgs(null, message, caption, buttons, icon, defaultButton, 0));
        }
        public static DialogResult Show(String message, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, UInt32 autoCloseInterval)
        {
            return Show(new MessageArgs(null, message, caption, buttons, icon, defaultButton, autoCloseInterval));
        }
        public static DialogResult Show(IWin32Window owner, String message, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(new MessageArgs(owner, message, caption, buttons, icon, defaultButton, 0));
        }
        public static DialogResult Show(IWin32Window owner, String message, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, UInt32 autoCloseInterval)
        {
            return Show(new MessageArgs(owner, message, caption, buttons, icon, defaultButton, autoCloseInterval));
        }
        /// <summary>
        /// Each convenience overload passes through to Show(MessageArgs). The Exception overloads
        /// convert the exception with GetMessage(ex), which keeps the server text and omits the
        /// number prefix.
        /// </summary>
        public static DialogResult Show(Exception ex, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(new MessageArgs(null, GetMessage(ex), caption, buttons, icon, defaultButton, 0));
        }
        public static DialogResult Show(Exception ex, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, UInt32 autoCloseInterval)
        {
            return Show(new MessageArgs(null, GetMessage(ex), caption, buttons, icon, defaultButton, autoCloseInterval));
        }
        public static DialogResult Show(IWin32Window owner, Exception ex, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return Show(new MessageArgs(owner, GetMessage(ex), caption, buttons, icon, defaultButton, 0));
        }
        public static DialogResult Show(IWin32Window owner, Exception ex, String caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, UInt32 autoCloseInterval)
        {
            return Show(new MessageArgs(owner, GetMessage(ex), caption, buttons, icon, defaultButton, autoCloseInterval));
        }

        /// <summary>
        /// Creates a one-shot timer: the due time is AutoCloseInterval milliseconds and the period
        /// is Timeout.Infinite, so the callback runs once. For example, 5000 closes the box after
        /// five seconds. The MessageArgs is passed as the timer state.
        /// </summary>
        private static void StartTimer(MessageArgs e)
        {
            if (_timer != null)
            {
                _timer.Dispose();
            }
            _timer = new System.Threading.Timer(new TimerCallback(_timer_TimerCallback), e, e.AutoCloseInterval, Timeout.Infinite);
        }
        /// <summary>
        /// Runs on a thread-pool thread. GetActiveWindow only reports windows of the calling
        /// thread's input queue, so from here it may return zero. The fallback then finds a
        /// top-level window by the dialog class name and the caption, which requires a non-null
        /// caption.
        /// </summary>
        private static void _timer_TimerCallback(object state)
        {
            _timer.Dispose();
            MessageArgs args = (MessageArgs)state;

            //find the messagebox
            IntPtr parent = NativeMethods.GetActiveWindow();

            if (parent == IntPtr.Zero && args.Caption != null)
            {
                parent = NativeMethods.FindWindow("#32770", args.Caption);
            }

            IntPtr ownerWindow = IntPtr.Zero;
            if (args.Owner != null)
            {
                // The owner's handle is read through GetSafeHandle, which marshals to the owner's
                // thread when needed.
                ownerWindow = GetSafeHandle(args.Owner);
            }

            if (parent != IntPtr.Zero)
            {
                //ensure that we won't close our the owner window

                if (parent != ownerWindow)
                {
                    //and close it
                    IntPtr dummy = new IntPtr(0);
                    // EndDialog ends the found dialog, passing a zero result value.
                    NativeMethods.EndDialog(new HandleRef(ownerWindow, parent), dummy);
                }
            }


        }
        #endregion
        #region ShowError
        public static void ShowError(String message)
        {
            // Plain strings are wrapped in an Exception so that every overload reaches the
            // five-argument ShowError.
            ShowError(null, new Exception(message), null, null, 0);
        }
        public static void ShowError(Exception ex)
        {
            ShowError(null, ex, null, null, 0);
        }
        public static void ShowError(Exception ex, String caption)
        {
            ShowError(null, ex, caption, null, 0);
        }
        public static void ShowError(IWin32Window owner, String message)
        {
            ShowError(owner, new Exception(message), null, null, 0);
        }
        public static void ShowError(IWin32Window owner, String message, UInt32 autoCloseInterval)
        {
            ShowError(owner, new Exception(message), null, null, autoCloseInterval);
        }
        public static void ShowError(IWin32Window owner, String message, String caption)
        {
            ShowError(owner, new Exception(message), caption, null, 0);
        }
        public static void ShowError(Exception ex, MethodBase targetSite)
        {
            ShowError(null, ex, null, targetSite, 0);
        }
        public static void ShowError(Exception ex, String caption, MethodBase targetSite)
        {
            ShowError(null, ex, caption, targetSite, 0);
        }
        public static void ShowError(IWin32Window owner, Exception ex)
        {
            ShowError(owner, ex, null, null, 0);
        }
        public static void ShowError(IWin32Window owner, Exception ex, String caption)
        {
            ShowError(owner, ex, caption, null, 0);
        }
        public static void ShowError(IWin32Window owner, Exception ex, UInt32 autoCloseInterval)
        {
            ShowError(owner, ex, null, null, autoCloseInterval);
        }
        public static void ShowError(IWin32Window owner, Exception ex, MethodBase targetSite)
        {
            ShowError(owner, ex, null, targetSite, 0);
        }
        public static void ShowError(IWin32Window owner, String message, MethodBase targetSite)
        {
            ShowError(owner, new Exception(message), null, targetSite, 0);
        }
        public static void ShowError(IWin32Window owner, Exception ex, MethodBase targetSite, UInt32 autoCloseInterval)
        {
            ShowError(owner, ex, null, targetSite, autoCloseInterval);
        }
        public static void ShowError(IWin32Window owner, Exception ex, String caption, MethodBase targetSite)
        {
            ShowError(owner, ex, caption, targetSite, 0);
        }
        /// <summary>
        /// A permission SqlException shows the resource text with its number prefix and without the
        /// server message, uses a Warning icon, and defaults to the NoPermission caption. Any other
        /// exception shows ex.Message, or AppendMethod's text when targetSite is given, with an
        /// Error icon and the Error caption as default. Both paths show a single OK button.
        /// </summary>
        public static void ShowError(IWin32Window owner, Exception ex, String caption, MethodBase targetSite, UInt32 autoCloseInterval)
        {
            String message = "";
            MessageBoxIcon icon = MessageBoxIcon.None;
            if (GetExceptionType(ex) == ExceptionType.SqlExceptionPermission)
            {
                message = GetMessage(ex, false, true);
                if (String.IsNullOrEmpty(caption))
                    caption = ResourcesLanguage.GetString(ResourcesLanguage.NoPermission);
                icon = MessageBoxIcon.Warning;
            }
            else
            {
                if (targetSite == null)
                {
                    message = ex.Message;
                }
                else
                {
                    message = ExceptionFormater.AppendMethod(ex, targetSite);
                }

                if (String.IsNullOrEmpty(caption))
                    caption = ResourcesLanguage.GetString(ResourcesLanguage.Error);
                icon = MessageBoxIcon.Error;
            }
            Show(new MessageArgs(owner, message, caption, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1, autoCloseInterval));
        }

        #endregion
        #region ShowWarning
        public static void ShowWarning(String message)
        {
            // An empty caption is passed through as it is; unlike ShowError, no default caption is
            // substituted.
            ShowWarning(null, message, "", 0);
        }
        public static void ShowWarning(String message, String caption)
        {
            ShowWarning(null, message, caption, 0);
        }
        public static void ShowWarning(IWin32Window owner, String message)
        {
            ShowWarning(owner, message, "", 0);
        }
        public static void ShowWarning(IWin32Window owner, String message, String caption)
        {
            ShowWarning(owner, message, caption, 0);
        }
        public static void ShowWarning(IWin32Window owner, String message, String caption, UInt32 autoCloseInterval)
        {
            Show(new MessageArgs(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, autoCloseInterval));
        }
        #endregion
        #region ShowInformation
        public static void ShowInformation(String message)
        {
            ShowInformation(null, message, "", 0);
        }
        public static void ShowInformation(String message, String caption)
        {
            ShowInformation(null, message, caption, 0);
        }
        public static void ShowInformation(IWin32Window owner, String message)
        {
            ShowInformation(owner, message, "", 0);
        }
        public static void ShowInformation(IWin32Window owner, String message, String caption)
        {
            ShowInformation(owner, message, caption, 0);
        }
        public static void ShowInformation(IWin32Window owner, String message, String caption, UInt32 autoCloseInterval)
        {
            Show(new MessageArgs(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, autoCloseInterval));
        }
        #endregion
        #region ShowQuestion
        public static DialogResult ShowQuestion(String message, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return ShowQuestion(null, message, "", buttons, defaultButton, 0);
        }
        public static DialogResult ShowQuestion(String message, String caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return ShowQuestion(null, message, caption, buttons, defaultButton, 0);
        }
        public static DialogResult ShowQuestion(IWin32Window owner, String message, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return ShowQuestion(owner, message, "", buttons, defaultButton, 0);
        }
        public static DialogResult ShowQuestion(IWin32Window owner, String message, String caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return ShowQuestion(owner, message, caption, buttons, defaultButton, 0);
        }
        public static DialogResult ShowQuestion(IWin32Window owner, String message, String caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, UInt32 autoCloseInterval)
        {
            // Unlike the other helpers, this returns the DialogResult and lets the caller choose
            // the buttons and the default button.
            return Show(new MessageArgs(owner, message, caption, buttons, MessageBoxIcon.Question, defaultButton, autoCloseInterval));
        }
        #endregion

        #region Debug Show
        /// <summary>
        /// Conditional("DEBUG") removes calls to these methods from callers compiled without the
        /// DEBUG symbol; the methods themselves remain compiled.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowError(Exception ex, MethodBase targetSite)
        {
            // The fixed DEBUG caption is not empty, so ShowError keeps it instead of applying its
            // default caption.
            ShowError(null, ex, "DEBUG - Error", targetSite, 0);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowError(Exception ex, String caption, MethodBase targetSite)
        {
            ShowError(null, ex, caption, targetSite, 0);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowError(IWin32Window owner, Exception ex, MethodBase targetSite)
        {
            ShowError(owner, ex, "DEBUG - Error", targetSite, 0);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowError(IWin32Window owner, Exception ex, String caption, MethodBase targetSite)
        {
            ShowError(owner, ex, caption, targetSite, 0);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowError(String message, MethodBase targetSite)
        {
            ShowError(null, new Exception(message), "DEBUG - Error", targetSite, 0);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowError(IWin32Window owner, String message, MethodBase targetSite)
        {
            ShowError(owner, new Exception(message), "DEBUG - Error", targetSite, 0);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowError(IWin32Window owner, String message, MethodBase targetSite, UInt32 autoCloseInterval)
        {
            ShowError(owner, new Exception(message), "DEBUG - Error", targetSite, autoCloseInterval);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowError(IWin32Window owner, Exception ex, MethodBase targetSite, UInt32 autoCloseInterval)
        {
            ShowError(owner, ex, "DEBUG - Error", targetSite, autoCloseInterval);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowInformation(String message)
        {
            ShowInformation(null, message, "DEBUG - Information", 0);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowInformation(IWin32Window owner, String message)
        {
            ShowInformation(owner, message, "DEBUG - Information", 0);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowInformation(String message, UInt32 autoCloseInterval)
        {
            ShowInformation(null, message, "DEBUG - Information", autoCloseInterval);
        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugShowInformation(IWin32Window owner, String message, UInt32 autoCloseInterval)
        {
            ShowInformation(owner, message, "DEBUG - Information", autoCloseInterval);
        }

        #endregion

        #region Debug Message

        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugPrintMessage(String message)
        {

        }
        [System.Diagnostics.Conditional("DEBUG")]
        public static void DebugPrintMessage(String formatMessage, params Object[] arg)
        {

        }
        #endregion
        #endregion
    }
}
