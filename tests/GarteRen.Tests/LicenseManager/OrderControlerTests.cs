/*
 * Checks that OrderControler.CalculateToPay turns a chosen product into a one-line order and a
 * price text, and empties both when no product is given. It runs under the Polish culture, so the
 * decimal separator in the expected sums is a comma.
 */
using System.Globalization;
using System.Threading;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using Xunit;

namespace GarteRen.Tests.LicenseManager
{
    public class OrderControlerTests
    {
        [Fact]
        public void CalculateToPay_OrdersTheChosenProductAtItsPrice_AndNothingForNoProduct()
        {
            CultureInfo current = Thread.CurrentThread.CurrentCulture;
            // The expected texts "49,9 EUR" and "0,0" depend on pl-PL formatting. The finally
            // block puts the thread's culture back so later tests on this thread are not affected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            try
            {
                using (var controler = new OrderControler())
                {
                    controler.CalculateToPay(new Product { IdProduct = 7, Name = "Pro", Price = 49.9m, Currency = "EUR" });
                    Assert.Equal(7, Assert.Single(controler.Order.Details).IdProduct);
                    // The sum is the product's price in the current culture, followed by its
                    // currency code.
                    Assert.Equal("49,9 EUR", controler.ToPaySum);

                    // With null the order has no details and the sum is a bare "0,0" with no
                    // currency.
                    controler.CalculateToPay(null);
                    Assert.Empty(controler.Order.Details);
                    Assert.Equal("0,0", controler.ToPaySum);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = current;
            }
        }
    }
}
