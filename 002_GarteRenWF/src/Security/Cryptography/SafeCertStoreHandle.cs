/*
 * The handle of an open certificate store; closing it calls CertCloseStore.
 */
using Microsoft.Win32.SafeHandles;

namespace GarteRen.WF.Security.Cryptography
{
    internal sealed class SafeCertStoreHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        internal SafeCertStoreHandle()
            : base(true)
        {
        }

        protected override bool ReleaseHandle()
        {
            return CAPIUnsafe.CertCloseStore(handle, 0);
        }
    }
}
