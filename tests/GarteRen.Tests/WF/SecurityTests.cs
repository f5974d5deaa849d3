using System.Security.Cryptography.X509Certificates;
using GarteRen.WF.Security.Cryptography.X509Certificates;
using Xunit;

namespace GarteRen.Tests.WF
{
    // The X509 store helpers. Listing a store by name and removing stores or certificates go
    // through crypt32 (Windows); the search runs on the framework's X509Store.
    public class SecurityTests
    {
        [Fact]
        public void FindCertificates_NoMatchOrBadQuery_GivesAnEmptyCollection()
        {
            Assert.Empty(X509StoreEx.FindCertificates(StoreName.My, StoreLocation.CurrentUser,
                X509FindType.FindByThumbprint, "0000000000000000000000000000000000000000"));
            // A find value of the wrong type makes X509Certificate2Collection.Find throw; the
            // error is swallowed.
            Assert.Empty(X509StoreEx.FindCertificates(StoreName.My, StoreLocation.CurrentUser,
                X509FindType.FindByTimeValid, "not a date", true));
        }
    }
}
