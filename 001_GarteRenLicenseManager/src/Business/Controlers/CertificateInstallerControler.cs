using System.Security.Cryptography.X509Certificates;
using GarteRen.LicenseManager.Business.Exceptions;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Properties;

namespace GarteRen.LicenseManager.Business.Controlers
{
    /// <summary>
    /// The controller of the certificate installer: puts the downloaded certificate of a license
    /// into the personal certificate store of the user.
    /// </summary>
    public class CertificateInstallerControler : BaseControler
    {
        public CertificateInstallerControler(License license)
        {
            License = license;
        }

        /// <summary>
        /// Gets the license whose certificate is installed.
        /// </summary>
        public License License { get; private set; }

        /// <summary>
        /// Installs the certificate.
        /// </summary>
        /// <exception cref="CertificateException">The certificate of the license was not downloaded.</exception>
        /// <exception cref="System.Security.Cryptography.CryptographicException">The certificate is not valid or the store refuses it.</exception>
        public void Install()
        {
            if (License.CertificateRaw == null || License.CertificateRaw.Length == 0)
                throw new CertificateException(string.Format(Resources.Msg_Warning_AccountNotHaveLicenseWithCertificateInSubscription, License.AccountName));

            var certificate = new X509Certificate2(License.CertificateRaw, (string)null, X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.UserKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            try
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
            }
            finally
            {
                store.Close();
            }
        }
    }
}
