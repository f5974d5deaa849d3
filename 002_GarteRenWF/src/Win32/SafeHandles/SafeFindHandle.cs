/*
 * The search handle of FindFirstFile/FindNextFile; closing it calls FindClose.
 */
using System;
using Microsoft.Win32.SafeHandles;

namespace GarteRen.WF.Win32.SafeHandles
{
    internal sealed class SafeFindHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        internal SafeFindHandle()
            : base(true)
        {
        }

        protected override bool ReleaseHandle()
        {
            return NativeMethods.FindClose(handle);
        }
    }
}
