using System.Linq;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using Xunit;

namespace GarteRen.Tests.LicenseService
{
    /// <summary>
    /// Billing against the stand-in: FrmOrder's products and amount due, FrmMain's orders.
    /// </summary>
    [Collection("Business.Configuration")]
    public class OrderTests : LicenseServiceTestBase
    {
        [Fact]
        public void Products_AreListed_AndTheChosenOneIsDue()
        {
            Service.AddProduct("Pro", 49.9m, "EUR");
            Product basic = Service.AddProduct("Basic", 19m, "EUR");
            SignIn();
            using (var controler = new OrderControler())
            {
                Assert.Equal(new[] { "Pro", "Basic" }, controler.Products.Select(product => product.Name));
                controler.CalculateToPay(controler.Products.Last());

                Assert.Equal(basic.IdProduct, Assert.Single(controler.Order.Details).IdProduct);
                Assert.StartsWith("19", controler.ToPaySum);
                Assert.EndsWith("EUR", controler.ToPaySum);
            }
        }
    }
}
