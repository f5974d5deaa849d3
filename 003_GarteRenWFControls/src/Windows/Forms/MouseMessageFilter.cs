/*
 * Turns raw mouse window messages into MouseEventArgs events before they reach their target
 * window. PreFilterMessage switches on the message id, picks the button and click count, and calls
 * a helper for that kind of message, which raises the matching event only if a handler is
 * attached. The sender is the message's window handle, not a control. Coordinates are read as the
 * signed 16-bit halves of LParam, and the non-client move and wheel positions are first mapped
 * into the target window's client space through PointToClient. The filter holds no state and
 * always returns false, so it only watches messages and never blocks them.
 */
using System;
using GarteRen.WF.Controls.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace GarteRen.WF.Controls.Windows.Forms
{
	// Summary:
    //     Provides access to mouse events at an application level. Each event is raised
    //     from the corresponding mouse message before it is dispatched; no message is
    //     filtered out.
	internal class MouseMessageFilter : IMessageFilter
	{
		#region IMessageFilter Members

		// Summary:
        //     Raised when a global mouse down message is received. The mouse button may
        //     be down over another control or window.
		public event EventHandler<MouseEventArgs> OnGlobalMouseDown;

		// Summary:
        //     Raised when a global mouse up message is received. The mouse button may
        //     be released over another control or window.
		public event EventHandler<MouseEventArgs> OnGlobalMouseUp;

		// Summary:
		//     Raised when a global mouse leave message is received.
		public event EventHandler<MouseEventArgs> OnGlobalMouseLeave;

		// Summary:
		//     Raised when a global mouse move message is received.
		public event EventHandler<MouseEventArgs> OnGlobalMouseMove;

		// Summary:
        //     Raised when a global mouse wheel message is received.
		public event EventHandler<MouseEventArgs> OnGlobalMouseWheel;

		// Summary:
		//     Raised when a global mouse hover message is received.
		public event EventHandler<MouseEventArgs> OnGlobalMouseHover;

		/// <summary>
		/// Raised when a message equal to NativeMethods.WM_MOUSEENTER arrives. That id is checked
		/// in the default branch of PreFilterMessage, not as a case label.
		/// </summary>
		public event EventHandler<MouseEventArgs> OnGlobalMouseEnter;

		// Summary:
		//     Processes Windows messages
		//
		// Parameters:
		//   m:
		//     The message to be processed.

		public bool PreFilterMessage(ref Message m)
		{
			// A double-click message becomes a mouse-down event with clicks set to 2, so handlers
			// see it as a second down and not as a separate event. Every up message reports clicks
			// as 1.
			switch (m.Msg) {
			case NativeMethods.WM_LBUTTONDBLCLK:
				WmMouseDown(ref m, MouseButtons.Left, 2);
				break;
			case NativeMethods.WM_LBUTTONDOWN:
				WmMouseDown(ref m, MouseButtons.Left, 1);
				break;
			case NativeMethods.WM_LBUTTONUP:
				WmMouseUp(ref m, MouseButtons.Left, 1);
				break;
			case NativeMethods.WM_MBUTTONDBLCLK:
				WmMouseDown(ref m, MouseButtons.Middle, 2);
				break;
			case NativeMethods.WM_MBUTTONDOWN:
				WmMouseDown(ref m, MouseButtons.Middle, 1);
				break;
			case NativeMethods.WM_MBUTTONUP:
				WmMouseUp(ref m, MouseButtons.Middle, 1);
				break;
			case NativeMethods.WM_XBUTTONDOWN: {
					// For X buttons, the high word of WParam says which button was used. For
					// example, a high word of 2 gives XButton2, and any value other than 1 or 2
					// gives MouseButtons.None.
					WmMouseDown(ref m, GetXButton(GarteRen.WF.Controls.Win32.NativeMethods.Util.HIWORD(m.WParam)), 1);
					break;
				}
			case NativeMethods.WM_XBUTTONUP: {
					WmMouseUp(ref m, GetXButton(GarteRen.WF.Controls.Win32.NativeMethods.Util.HIWORD(m.WParam)), 1);
					break;
				}
			case NativeMethods.WM_XBUTTONDBLCLK: {
					WmMouseDown(ref m, GetXButton(GarteRen.WF.Controls.Win32.NativeMethods.Util.HIWORD(m.WParam)), 2);
					break;
				}
			// Client and non-client leave messages share one handler, which passes the LParam
			// coordinates through without converting them.
			case NativeMethods.WM_NCMOUSELEAVE:
			case NativeMethods.WM_MOUSELEAVE:
				WmMouseLeave(ref m);
				break;
			case NativeMethods.WM_NCMOUSEMOVE:
			// Both kinds of move message go to WmMouseMove, and only the non-client kind has its
			// coordinates converted there.
			case NativeMethods.WM_MOUSEMOVE:
				WmMouseMove(ref m);
				break;
			case NativeMethods.WM_MOUSEWHEEL:
				WmMouseWheel(ref m);
				break;
			case NativeMethods.WM_RBUTTONDBLCLK:
				WmMouseDown(ref m, MouseButtons.Right, 2);
				break;
			case NativeMethods.WM_RBUTTONDOWN:
				WmMouseDown(ref m, MouseButtons.Right, 1);
				break;
			case NativeMethods.WM_RBUTTONUP:
				WmMouseUp(ref m, MouseButtons.Right, 1);
				break;
			case NativeMethods.WM_MOUSEHOVER:
				WmMouseHover(ref m);
				break;
			default:
				if (m.Msg == NativeMethods.WM_MOUSEENTER) {
					WmMouseEnter(ref m);
				}
				break;
			}

			// Returning false lets every message go on to its window as normal, even when a
			// handler has run.
			return false;
		}

		#endregion

		private void WmMouseDown(ref Message m, MouseButtons button, int clicks)
		{
			if (OnGlobalMouseDown != null) {
                // The sender is m.HWnd boxed as an object, so handlers must compare window handles
                // rather than controls. X and Y are the signed low and high words of LParam, so a
                // word of 0xFFFF gives -1, not 65535. The wheel delta is always 0.
                OnGlobalMouseDown(m.HWnd, new MouseEventArgs(button,
                    clicks,
                    Win32.NativeMethods.Util.SignedLOWORD(m.LParam),
                    Win32.NativeMethods.Util.SignedHIWORD(m.LParam),
                    0));
            }
		}

		private void WmMouseUp(ref Message m, MouseButtons button, int clicks)
		{
			if (OnGlobalMouseUp != null) {
                OnGlobalMouseUp(m.HWnd, new MouseEventArgs(button,
                    clicks,
                    Win32.NativeMethods.Util.SignedLOWORD(m.LParam),
                    Win32.NativeMethods.Util.SignedHIWORD(m.LParam),
                    0));
            }
		}

		private void WmMouseLeave(ref Message m)
		{
			if (OnGlobalMouseLeave != null) {
                OnGlobalMouseLeave(m.HWnd, new MouseEventArgs(MouseButtons.None,
                    0,
                    Win32.NativeMethods.Util.SignedLOWORD(m.LParam),
                    Win32.NativeMethods.Util.SignedHIWORD(m.LParam),
                    0));
            }
		}

		private void WmMouseMove(ref Message m)
		{
			if (OnGlobalMouseMove != null) {
                Point point = new Point(Win32.NativeMethods.Util.SignedLOWORD(m.LParam),
                    Win32.NativeMethods.Util.SignedHIWORD(m.LParam));
                // WM_NCMOUSEMOVE carries screen coordinates, so it is converted to the window's
                // client space. WM_MOUSEMOVE coordinates are already client-relative. The buttons
                // reported come from Control.MouseButtons, which gives the button state when the
                // message is handled.
                if (m.Msg == NativeMethods.WM_NCMOUSEMOVE) {
                    point = PointToClient(point, m.HWnd);
                }
				OnGlobalMouseMove(m.HWnd, new MouseEventArgs(Control.MouseButtons,
                    0,
                    point.X,
                    point.Y,
                    0));
			}
		}

		private void WmMouseWheel(ref Message m)
		{
			if (OnGlobalMouseWheel != null) {
                Point point = new Point(Win32.NativeMethods.Util.SignedLOWORD(m.LParam),
                    Win32.NativeMethods.Util.SignedHIWORD(m.LParam));
                // Wheel coordinates are screen-based and are always converted. The delta is the
                // signed high word of WParam, so a high word of 0xFF88 gives -120, one notch
                // toward the user.
                point = PointToClient(point, m.HWnd);
                OnGlobalMouseWheel(m.HWnd, new MouseEventArgs(MouseButtons.None,
                    0,
                    point.X,
                    point.Y,
                    Win32.NativeMethods.Util.SignedHIWORD(m.WParam)));
            }
		}

		private void WmMouseHover(ref Message m)
		{
			if (OnGlobalMouseHover != null) {
                OnGlobalMouseHover(m.HWnd, new MouseEventArgs(MouseButtons.None,
                    0,
                    Win32.NativeMethods.Util.SignedLOWORD(m.LParam),
                    Win32.NativeMethods.Util.SignedHIWORD(m.LParam),
                    0));
            }
		}

		private void WmMouseEnter(ref Message m)
		{
			if (OnGlobalMouseEnter != null) {
                OnGlobalMouseEnter(m.HWnd, new MouseEventArgs(MouseButtons.None,
                    0,
                    Win32.NativeMethods.Util.SignedLOWORD(m.LParam),
                    Win32.NativeMethods.Util.SignedHIWORD(m.LParam),
                    0));
            }
		}

		/// <summary>
		/// Takes the high word of WParam from an X-button message and maps only the values 1 and 2
		/// to buttons.
		/// </summary>
		private MouseButtons GetXButton(int wparam)
		{
			switch (wparam) {
				case 1:
					return MouseButtons.XButton1;
				case 2:
					return MouseButtons.XButton2;
				default:
					return MouseButtons.None;
			}
		}

		private Point PointToClient(Point p, IntPtr handle)
		{
			Win32.NativeMethods.POINT pt = new Win32.NativeMethods.POINT(p.X, p.Y);
			// A null source handle makes MapWindowPoints read pt as screen coordinates and map it
			// relative to the client area of handle. The converted values are then read back from
			// pt.
			Win32.NativeMethods.MapWindowPoints(Win32.NativeMethods.NullHandleRef, new HandleRef(Win32.NativeMethods.NullHandleRef, handle), pt, 1);
			return new Point(pt.x, pt.y);
		}


	}
}
