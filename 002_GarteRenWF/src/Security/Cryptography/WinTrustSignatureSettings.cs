using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace GarteRen.WF.Security.Cryptography
{
    /// <summary>
    /// The WINTRUST_SIGNATURE_SETTINGS structure is used to specify signature settings information to be used in signature verification policy.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class WinTrustSignatureSettings
    {
        /// <summary>
        /// The size, in bytes, of the structure.
        /// </summary>
        public uint cbStruct = (uint)Marshal.SizeOf(typeof(WinTrustSignatureSettings));

        /// <summary>
        /// The 0-based index of the signature to be verified from WINTRUST_DATA pSignatureSettings->pCryptoPolicy.
        /// </summary>
        public uint dwIndex;

        /// <summary>
        /// Flags that specify signature verification. This member can be one or more of the following values.
        /// Supported on Windows Vista and later.
        /// </summary>
        public WinTrustSignatureSettingsFlags dwFlags;

        /// <summary>
        /// This member is currently not implemented.
        /// </summary>
        public uint cSecondarySigs;

        /// <summary>
        /// The index of the successfully verified signature. Set by WinVerifyTrust.
        /// This member is only valid when the function is called with the WSS_OBJTRUST_SUBJECT_SIGN value in the dwRolePairs member of WINTRUST_SIGNATURE_SETTINGS.
        /// </summary>
        public uint dwVerifiedSigIndex;

        /// <summary>
        /// A pointer to a CERT_STRONG_SIGN_PARA structure that specifies cryptography policy data.
        /// </summary>
        public IntPtr pCryptoPolicy;
    }
}
