using System;

namespace GarteRen.WF.Controls
{
    /// <summary>
    /// Tells which button of a control was clicked; a handler sets Handled to stop the control's
    /// own action.
    /// </summary>
    public class ClickEventArgs : EventArgs
    {
        internal ClickEventArgs(Buttons button)
        {
            Button = button;
        }

        public Buttons Button { get; private set; }

        public bool Handled { get; set; }
    }
}
