/*
 * Wraps Windows CryptoAPI calls through CAPI and CAPIUnsafe to list, search and remove
 * certificates and system stores for the current user or the local machine. Every RemoveStore
 * overload ends in RemoveStoreExecute, which maps the StoreLocation to a flag and unregisters the
 * store by name. Unless removeAllCertificates is true, the overloads first count the store's
 * certificates and throw a CryptographicException when any remain. The overloads that take a name
 * do that count through GetCertificates, which opens the store by name and enumerates it natively.
 * FindCertificates instead uses the managed X509Store, opened read-only, and returns an empty
 * collection on any exception.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace GarteRen.WF.Security.Cryptography.X509Certificates
{
    /// <summary>
    /// Provides a set of static and extended methods for working with the X509Store class.
    /// </summary>
    public static class X509StoreEx
    {
        /// <summary>
        /// Unregisters the named system store and returns the native call's result; no certificate
        /// check happens here, so callers decide whether a store that is not empty may be removed.
        /// </summary>
        private static bool RemoveStoreExecute(string storeName, StoreLocation storeLocation)
        {
            // Every location other than LocalMachine, including CurrentUser, is sent as the
            // current-user flag.
            uint uiFlags = CAPI.CERT_SYSTEM_STORE_CURRENT_USER;

            if (storeLocation == System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine)
                uiFlags = CAPI.CERT_SYSTEM_STORE_LOCAL_MACHINE;

            return CAPIUnsafe.CertUnregisterSystemStore(storeName, uiFlags);
        }
        /// <summary>
        /// Removes an empty X509Store
        /// </summary>
        /// <param name="store">The X509Store instance</param>
        /// <returns>True if successful otherwise false</returns>
        /// <seealso cref="X509Store"/>
        /// <seealso cref="CAPI"/>
        /// <seealso cref="CAPIUnsafe"/>
        public static bool RemoveStore(this X509Store store)
        {
            // Delegates with removeAllCertificates false, so a store that still lists certificates
            // causes an exception instead of being removed.
            return RemoveStore(store, false);
        }
        /// <summary>
        /// Removes an X509Store and all of its certificates from the Windows Certificate Store
        /// </summary>
        /// <param name="removeAllCertificates">True if all certificates should be removed with the store.</param>
        /// <param name="store">The X509Store instance</param>
        /// <exception cref="CryptographicException">Thrown when the store still holds certificates and removeAllCertificates is false.</exception>
        /// <seealso cref="X509Store"/>
        /// <seealso cref="StoreName"/>
        /// <seealso cref="StoreLocation"/>
        public static bool RemoveStore(this X509Store store, bool removeAllCertificates)
        {
            IntPtr storeHandle = store.StoreHandle;

            // The count comes from this instance's Certificates collection; with
            // removeAllCertificates true the check is skipped and the store is unregistered
            // whatever it holds.
            if (!removeAllCertificates && store.Certificates.Count > 0)
            {
                throw new CryptographicException(string.Format(Globalization.ResourcesLanguage.GetString(Globalization.ResourcesLanguage.CanNotRemoveCertStore), store.Name));
            }

            // The store is identified to the native call by the instance's Name and Location, not
            // by its handle.
            return RemoveStoreExecute(store.Name, store.Location);
        }
        /// <summary>
        /// Removes a store by it's StoreName and StoreLocation.
        /// </summary>
        /// <param name="storeName">The store name.</param>
        /// <param name="storeLocation">The store location.</param>
        /// <returns>True if successful otherwise false.</returns>
        /// <seealso cref="StoreName"/>
        /// <seealso cref="StoreLocation"/>
        /// <seealso cref="CAPIUnsafe"/>
        public static bool RemoveStore(StoreName storeName, StoreLocation storeLocation)
        {
            // CertificateAuthority is mapped to "CA"; every other value is passed as its name, e.g.
            // StoreName.My becomes "My", and removal stays limited to empty stores.
            return RemoveStore(storeName == StoreName.CertificateAuthority ? "CA" : storeName.ToString(), storeLocation, false);
        }
        /// <summary>
        /// Removes a store by it's StoreName and StoreLocation.
        /// </summary>
        /// <param name="storeName">The store name.</param>
        /// <param name="storeLocation">The store location.</param>
        /// <returns>True if successful otherwise false.</returns>
        /// <seealso cref="StoreName"/>
        /// <seealso cref="StoreLocation"/>
        /// <seealso cref="CAPIUnsafe"/>
        public static bool RemoveStore(string storeName, StoreLocation storeLocation)
        {
            return RemoveStore(storeName, storeLocation, false);
        }
        /// <summary>
        /// Converts the enum to its store name ("CA" for CertificateAuthority, else its name text) and
        /// passes the flag unchanged to the string overload.
        /// </summary>
        public static bool RemoveStore(StoreName storeName, StoreLocation storeLocation, bool removeAllCertificates)
        {
            return RemoveStore(storeName == StoreName.CertificateAuthority ? "CA" : storeName.ToString(), storeLocation, removeAllCertificates);
        }
        /// <summary>
        /// Removes a store by it's StoreName and StoreLocation.
        /// </summary>
        /// <param name="storeName">The name of the store.</param>
        /// <param name="storeLocation">The location of the store.</param>
        /// <param name="removeAllCertificates">True if certificates need to be remove as part of the process.</param>
        /// <returns>True if successful otherwise false.</returns>
        /// <seealso cref="StoreName"/>
        /// <seealso cref="StoreLocation"/>
        /// <seealso cref="CAPIUnsafe"/>
        public static bool RemoveStore(string storeName, StoreLocation storeLocation, bool removeAllCertificates)
        {
            // The store is read only when removal is limited to empty stores; a store that cannot
            // be opened yields an empty collection from GetCertificates, so it passes the check
            // and reaches the unregister call.
            if (!removeAllCertificates)
            {
                if (GetCertificates(storeName, storeLocation).Count > 0)
                    throw new CryptographicException(string.Format(Globalization.ResourcesLanguage.GetString(Globalization.ResourcesLanguage.CanNotRemoveCertStore), storeName));
            }
            return RemoveStoreExecute(storeName, storeLocation);
        }
        /// <summary>
        /// Removes a certificate from a store.
        /// </summary>
        /// <param name="certContext">The certificate context handle</param>
        /// <param name="throwError">True if an error should be thrown when the return value is false.</param>
        /// <returns>True if successful otherwise false.</returns>
        /// <exception cref="CryptographicException">Thrown when the removal fails and throwError is true</exception>
        /// <remarks>After a successful call to this method, the context handle can not be used for requesting further
        /// information from a certificate.</remarks>
        /// <seealso cref="X509Store"/>
        /// <seealso cref="StoreName"/>
        /// <seealso cref="StoreLocation"/>
        /// <seealso cref="CAPIUnsafe"/>
        public static bool RemoveCertificate(IntPtr certContext, bool throwError)
        {
            // The boolean result of the native delete becomes the method's return value unless
            // throwError turns a failure into an exception.
            bool bResult = CAPIUnsafe.CertDeleteCertificateFromStore(certContext);

            // On failure with throwError true, the last Win32 error code becomes the exception's
            // error code; with throwError false, failure is reported only by returning false.
            if (!bResult && throwError)
                throw new CryptographicException(Marshal.GetLastWin32Error());

            return bResult;
        }
        /// <summary>
        /// Loads a strongly typed collection of certificates from a specified store name and location
        /// </summary>
        /// <param name="storeName">The name of the store</param>
        /// <param name="storeLocation">The location of the store</param>
        /// <returns>The strongly typed collection of certificates</returns>
        /// <seealso cref="X509Store"/>
        /// <seealso cref="X509Certificate2Collection"/>
        /// <seealso cref="StoreName"/>
        /// <seealso cref="StoreLocation"/>
        public static X509Certificate2Collection GetCertificates(StoreName storeName, StoreLocation storeLocation)
        {
            // CertificateAuthority is mapped to "CA"; every other value uses its enum name, e.g.
            // StoreName.Root becomes "Root".
            return GetCertificates(storeName == StoreName.CertificateAuthority ? "CA" : storeName.ToString(), storeLocation);
        }
        /// <summary>
        /// Loads a strongly typed collection of certificates from a specified store name and location
        /// </summary>
        /// <param name="storeName">The name of the store</param>
        /// <param name="storeLocation">The location of the store</param>
        /// <returns>The strongly typed collection of certificates</returns>
        /// <remarks>An empty collection is returned if the store cannot be opened.</remarks>
        /// <seealso cref="X509Store"/>
        /// <seealso cref="X509Certificate2Collection"/>
        /// <seealso cref="StoreName"/>
        /// <seealso cref="StoreLocation"/>
        public static X509Certificate2Collection GetCertificates(string storeName, StoreLocation storeLocation)
        {
            X509Certificate2Collection oFileCollection = new X509Certificate2Collection();

            // Same location mapping as RemoveStoreExecute: anything other than LocalMachine opens
            // the current user's store.
            uint uiFlags = CAPI.CERT_SYSTEM_STORE_CURRENT_USER;

            if (storeLocation == System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine)
                uiFlags = CAPI.CERT_SYSTEM_STORE_LOCAL_MACHINE;

            // A failed open shows up as an invalid handle rather than an exception, and the check
            // below turns that into an empty result.
            SafeCertStoreHandle oCertStore = CAPIUnsafe.CertOpenStore(new IntPtr(10), 0, IntPtr.Zero, uiFlags, storeName);

            if (!oCertStore.IsInvalid)
            {
                // Passing IntPtr.Zero starts the enumeration; each later call receives the
                // previous context to get the next one, and a zero return ends the loop, so an
                // empty store adds nothing.
                IntPtr ipCertContext = CAPIUnsafe.CertEnumCertificatesInStore(oCertStore, IntPtr.Zero);

                while (ipCertContext != IntPtr.Zero)
                {
                    // Each context is wrapped in a new X509Certificate2 before the next
                    // enumeration call, because that call is handed the same context.
                    oFileCollection.Add(new X509Certificate2(ipCertContext));
                    ipCertContext = CAPIUnsafe.CertEnumCertificatesInStore(oCertStore, ipCertContext);
                }

                // The handle is disposed only on the valid-handle path, after enumeration has
                // finished.
                oCertStore.Dispose();
            }

            return oFileCollection;
        }
        /// <summary>
        /// Opens a store in a read-only state by the name and location and searches for one or more certificates.
        /// </summary>
        /// <param name="storeName">The name of the store</param>
        /// <param name="storeLocation">The location of the store</param>
        /// <param name="findType">The find type</param>
        /// <param name="findValue">The value to find</param>
        /// <returns>An empty X509Certificate2Collection or one with the searched certificates</returns>
        /// <seealso cref="X509Store"/>
        /// <seealso cref="X509Certificate2Collection"/>
        /// <seealso cref="StoreName"/>
        /// <seealso cref="StoreLocation"/>
        /// <seealso cref="X509FindType"/>
        public static X509Certificate2Collection FindCertificates(StoreName storeName, StoreLocation storeLocation, X509FindType findType, object findValue)
        {
            // Forwards with valiOnly false, so certificates that fail validation still count as
            // matches.
            return FindCertificates(storeName, storeLocation, findType, findValue, false);
        }
        /// <summary>
        /// Opens a store in a read-only state by the name and location and searches for one or more certificates.
        /// </summary>
        /// <param name="storeName">The name of the store</param>
        /// <param name="storeLocation">The location of the store</param>
        /// <param name="findType">The find type</param>
        /// <param name="findValue">The value to find</param>
        /// <param name="valiOnly">True if the find operation should only allow valid certificates</param>
        /// <returns>An empty X509Certificate2Collection or one with the searched certificates</returns>
        /// <seealso cref="X509Store"/>
        /// <seealso cref="X509Certificate2Collection"/>
        /// <seealso cref="StoreName"/>
        /// <seealso cref="StoreLocation"/>
        /// <seealso cref="X509FindType"/>
        public static X509Certificate2Collection FindCertificates(StoreName storeName, StoreLocation storeLocation, X509FindType findType, object findValue, bool valiOnly)
        {
            // Declared outside the try so the finally block can close whatever store was created,
            // even when Open or Find throws.
            X509Store oStore = null;
            try
            {
                oStore = new X509Store(storeName, storeLocation);
                oStore.Open(OpenFlags.ReadOnly);
                // The result is computed before the finally block closes the store; any exception
                // from construction, opening or searching, such as a findValue of the wrong type
                // for findType, is swallowed by the empty catch.
                return oStore.Certificates.Find(findType, findValue, valiOnly);
            }
            catch { }
            finally
            {
                // The store is null only when the constructor threw, so this guards Close against
                // a store that was never created.
                if (oStore != null)
                {
                    oStore.Close();
                    oStore = null;
                }
            }

            // Reached only after an exception, so callers cannot tell a failed search from one
            // with no matches.
            return new X509Certificate2Collection();
        }
    }
}
