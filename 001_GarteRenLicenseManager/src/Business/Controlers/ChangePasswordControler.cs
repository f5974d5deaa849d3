using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.Exceptions;
using GarteRen.LicenseManager.Global;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Properties;
using GarteRen.WF.Controls.Data.Common;

namespace GarteRen.LicenseManager.Business.Controlers
{
    /// <summary>
    /// The controller of the change-password window.
    /// </summary>
    public class ChangePasswordControler : BaseControler
    {
        public string AccountName
        {
            get { return Session.AccountName; }
        }

        /// <summary>
        /// Changes the password of the signed-in account; the session keeps the new one.
        /// </summary>
        /// <exception cref="PasswordEmptyException">The current or the new password is empty.</exception>
        /// <exception cref="AccountException">The current password is wrong.</exception>
        /// <exception cref="PasswordsNotMatchException">The new password and its confirmation differ.</exception>
        public async Task ChangePassword(string password, string newPassword, string newPasswordVerify)
        {
            if (string.IsNullOrEmpty(password))
                throw new PasswordEmptyException();
            if (password != Session.AccountPassword)
                throw new AccountException(Resources.Msg_Warning_InccorectLoginOrPassword);
            if (string.IsNullOrEmpty(newPassword))
                throw new PasswordEmptyException();
            if (newPassword != newPasswordVerify)
                throw new PasswordsNotMatchException();

            ProviderClient provider = Provider;
            await RequestAsync(() => provider.ChangePassword(newPassword));
            Session.AccountPassword = newPassword;
        }
    }
}
