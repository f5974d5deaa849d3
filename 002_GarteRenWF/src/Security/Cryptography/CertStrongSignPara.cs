using System;
using System.Runtime.InteropServices;


namespace GarteRen.WF.Security.Cryptography
{
    /// <summary>
    /// A CERT_STRONG_SIGN_PARA structure contains the essential cryptography policy information to enforce strong signing. 
    /// This structure is specified in the WINTRUST_SIGNATURE_SETTINGS structure in crypto signature settings for strong signing check.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class CertStrongSignPara
    {
        /// <summary>
        /// The size, in bytes, of the structure.
        /// </summary>
        public uint cbSize = (uint)Marshal.SizeOf(typeof(CertStrongSignPara));

        /// <summary>
        /// The dwInfoChoice
        /// </summary>
        public uint dwInfoChoice;

        /// <summary>
        /// The union pointer (pvInfo, pSerializedInfo or pszOID) selected by dwInfoChoice.
        /// </summary>
        public IntPtr pvInfo;
    }
}
