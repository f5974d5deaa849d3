using System;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Global;

namespace GarteRen.LicenseManager.Business.Controlers
{
    /// <summary>
    /// The controller of the license generator: requests a license of a subscription for the
    /// signed-in account on this computer.
    /// </summary>
    public class LicenseGeneratorControler : BaseControler
    {
        /// <summary>
        /// Gets or sets the subscription to take the license from.
        /// </summary>
        public Subscription Subscription { get; set; }

        public string AccountName
        {
            get { return Session.AccountName; }
        }

        /// <summary>
        /// Requests the license; the service generates its certificate later.
        /// </summary>
        public async Task<License> CreateLicense()
        {
            ProviderClient provider = Provider;
            int idSubscription = Subscription.IdSubscription;
            string computerName = Environment.MachineName;
            return await RequestAsync(() => provider.CreateLicense(idSubscription, computerName));
        }
    }
}
