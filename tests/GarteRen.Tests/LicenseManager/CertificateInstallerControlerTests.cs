/*
 * Checks that a certificate installer controller built from a licence with only its account name
 * set refuses Install with a CertificateException whose message names that account; the using
 * block disposes the controller even when an assertion fails.
 */
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.Exceptions;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using Xunit;

namespace GarteRen.Tests.LicenseManager
{
    public class CertificateInstallerControlerTests
    {
        [Fact]
        public void Install_WithoutADownloadedCertificate_IsRefused()
        {
            using (var controler = new CertificateInstallerControler(new License { AccountName = "jan" }))
            {
                var ex = Assert.Throws<CertificateException>(() => controler.Install());
                Assert.Contains("jan", ex.Message);
            }
        }
    }
}
