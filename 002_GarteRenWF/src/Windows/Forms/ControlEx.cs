/*
 * Extension methods for controls: finding the nearest parent of a type or with an interface, and
 * switching a control's redrawing off and on around a batch of changes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Windows.Forms
{
    public static class ControlEx
    {
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Finds the nearest parent of control (the control itself excluded) that is of type, e.g.
        /// the Form a label lies in; false and null when there is none.
        /// </summary>
        public static bool TryGetParent(this Control control, Type type, out Control parent)
        {
            parent = control == null ? null : control.Parent;

            while (parent != null && !type.IsInstanceOfType(parent))
            {
                parent = parent.Parent;
            }

            return parent != null;
        }

        /// <summary>
        /// Finds the nearest parent of control (the control itself excluded) that implements T;
        /// false and null when there is none.
        /// </summary>
        public static bool TryGetParentWithInterface<T>(this Control control, out Control parent)
        {
            return TryGetParent(control, typeof(T), out parent);
        }

        /// <summary>
        /// Stops the window of control from redrawing until ResumeDrawing.
        /// </summary>
        public static void SuspendDrawing(this Control control)
        {
            if (control.IsHandleCreated)
            {
                NativeMethods.SendMessage(new HandleRef(control, control.Handle), WM_SETREDRAW, 0, 0);
            }
        }

        /// <summary>
        /// Lets the window of control redraw again and repaints it with its children.
        /// </summary>
        public static void ResumeDrawing(this Control control)
        {
            if (control.IsHandleCreated)
            {
                NativeMethods.SendMessage(new HandleRef(control, control.Handle), WM_SETREDRAW, 1, 0);
                control.Refresh();
            }
        }
    }
}
