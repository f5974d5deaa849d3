/*
 * Password-based Rijndael (AES) encryption of byte arrays: the key is the SHA-256 hash of the
 * password, cut to the key size.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GarteRen.WF.Controls.Security.Cryptography
{
    internal static class RijndaelManagedEx
    {
        /// <summary>
        /// A key of keySize bytes (16, 24 or 32) made from the password.
        /// </summary>
        internal static byte[] GetKey(string password, int keySize)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                byte[] key = new byte[keySize];
                Array.Copy(hash, key, Math.Min(keySize, hash.Length));
                return key;
            }
        }

        internal static void Encrypt(byte[] data, string password, byte[] iv, out byte[] encrypted)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform encryptor = rijndael.CreateEncryptor(GetKey(password, 32), iv))
            {
                encrypted = Transform(data, encryptor);
            }
        }

        /// <exception cref="CryptographicException">The password or the vector does not match.</exception>
        internal static void Decrypt(byte[] data, string password, byte[] iv, out byte[] decrypted)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform decryptor = rijndael.CreateDecryptor(GetKey(password, 32), iv))
            {
                decrypted = Transform(data, decryptor);
            }
        }

        private static byte[] Transform(byte[] data, ICryptoTransform transform)
        {
            using (MemoryStream result = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(result, transform, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(data, 0, data.Length);
                    cryptoStream.FlushFinalBlock();
                }
                return result.ToArray();
            }
        }
    }
}
