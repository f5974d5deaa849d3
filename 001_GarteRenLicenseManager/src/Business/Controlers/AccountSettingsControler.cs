using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Global;

namespace GarteRen.LicenseManager.Business.Controlers
{
    /// <summary>
    /// The controller of the account-settings window: a root account edits the e-mail and the
    /// disabled state of its sub-accounts.
    /// </summary>
    public class AccountSettingsControler : BaseControler
    {
        public AccountSettingsControler()
        {
            Accounts = new BindingList<Account>(Session.Accounts
                .Where(account => account.AccountType == AccountTypes.SubAccount)
                .Select(Copy)
                .ToList());
        }

        /// <summary>
        /// Gets copies of the sub-accounts to edit; the accounts of the session change only when saved.
        /// </summary>
        public BindingList<Account> Accounts { get; private set; }

        /// <summary>
        /// Saves the settings and puts them, as the service saved them, into the accounts of the session.
        /// </summary>
        public async Task SaveAccounts()
        {
            ProviderClient provider = Provider;
            Account[] accounts = Accounts.ToArray();
            Account[] saved = await RequestAsync(() => provider.SaveAccounts(accounts));

            foreach (Account account in saved ?? new Account[0])
            {
                Account shared = Session.Accounts.FirstOrDefault(item => item.UserName == account.UserName);
                if (shared != null)
                {
                    shared.Email = account.Email;
                    shared.IsDisabled = account.IsDisabled;
                    shared.AccountStatusText = account.AccountStatusText;
                }
            }
        }

        private static Account Copy(Account account)
        {
            return new Account
            {
                UserName = account.UserName,
                Email = account.Email,
                AccountType = account.AccountType,
                IsDisabled = account.IsDisabled,
                AccountStatusText = account.AccountStatusText
            };
        }
    }
}
