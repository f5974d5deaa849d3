using GarteRen.LicenseManager.Properties;

namespace GarteRen.LicenseManager.Business.LicenseManagerService
{
    /// <summary>
    /// The values of a subscription that the client shows.
    /// </summary>
    public partial class Subscription
    {
        /// <summary>
        /// Gets the name with the remained days, e.g. for a combo box of subscriptions.
        /// </summary>
        public string NameAndRemainedDays
        {
            get { return string.Format("{0} ({1}: {2})", Name, Resources.RemainedDays, RemainedDays); }
        }
    }
}
