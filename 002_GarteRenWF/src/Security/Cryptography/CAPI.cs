/*
 * CryptoAPI (crypt32) constants and functions for system certificate stores: open, enumerate,
 * delete a certificate, close and unregister a store.
 */
using System;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Security.Cryptography
{
    /// <summary>
    /// Flags that choose where a system store lives, passed in dwFlags of CertOpenStore or
    /// CertUnregisterSystemStore.
    /// </summary>
    internal static class CAPI
    {
        internal const uint CERT_SYSTEM_STORE_CURRENT_USER = 0x00010000;
        internal const uint CERT_SYSTEM_STORE_LOCAL_MACHINE = 0x00020000;
    }

    /// <summary>
    /// SetLastError lets Marshal.GetLastWin32Error read the failure code after a call returns false
    /// or null.
    /// </summary>
    internal static class CAPIUnsafe
    {
        /// <summary>
        /// The provider is an IntPtr so a predefined provider number can be passed in place of a
        /// string.
        /// </summary>
        [DllImport("crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern SafeCertStoreHandle CertOpenStore(IntPtr lpszStoreProvider, uint dwMsgAndCertEncodingType, IntPtr hCryptProv,
            uint dwFlags, [MarshalAs(UnmanagedType.LPWStr)] string pvPara);

        /// <summary>
        /// Start with IntPtr.Zero, then pass the previous context, which this call frees; returns
        /// IntPtr.Zero after the last certificate.
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true)]
        internal static extern IntPtr CertEnumCertificatesInStore(SafeCertStoreHandle hCertStore, IntPtr pPrevCertContext);

        /// <summary>
        /// The context passed in is freed by this call, so it must not be reused or freed again.
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool CertDeleteCertificateFromStore(IntPtr pCertContext);

        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool CertCloseStore(IntPtr hCertStore, uint dwFlags);

        [DllImport("crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool CertUnregisterSystemStore([MarshalAs(UnmanagedType.LPWStr)] string pvSystemStore, uint dwFlags);
    }
}
