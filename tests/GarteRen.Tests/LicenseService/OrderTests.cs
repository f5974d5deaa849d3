/*
 * Runs ordering against the licence service hosted for each test. It checks the products
 * OrderControler lists, the warning FrmOrder gives when paying with no product chosen, and the
 * orders MainControler refreshes from the service.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarteRen.LicenseManager;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.Tests.Controls;
using GarteRen.Tests.LicenseManager;
using Xunit;
using Resources = GarteRen.LicenseManager.Properties.Resources;

namespace GarteRen.Tests.LicenseService
{
    /// <summary>
    /// Billing against the stand-in: FrmOrder's products and its check before paying, FrmMain's orders.
    /// </summary>
    [Collection("Business.Configuration")]
    public class OrderTests : LicenseServiceTestBase
    {
        [Fact]
        public async Task Products_AreListed()
        {
            Service.AddProduct("Pro", 49.9m, "EUR");
            Service.AddProduct("Basic", 19m, "EUR");
            using (await SignIn())
            using (var controler = new OrderControler())
            {
                // The products are expected in the order they were added to the service.
                Assert.Equal(new[] { "Pro", "Basic" }, controler.Products.Select(product => product.Name));
            }
        }

        [Fact]
        public async Task Paying_WithoutAProduct_Warns()
        {
            using (await SignIn())
            using (var form = new FrmOrder())
            {
                DemoWarning.Run(form.Show);
                // Find with true searches nested controls as well. Single fails if the pay button
                // is missing or found twice.
                Button pay = (Button)form.Controls.Find("btnPayPal", true).Single();
                // Boxes.Answered performs the click and returns the texts of the boxes it
                // answered. The select-product message must be among them.
                Assert.Contains(Resources.Msg_Text_SelectProduct, Boxes.Answered(pay.PerformClick));
            }
        }

        [Fact]
        public async Task RefreshOrders_ListsTheOrders()
        {
            Product product = Service.AddProduct("Pro", 49.9m, "EUR");
            // The order is placed on the service before sign-in, so the only way the controller
            // can get it is through RefreshOrders.
            Order placed = Service.PlaceOrder(Root, product.IdProduct, PaymentMethods.Paypal);
            using (MainControler controler = await SignIn())
            {
                await controler.RefreshOrders();
                Order order = Assert.Single(controler.Orders);
                Assert.Equal(placed.IdOrder, order.IdOrder);
                // The refreshed order carries its details, with the ordered product in its one
                // line.
                Assert.Equal(product.IdProduct, Assert.Single(order.Details).IdProduct);
            }
        }
    }
}
