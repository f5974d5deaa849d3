/*
 * Runs the account controllers against the licence service that LicenseServiceTestBase hosts for
 * each test, whose root account is "jan". The tests cover creating accounts, changing the password
 * and saving sub-account settings. Each change made through a controller is checked against what a
 * new sign-in through MainControler reads back from the service.
 */
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.Exceptions;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using Xunit;

namespace GarteRen.Tests.LicenseService
{
    /// <summary>
    /// The account dialogs (FrmCreateAccount, FrmChangePassword, FrmAccountSettings) against the stand-in.
    /// </summary>
    [Collection("Business.Configuration")]
    public class AccountTests : LicenseServiceTestBase
    {
        [Fact]
        public async Task CreateAccount_RegistersARootSignedOut_AndASubAccountSignedIn()
        {
            // Created while nobody is signed in, the account is a root account. It stays signed
            // out, so Singin must run before AccountType can be read.
            using (var controler = new CreateAccountControler())
                await controler.CreateAccount("ola", "ola@example.com", "pw", "pw");
            using (var main = new MainControler())
            {
                await main.Singin("ola", "pw");
                Assert.Equal(AccountTypes.Root, main.AccountType);
            }

            // Created while the root is signed in, the new account is a sub-account. The test
            // appends it to main.Accounts by hand.
            using (MainControler main = await SignIn())
            {
                using (var controler = new CreateAccountControler())
                    main.Accounts.Add(await controler.CreateAccount("ewa", "ewa@example.com", "pw", "pw"));
                Assert.Equal(AccountTypes.SubAccount, main.Accounts.Last().AccountType);

                // Signing in again reloads the accounts from the service, so "ewa" is listed after
                // the root only if the service stored her.
                await main.Singin(Root, Password);
                Assert.Equal(new[] { Root, "ewa" }, main.Accounts.Select(account => account.UserName));
            }
        }

        [Fact]
        public async Task ChangePassword_NeedsTheCurrentOne_AndTheNewOneSignsIn()
        {
            using (MainControler main = await SignIn())
            {
                using (var controler = new ChangePasswordControler())
                {
                    // A wrong current password raises AccountException, and the password is not
                    // changed. The next call with the right one succeeds.
                    await Assert.ThrowsAsync<AccountException>(() => controler.ChangePassword("wrong", "new", "new"));
                    await controler.ChangePassword(Password, "new", "new");
                }
                // MainControler sees the new password without signing in again.
                Assert.Equal("new", main.AccountPassword);

                // The old password is refused when connecting, as a WebException rather than as a
                // fault.
                await Assert.ThrowsAsync<WebException>(() => main.Singin(Root, Password));
                await main.Singin(Root, "new");
                Assert.True(main.IsAuthenticated);
            }
        }

        [Fact]
        public async Task SaveAccounts_KeepsTheSubAccountsSettings()
        {
            // The sub-account exists on the service before sign-in. AccountSettingsControler lists
            // only it, not the root, so Assert.Single picks it.
            Service.AddSubAccount(Root, "ewa", "ewa@example.com", "pw");
            using (MainControler main = await SignIn())
            {
                using (var controler = new AccountSettingsControler())
                {
                    Account account = Assert.Single(controler.Accounts);
                    account.Email = "ewa@example.org";
                    account.IsDisabled = true;
                    await controler.SaveAccounts();
                }
                // The saved flag is visible in main's list at once, before any new sign-in.
                Assert.True(main.Accounts.Single(account => account.UserName == "ewa").IsDisabled);

                // A fresh sign-in rereads both saved fields from the service.
                await main.Singin(Root, Password);
                Account saved = main.Accounts.Single(account => account.UserName == "ewa");
                Assert.Equal("ewa@example.org", saved.Email);
                Assert.True(saved.IsDisabled);
            }
        }
    }
}
