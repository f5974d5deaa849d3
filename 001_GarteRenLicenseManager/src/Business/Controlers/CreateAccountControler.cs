using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.Exceptions;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Global;
using GarteRen.LicenseManager.Properties;
using GarteRen.WF.Controls.Data.Common;

namespace GarteRen.LicenseManager.Business.Controlers
{
    /// <summary>
    /// The controller of the create-account window: signed out it registers a root account, with a
    /// root account signed in it creates a sub-account.
    /// </summary>
    public class CreateAccountControler : BaseControler
    {
        /// <summary>
        /// Creates the account.
        /// </summary>
        /// <exception cref="AccountException">The name or the e-mail is empty.</exception>
        /// <exception cref="PasswordEmptyException">The password is empty.</exception>
        /// <exception cref="PasswordsNotMatchException">The password and its confirmation differ.</exception>
        public async Task<Account> CreateAccount(string userName, string email, string password, string passwordVerify)
        {
            if (string.IsNullOrWhiteSpace(userName))
                throw new AccountException(Resources.Msg_Warning_EnterAccountName);
            if (string.IsNullOrWhiteSpace(email))
                throw new AccountException(Resources.Msg_Warning_FillAllRequiredFields);
            if (string.IsNullOrEmpty(password))
                throw new PasswordEmptyException();
            if (password != passwordVerify)
                throw new PasswordsNotMatchException();

            if (Session.IsAuthenticated)
            {
                ProviderClient provider = Provider;
                return await RequestAsync(() => provider.CreateSubAccount(userName, email, password));
            }

            RegistrationClient registration = Attach(Configuration.Instance().CreateRegistrationClient());
            try
            {
                return await RequestAsync(() => registration.CreateAccount(userName, email, password));
            }
            finally
            {
                Release(registration);
            }
        }
    }
}
