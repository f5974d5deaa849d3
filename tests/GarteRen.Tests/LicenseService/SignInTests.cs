/*
 * Checks the main window's controller against the licence service hosted for each test. Signing in
 * fills the account name, account type, server, accounts, subscriptions with licences, customer,
 * countries and applications, and signing out empties them. It also checks that a wrong password
 * is shown as the login warning, that refreshing subscriptions keeps the same list object, and
 * that company data saves and reads back.
 */
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Properties;
using Xunit;

namespace GarteRen.Tests.LicenseService
{
    /// <summary>
    /// FrmMain's own jobs against the stand-in: sign-in and sign-out, subscriptions, company data.
    /// </summary>
    [Collection("Business.Configuration")]
    public class SignInTests : LicenseServiceTestBase
    {
        [Fact]
        public async Task SignIn_FillsTheAccountsData_AWrongPasswordWarns_AndSignOutClears()
        {
            // All the data is put on the service first, so a single Singin has everything to load.
            Service.AddSubAccount(Root, "ewa", "ewa@example.com", "pw");
            Subscription subscription = Service.AddSubscription(Root, "Pro", 30, 2);
            Service.AddLicense(subscription.IdSubscription, Root, CertificateStatuses.WaitingForCertificate);
            Service.AddApplication("Manager", "1.0", "The manager", null);
            using (var controler = new MainControler())
            {
                // A wrong password fails at the HTTP level as a WebException.
                WebException refused = await Assert.ThrowsAsync<WebException>(() => controler.Singin(Root, "wrong"));
                // MessageExceptionSelector turns the WebException into the incorrect-login
                // warning, with an empty caption.
                Assert.Equal(new[] { "", Resources.Msg_Warning_InccorectLoginOrPassword }, ShownBox(refused, controler));
                // After the refused attempt the controller is still not signed in.
                Assert.False(controler.IsAuthenticated);

                await controler.Singin(Root, Password);
                Assert.Equal(AccountTypes.Root, controler.AccountType);
                Assert.Equal(Root, controler.AccountName);
                // ServerSite is the host of the service address, which StubEndpoints sets to
                // 127.0.0.1.
                Assert.Equal("127.0.0.1", controler.ServerSite);
                Assert.Equal(new[] { Root, "ewa" }, controler.Accounts.Select(account => account.UserName));
                // The one licence of the one subscription belongs to the root, as it was added.
                Assert.Equal(Root, Assert.Single(Assert.Single(controler.Subscriptions).Licenses).AccountName);
                Assert.NotNull(controler.Customer);
                // The countries list is expected to include Poland, by its three-letter code.
                Assert.Contains(controler.Countries, country => country.ThreeLetterISORegionName == "POL");
                Assert.Equal("Manager", Assert.Single(controler.Applications).Name);

                // Singout resets every value the sign-in filled. Names, server and customer become
                // null, and the collections become empty rather than null.
                controler.Singout();
                Assert.False(controler.IsAuthenticated);
                Assert.Null(controler.AccountName);
                Assert.Null(controler.ServerSite);
                Assert.Null(controler.Customer);
                Assert.Empty(controler.Accounts);
                Assert.Empty(controler.Subscriptions);
                Assert.Empty(controler.Countries);
                Assert.Empty(controler.Applications);
            }
        }

        [Fact]
        public async Task RefreshSubscriptions_KeepsTheList_WithTheNewLicences()
        {
            Service.AddSubAccount(Root, "ewa", "ewa@example.com", "pw");
            Subscription subscription = Service.AddSubscription(Root, "Pro", 30, 2);
            using (var controler = await SignIn())
            {
                // The reference is kept to prove that the refresh updates this same collection and
                // does not replace it.
                var subscriptions = controler.Subscriptions;
                // The licence is added only after sign-in, so it can appear only through
                // RefreshSubscriptions.
                Service.AddLicense(subscription.IdSubscription, "ewa", CertificateStatuses.WaitingForGenerate);
                await controler.RefreshSubscriptions();

                Assert.Same(subscriptions, controler.Subscriptions);
                // The licence added later is found in the list taken before the refresh.
                Assert.Equal("ewa", Assert.Single(Assert.Single(subscriptions).Licenses).AccountName);
            }
        }

        [Fact]
        public async Task CompanyData_IsSaved_AndReadBack()
        {
            using (var controler = await SignIn())
            {
                controler.Customer.Name = "ACME";
                controler.Customer.CountryCode = "POL";
                // Saving the customer also stores its CountryCode.
                await controler.SaveCustomer();
                // Clearing the name locally means the "ACME" seen after the refresh can only have
                // come from the service.
                controler.Customer.Name = null;

                await controler.RefreshCustomer();
                Assert.Equal("ACME", controler.Customer.Name);
                Assert.Equal("POL", controler.Customer.CountryCode);
            }
        }
    }
}
