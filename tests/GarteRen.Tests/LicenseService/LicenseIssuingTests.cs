using System.ServiceModel;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using Xunit;
using Service = GarteRen.LicenseService.Stub.LicenseService;

namespace GarteRen.Tests.LicenseService
{
    [Collection("Business.Configuration")]
    public class LicenseIssuingTests : LicenseServiceTestBase
    {
        /// <summary>
        /// FrmLicenseGenerator: the service refuses the licence and the window shows the refusal as a warning.
        /// </summary>
        [Fact]
        public async Task CreateLicense_IsRefused_AndShownAsAWarning()
        {
            Subscription subscription = Service.AddSubscription(Root, "Pro", 30, 2);
            SignIn();
            using (var controler = new LicenseGeneratorControler { Subscription = subscription })
            {
                FaultException refusal = await Assert.ThrowsAnyAsync<FaultException>(() => controler.CreateLicense());
                Assert.Equal(new[] { "", Service.IssuingRefused }, ShownBox(refusal, controler));
            }
        }
    }
}
