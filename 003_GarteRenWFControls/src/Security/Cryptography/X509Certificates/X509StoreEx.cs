using Microsoft.Win32.SafeHandles;
using System;
using System.Data;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using GarteRen.WF.Controls.Globalization;
using System.Runtime.InteropServices;


namespace GarteRen.WF.Controls.Security.Cryptography.X509Certificates
{
#if !HIDE_INTERNAL
    internal
#endif
    static class X509StoreEx
    {
        private static bool RemoveStoreExecute(string storeName, StoreLocation storeLocation)
        {
            uint num = 65536; // CERT_SYSTEM_STORE_CURRENT_USER
            if (storeLocation == StoreLocation.LocalMachine)
            {
                num = 131072; // CERT_SYSTEM_STORE_LOCAL_MACHINE
            }
            return CAPIUnsafe.CertUnregisterSystemStore(storeName, num);
        }

        public static bool RemoveStore(this X509Store store)
        {
            return RemoveStore(store, false);
        }

        public static bool RemoveStore(this X509Store store, bool removeAllCertificates)
        {
            if (store.StoreHandle == IntPtr.Zero)
            {
            }
            if ((!removeAllCertificates) && (store.Certificates.Count > 0))
            {
                throw new CryptographicException(
                    string.Format(
                        ResourcesLanguage.GetString(ResourcesLanguage.CanNotRemoveCertStore),
                        store.Name
                    )
                );
            }
            return RemoveStoreExecute(store.Name, store.Location);
        }

        public static bool RemoveStore(StoreName storeName, StoreLocation storeLocation)
        {
            return RemoveStore((storeName == StoreName.CertificateAuthority) ? "CA" : storeName.ToString(), storeLocation);
        }

        public static bool RemoveStore(string storeName, StoreLocation storeLocation)
        {
            return RemoveStore(storeName, storeLocation, false);
        }

        public static bool RemoveStore(StoreName storeName, StoreLocation storeLocation, bool removeAllCertificates)
        {
            return RemoveStore((storeName == StoreName.CertificateAuthority) ? "CA" : storeName.ToString(), storeLocation, removeAllCertificates);
        }

        public static bool RemoveStore(string storeName, StoreLocation storeLocation, bool removeAllCertificates)
        {
            if ((!removeAllCertificates) && (GetCertificates(storeName, storeLocation).Count > 0))
            {
                throw new CryptographicException(
                    string.Format(
                        ResourcesLanguage.GetString(ResourcesLanguage.CanNotRemoveCertStore),
                        storeName
                    )
                );
            }
            return RemoveStoreExecute(storeName, storeLocation);
        }


        public static bool RemoveCertificate(IntPtr certContext, bool throwError)
        {
            bool retVal = CAPIUnsafe.CertDeleteCertificateFromStore(certContext);
            if ((!retVal) && throwError)
            {
                throw new CryptographicException(Marshal.GetLastWin32Error());
            }
            return retVal;
        }

        public static X509Certificate2Collection GetCertificates(StoreName storeName, StoreLocation storeLocation)
        {
            return GetCertificates(
                (storeName == StoreName.CertificateAuthority) ? "CA" : storeName.ToString(),
                storeLocation
            );
        }

        public static X509Certificate2Collection GetCertificates(string storeName, StoreLocation storeLocation)
        {
            X509Certificate2Collection certs = new X509Certificate2Collection();
            uint num = 65536; // CERT_SYSTEM_STORE_CURRENT_USER
            if (storeLocation == StoreLocation.LocalMachine)
            {
                num = 131072; // CERT_SYSTEM_STORE_LOCAL_MACHINE
            }
            SafeCertStoreHandle zero = CAPIUnsafe.CertOpenStore(
                new IntPtr(10),
                0,
                IntPtr.Zero,
                num,
                storeName
            );
            if (!zero.IsInvalid)
            {
                IntPtr ptr = CAPIUnsafe.CertEnumCertificatesInStore(zero, IntPtr.Zero);
                while (ptr != IntPtr.Zero)
                {
                    certs.Add(new X509Certificate2(ptr));
                    ptr = CAPIUnsafe.CertEnumCertificatesInStore(zero, ptr);
                }
                zero.Dispose();
            }
            return certs;
        }

        public static X509Certificate2Collection FindCertificates(StoreName storeName, StoreLocation storeLocation, X509FindType findType, object findValue)
        {
            return FindCertificates(
                storeName,
                storeLocation,
                findType,
                findValue,
                false
            );
        }

        public static X509Certificate2Collection FindCertificates(StoreName storeName, StoreLocation storeLocation, X509FindType findType, object findValue, bool valiOnly)
        {
            X509Store store = null;

            try
            {
                store = new X509Store(storeName, storeLocation);
                store.Open(OpenFlags.ReadOnly);

                return store.Certificates.Find(
                        findType,
                        findValue,
                        valiOnly
                    );
            }
            catch
            {
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                    store = null;
                }
            }

            return new X509Certificate2Collection();
        }
    }
}
