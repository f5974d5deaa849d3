using System.Linq;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.Exceptions;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Global;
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
            using (var controler = new CreateAccountControler())
                Assert.Equal(AccountTypes.Root, (await controler.CreateAccount("ola", "ola@example.com", "pw", "pw")).AccountType);

            SignIn();
            using (var controler = new CreateAccountControler())
            {
                Account account = await controler.CreateAccount("ewa", "ewa@example.com", "pw", "pw");
                Assert.Equal(AccountTypes.SubAccount, account.AccountType);
                Session.Accounts.Add(account);
            }

            SignIn();
            Assert.Equal(new[] { Root, "ewa" }, Session.Accounts.Select(account => account.UserName));
        }

        [Fact]
        public async Task ChangePassword_NeedsTheCurrentOne_AndTheNewOneSignsIn()
        {
            SignIn();
            using (var controler = new ChangePasswordControler())
            {
                await Assert.ThrowsAsync<AccountException>(() => controler.ChangePassword("wrong", "new", "new"));
                await controler.ChangePassword(Password, "new", "new");
            }

            Assert.Equal("new", Session.AccountPassword);
            Assert.True(Service.IsValidLogin(Root, "new"));
            Assert.False(Service.IsValidLogin(Root, Password));
        }

        [Fact]
        public async Task SaveAccounts_KeepsTheSubAccountsSettings()
        {
            Service.AddSubAccount(Root, "ewa", "ewa@example.com", "pw");
            SignIn();
            using (var controler = new AccountSettingsControler())
            {
                Account account = Assert.Single(controler.Accounts);
                account.Email = "ewa@example.org";
                account.IsDisabled = true;
                await controler.SaveAccounts();
            }

            SignIn();
            Account saved = Session.Accounts.Single(account => account.UserName == "ewa");
            Assert.Equal("ewa@example.org", saved.Email);
            Assert.True(saved.IsDisabled);
        }
    }
}
