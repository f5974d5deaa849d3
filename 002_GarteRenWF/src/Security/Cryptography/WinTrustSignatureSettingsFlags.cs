using System;

namespace GarteRen.WF.Security.Cryptography
{
    /// <summary>
    /// The dwFlags of the WINTRUST_SIGNATURE_SETTINGS structure (WSS_* values of wintrust.h).
    /// </summary>
    [Flags]
    public enum WinTrustSignatureSettingsFlags : uint
    {
        /// <summary>
        /// No flag.
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// WSS_VERIFY_SPECIFIC: verify the signature at the index given in dwIndex.
        /// </summary>
        VerifySpecific = 0x00000001,

        /// <summary>
        /// WSS_GET_SECONDARY_SIG_COUNT: return the number of secondary signatures in cSecondarySigs.
        /// </summary>
        GetSecondarySigCount = 0x00000002
    }
}
