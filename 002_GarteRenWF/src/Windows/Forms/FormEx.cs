/*
 * Extension methods on Form that centre, size and clamp a window against its owner or the working
 * area of the screen holding it. They also choose a form to own a dialog and run an action on a
 * BackgroundWorker exposed as a Task. Every placement method acts only in the Normal window state,
 * leaving maximized and minimized forms alone. ToWorkingArea and the two-argument
 * CorectWindowPosition build on CorectWindowPosition and CenterToScreen. These read
 * Screen.FromHandle, which creates the form's handle if it does not exist yet.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.ComponentModel;
using GarteRen.WF.Threading.Tasks;

namespace GarteRen.WF.Windows.Forms
{
    public static class FormEx
    {
        /// <summary>
        /// The only placement method that tolerates a null form or a missing owner; it does nothing
        /// then. Owner at (100,100) sized 800x600 with a 400x300 form gives (300,250).
        /// </summary>
        public static void CenterToOwner(this Form f)
        {
            if (f != null && f.Owner != null && f.WindowState == FormWindowState.Normal)
            {
                // Integer division; a form larger than its owner gets a negative offset and
                // overhangs the owner's left and top edges.
                f.Location = new Point(f.Owner.Location.X + (f.Owner.Width - f.Width) / 2,
                    f.Owner.Location.Y + (f.Owner.Height - f.Height) / 2);
            }
        }
        public static void CenterToScreen(this Form f)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                // Screen.FromHandle picks the screen holding the largest part of the window, so
                // the form centres on the monitor it is mostly on.
                Rectangle workingArea = Screen.FromHandle(f.Handle).WorkingArea;
                f.Location = new Point(workingArea.X + (workingArea.Width - f.Width) / 2, workingArea.Y + (workingArea.Height - f.Height) / 2);
            }
        }

        public static void ToWorkingArea(this Form f)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                Rectangle workingArea = Screen.FromHandle(f.Handle).WorkingArea;

                // Fills the whole working area, then CorectWindowPosition pulls the top-left
                // corner into it.
                f.Width = workingArea.Width;
                f.Height = workingArea.Height;
                f.CorectWindowPosition();
            }
        }

        public static void ToWorkingArea(this Form f, Size maxSize)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                Rectangle workingArea = Screen.FromHandle(f.Handle).WorkingArea;

                int wix = workingArea.Width;
                int wiy = workingArea.Height;

                // Each dimension takes the smaller of working area and limit: a 1920x1040 area
                // with a 1280x2000 limit gives 1280x1040.
                if (wix > maxSize.Width)
                    f.Width = maxSize.Width;
                else
                    f.Width = wix;
                if (wiy > maxSize.Height)
                    f.Height = maxSize.Height;
                else
                    f.Height = wiy;
                f.CorectWindowPosition();
            }
        }

        public static void ToWorkingArea(this Form f, Size maxSize, bool centerScreen)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                // Centring runs after sizing so it uses the final size.
                f.ToWorkingArea(maxSize);
                if (centerScreen)
                    f.CenterToScreen();
            }
        }

        public static void HideLocation(this Form f)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                Screen scr = Screen.FromHandle(f.Handle);
                // Uses the bounds' right and bottom edges as coordinates, which puts the form just
                // past the screen's bottom-right corner, out of view.
                f.Location = new Point(scr.Bounds.Right, scr.Bounds.Bottom);
            }
        }

        public static void CorectWindowPosition(this Form f)
        {
            // MDI children are skipped. The steps shrink oversize dimensions, pull a left or top
            // overhang in, then push back from the bottom and right. With area (0,0,1920,1040), a
            // 400x300 form at (1800,-20) gets Top 0, then Right 2200 exceeds 1920, so Left becomes
            // 1520.
            if (f.WindowState == FormWindowState.Normal && f.MdiParent == null)
            {
                Rectangle workingArea = Screen.FromHandle(f.Handle).WorkingArea;
                Point loc = f.Location;
                Size size = f.Size;

                if (size.Width > workingArea.Width ||
                    size.Height > workingArea.Height)
                {
                    if (size.Width > workingArea.Width)
                        f.Width = workingArea.Size.Width;
                    else
                        f.Width = size.Width;
                    if (size.Height > workingArea.Height)
                        f.Height = workingArea.Height;
                    else
                        f.Height = size.Height;
                }

                if (loc.X < workingArea.X ||
                    loc.Y < workingArea.Y)
                {
                    if (loc.X < workingArea.X)
                        f.Left = workingArea.Left;
                    else
                        f.Left = loc.X;
                    // A Top below the area is reset only inside this block, which is entered just
                    // when X or Y overhangs left or top; otherwise the bottom check below handles
                    // it.
                    if (loc.Y < workingArea.Y || loc.Y > workingArea.Bottom)
                        f.Top = workingArea.Y;
                    else
                        f.Top = loc.Y;
                }

                // These run after the size clamp, so a form no larger than the area ends up fully
                // inside it.
                if (f.Bottom > workingArea.Bottom)
                    f.Top = workingArea.Bottom - f.Height;
                if (f.Right > workingArea.Right)
                    f.Left = workingArea.Right - f.Width;
            }
        }

        public static void CorectWindowPosition(this Form f, bool centerScreen)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                // This overload checks only WindowState, so for an MDI child the correction is
                // skipped but CenterToScreen still runs.
                f.CorectWindowPosition();
                if (centerScreen)
                    f.CenterToScreen();
            }
        }

        /// <summary>
        /// Tries, in order: the given owner, the active form, the first open form with a live
        /// handle, then the native active window if it maps to a Form.
        /// </summary>
        public static Form GetOwner(this Form defaultOwner)
        {
            if (defaultOwner != null)
                return defaultOwner;

            Form form = Form.ActiveForm;

            // OpenForms not empty - we can't have visible dialog when application has no visible forms
            if (form == null)
                foreach (Form appForm in Application.OpenForms)
                {
                    if (appForm.IsHandleCreated && !appForm.IsDisposed)
                    {
                        form = appForm;
                        break;
                    }
                }

            if (form == null)
            {
                // try to get real active window - may be Form.Active* don't returns form for win forms message box
                IntPtr handle = GarteRen.WF.Win32.NativeMethods.GetActiveWindow();
                if (handle != IntPtr.Zero && GarteRen.WF.Win32.NativeMethods.IsWindow(new HandleRef(null, handle)))
                {
                    try
                    {
                        // A handle belonging to a control that is not a Form throws on the cast;
                        // the catch leaves form null.
                        form = (Form)Control.FromHandle(handle);
                    }
                    catch { }
                }
            }

            if (form != null)
                return form;

            // Reached only when every lookup failed, so defaultOwner is null here.
            return defaultOwner;
        }

        /// <summary>
        /// The worker's DoWork hands the action to f's thread through Invoke, so the action may use
        /// f's controls. The returned task completes through RunWorkerCompleted.
        /// </summary>
        public static Task BeginInvoke(this Form f, Action a)
        {
            BackgroundWorker bw = new BackgroundWorker();
            var tcs = new TaskCompletionSource<object>();

            RunWorkerCompletedEventHandler completedEventHandler = null;
            // Declared as null first so the delegate can capture itself and detach after
            // completion.
            completedEventHandler = delegate(object sender, RunWorkerCompletedEventArgs e)
                {
                    // Passes the completion args to TaskServices.HandleEapCompletion together with
                    // a getter for e.Result and an action that detaches this handler.
                    TaskServices.HandleEapCompletion(tcs, false, e,
                        () => e.Result,
                        () => bw.RunWorkerCompleted -= completedEventHandler);
                };
            bw.RunWorkerCompleted += completedEventHandler;

            try
            {
                // The action arrives as the worker argument. If it throws, Dispose is skipped and
                // BackgroundWorker reports the exception through RunWorkerCompleted's e.Error.
                bw.DoWork += delegate(object sender, DoWorkEventArgs e)
                    {
                        f.Invoke((Action)e.Argument);
                        ((BackgroundWorker)sender).Dispose();
                    };

                bw.RunWorkerAsync(a);
            }
            catch
            {
                // If starting the worker throws, the handler is detached before the exception
                // propagates, so no task is returned.
                bw.RunWorkerCompleted -= completedEventHandler;
                throw;
            }

            return tcs.Task;
        }
    }
}
