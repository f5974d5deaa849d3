/*
 * Extension helpers that size and place a WinForms Form on the monitor it currently occupies, pick
 * an owner window for dialogs, and run an action on a form's UI thread through a BackgroundWorker
 * wrapped in a Task. The placement methods act only on forms in the Normal window state. The
 * resize helpers set the size first and then call CorectWindowPosition to pull the form back
 * inside the monitor's working area. The centerScreen overloads then center the form.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using GarteRen.WF.Controls.Win32;
using System.Threading.Tasks;
using GarteRen.WF.Controls.Threading.Tasks;

namespace GarteRen.WF.Controls.Windows.Forms
{
    internal static class FormEx
    {
        /// <summary>
        /// Centers the form over its owner's bounds and does nothing without an owner. Example: an
        /// owner at X=100 that is 800 wide, with a form 400 wide, gives X = 100 + (800 - 400) / 2 =
        /// 300. A form wider than its owner ends up with its left edge left of the owner's.
        /// </summary>
        public static void CenterToOwner(this Form f)
        {
            // nie ma sensu wywolywac metody jesli nie istnieje okno nadrzedne
            if (f != null && f.Owner != null)
            {
                // okno wyswietliny w jakims stanie, nie centruj
                if (f.WindowState == FormWindowState.Normal)
                    f.Location = new System.Drawing.Point(f.Owner.Location.X + (f.Owner.Width - f.Width) / 2, f.Owner.Location.Y + (f.Owner.Height - f.Height) / 2);
            }
        }
        public static void CenterToScreen(this Form f)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                // WorkingArea excludes taskbars and docked toolbars. The monitor is the one
                // holding the form's handle, and reading Handle creates the window if it does not
                // exist yet.
                System.Drawing.Rectangle mbr = Screen.FromHandle(f.Handle).WorkingArea;   // monitor
                f.Location = new System.Drawing.Point(mbr.X + (mbr.Width - f.Width) / 2, mbr.Y + (mbr.Height - f.Height) / 2);
            }
        }
        /// <summary>
        /// Makes the form exactly the size of the working area, then lets CorectWindowPosition
        /// shift it so that no edge lies outside.
        /// </summary>
        public static void ToWorkingArea(this Form f)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                System.Drawing.Rectangle mbr = Screen.FromHandle(f.Handle).WorkingArea;   // monitor
                int maxWidth = mbr.Width;
                int maxHeight = mbr.Height;

                // rozwiniecie okna na cala dostepna przestrzen pulpitu
                f.Width = maxWidth;
                f.Height = maxHeight;

                // poprawienie polozenia formy na ekranie
                CorectWindowPosition(f);
            }
        }
        /// <summary>
        /// Takes the smaller of the working area and maxSize on each axis. Example: a 1920x1040
        /// working area with maxSize 1024x768 gives 1024x768, while maxSize 2560x1440 gives
        /// 1920x1040.
        /// </summary>
        public static void ToWorkingArea(this Form f, System.Drawing.Size maxSize)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                System.Drawing.Rectangle mbr = Screen.FromHandle(f.Handle).WorkingArea;   // monitor
                int maxWidth = mbr.Width;
                int maxHeight = mbr.Height;

                // rozwiniecie okna na cala dostepna przestrzen pulpitu
                if (maxWidth > maxSize.Width)
                    f.Width = maxSize.Width;
                else
                    f.Width = maxWidth;

                if (maxHeight > maxSize.Height)
                    f.Height = maxSize.Height;
                else
                    f.Height = maxHeight;

                // poprawienie polozenia formy na ekranie
                CorectWindowPosition(f);
            }
        }
        public static void ToWorkingArea(this Form f, System.Drawing.Size maxSize, bool centerScreen)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                // Centering runs after the resize, so it uses the new size.
                ToWorkingArea(f, maxSize);
                if (centerScreen)
                    CenterToScreen(f);
            }
        }
        public static void HideLocation(this Form f)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                Screen mbr = Screen.FromHandle(f.Handle);
                // Puts the top-left corner at the monitor's bottom-right corner, so the form lies
                // just past that screen. Bounds is used here rather than WorkingArea.
                f.Location = new System.Drawing.Point(mbr.Bounds.X + mbr.Bounds.Width, mbr.Bounds.Y + mbr.Bounds.Height);
            }
        }
        /// <summary>
        /// Clamps the form into its monitor's working area in three steps: shrink the size to fit,
        /// move the top-left corner inside, then pull back any bottom or right edge that overhangs.
        /// Example: with a working area of 0,0,1920,1040 and a 400x300 form at (1800,-20), Top
        /// becomes 0 and Left stays 1800; then Right is 2200 &gt; 1920, so Left becomes 1520.
        /// </summary>
        public static void CorectWindowPosition(this Form f)
        {
            // MDI children are skipped because their Location is relative to the parent's client
            // area, not the screen.
            if (f.WindowState == FormWindowState.Normal && f.MdiParent == null)
            {
                System.Drawing.Rectangle mbr = Screen.FromHandle(f.Handle).WorkingArea;   // monitor
                System.Drawing.Point loc = f.Location;
                System.Drawing.Size sz = f.Size;

                // czy maksymalny rozmiar okna nie przekracza dostepnego obszaru pulpitu
                if (sz.Width > mbr.Width || sz.Height > mbr.Height)
                {
                    if (sz.Width > mbr.Width)
                        f.Width = mbr.Size.Width;
                    else
                        f.Width = sz.Width;

                    if (sz.Height > mbr.Height)
                        f.Height = mbr.Height;
                    else
                        f.Height = sz.Height;

                }

                // czy polozenie (lewy gorny rog okna - form.Location) jest w obszarze okna
                if (loc.X < mbr.X || loc.Y < mbr.Y)
                {
                    if (loc.X < mbr.X)
                        f.Left = mbr.Left;
                    else
                        f.Left = loc.X;

                    // Top is also reset when the form starts below the working area, but only when
                    // this block was entered because one coordinate lies before the area's origin.
                    if (loc.Y < mbr.Y || loc.Y > mbr.Bottom)
                        f.Top = mbr.Y;
                    else
                        f.Top = loc.Y;
                }

                // czy lewy dolny rog okna jest we wlasciwym miejscu (czyli czy nie wychodzi poza obszar)
                if (f.Bottom > mbr.Bottom)
                    f.Top = mbr.Bottom - f.Height;

                // czy prawy dolny rog okna jest we wlasciwym miejscu (czyli czy nie wychodzi poza obszar)
                if (f.Right > mbr.Right)
                    f.Left = mbr.Right - f.Width;
            }
        }
        public static void CorectWindowPosition(this Form f, bool centerScreen)
        {
            if (f.WindowState == FormWindowState.Normal)
            {
                // Corrects first and centers afterwards; the correction step still skips MDI
                // children.
                CorectWindowPosition(f);
                if (centerScreen)
                    CenterToScreen(f);
            }
        }
        /// <summary>
        /// Resolves an owner in this order: the given form, the application's active form, the
        /// first open form that has a handle and is not disposed, then the Form behind the thread's
        /// active native window. Returns null when every step fails.
        /// </summary>
        public static Form GetOwner(this Form defaultOwner)
        {
            if (defaultOwner != null)
                return defaultOwner;

            Form owner = Form.ActiveForm;

            if (owner == null)
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.IsHandleCreated && !f.IsDisposed)
                    {
                        owner = f;
                        break;
                    }
                }
            }

            if (owner == null)
            {
                IntPtr ptr = NativeMethods.GetActiveWindow();
                if (ptr != IntPtr.Zero && NativeMethods.IsWindow(new HandleRef(null, ptr)))
                {
                    try
                    {
                        // Control.FromHandle gives null for a non-WinForms window, and the cast
                        // throws for a control that is not a Form; the empty catch treats both as
                        // no owner.
                        owner = (Form)Control.FromHandle(ptr);
                    }
                    catch { }
                }
            }

            if (owner != null) return owner;

            return defaultOwner;
        }
        /// <summary>
        /// The worker's DoWork runs on a pool thread and calls f.Invoke, which blocks until the
        /// action has run on the form's thread; the worker then disposes itself.
        /// </summary>
        public static Task BeginInvoke(this Form f, Action a)
        {
            // Background worker uses the event-based asynchronous model
            var bw = new System.ComponentModel.BackgroundWorker();

            // Create a task completion source
            var tcs = new TaskCompletionSource<Object>();

            // Configure the task completion source so that the
            // Task will get transitioned to the appropriate state
            // in response to background operation events
            System.ComponentModel.RunWorkerCompletedEventHandler h = null;
            // h is declared before it is assigned so that the lambda can unsubscribe itself. On
            // completion, tcs, the event args, a result accessor and that unsubscribe callback are
            // handed to TaskServices.HandleEapCompletion. An exception thrown by the action
            // reaches the completed args as their Error.
            h = new System.ComponentModel.RunWorkerCompletedEventHandler(
                (sender, e) => TaskServices.HandleEapCompletion(tcs, false, e, () => e.Result, () => bw.RunWorkerCompleted -= h));
            bw.RunWorkerCompleted += h;

            // And start the asynchronous operation
            try
            {
                bw.DoWork += new System.ComponentModel.DoWorkEventHandler(delegate(Object sender, System.ComponentModel.DoWorkEventArgs e)
                {
                    Action action = (Action)e.Argument;
                    f.Invoke(action);
                    ((System.ComponentModel.BackgroundWorker)sender).Dispose();
                });
                // The action travels as the worker argument and is cast back in DoWork. If
                // starting the worker throws, the catch detaches the completion handler before
                // rethrowing.
                bw.RunWorkerAsync(a);
            }
            catch { bw.RunWorkerCompleted -= h; throw; }

            // Return a Task that represents the event-based asynchronous operation
            return tcs.Task;
        }
    }
}
