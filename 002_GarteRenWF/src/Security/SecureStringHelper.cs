/*
 * Converts between SecureString and ordinary strings in both directions, treating null and empty
 * input alike, and wipes the unmanaged copy used on the way out.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;

namespace GarteRen.WF.Security
{
    [SuppressUnmanagedCodeSecurity]
    internal static class SecureStringHelper
    {
        internal static string CreateString(SecureString secureString)
        {
            string result;
            IntPtr zero = IntPtr.Zero;
            // Null or zero-length input yields string.Empty without allocating any unmanaged
            // memory.
            if (secureString == null || secureString.Length == 0)
            {
                result = string.Empty;
            }
            else
            {
                try
                {
                    zero = Marshal.SecureStringToBSTR(secureString);
                    result = Marshal.PtrToStringBSTR(zero);
                }
                finally
                {
                    // If SecureStringToBSTR throws, zero is still IntPtr.Zero and nothing is
                    // freed; otherwise ZeroFreeBSTR clears the plaintext before freeing it.
                    if (zero != IntPtr.Zero)
                    {
                        Marshal.ZeroFreeBSTR(zero);
                    }
                }
            }
            return result;
        }

        internal unsafe static SecureString CreateSecureString(string plainString)
        {
            SecureString result;
            if (plainString == null || plainString.Length == 0)
            {
                result = new SecureString();
            }
            else
            {
                // Pinning stops the string from moving while the SecureString constructor copies
                // its chars; the returned instance is writable and is owned by the caller.
                fixed (char* value = plainString)
                {
                    result = new SecureString(value, plainString.Length);
                }
            }
            return result;
        }
    }
}
