/*
 * Event data that reports whether a verification succeeded; the result is set once by the internal
 * constructor and is read-only afterwards.
 */
using System;

namespace GarteRen.WF.Controls.SMO
{
    public sealed class VerifyCompleteEventArgs : EventArgs
    {
        internal VerifyCompleteEventArgs(bool verifySuccess)
        {
            VerifySuccess = verifySuccess;
        }

        //properties

        public bool VerifySuccess { get; private set; }
    }
}
