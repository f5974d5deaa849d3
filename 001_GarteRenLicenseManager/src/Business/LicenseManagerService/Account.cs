using GarteRen.LicenseManager.Properties;

namespace GarteRen.LicenseManager.Business.LicenseManagerService
{
    /// <summary>
    /// The values of an account that the client shows.
    /// </summary>
    public partial class Account
    {
        /// <summary>
        /// Gets the localized text of the account type.
        /// </summary>
        public string AccountTypeText
        {
            get { return AccountType == AccountTypes.Root ? Resources.AccountTypeRoot : Resources.AccountTypeSubAccount; }
        }
    }
}
