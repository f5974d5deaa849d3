using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.Exceptions;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Global;
using GarteRen.LicenseManager.Properties;
using GarteRen.WF.Controls;
using GarteRen.WF.Controls.Collections.Generic;
using GarteRen.WF.Globalization;
using License = GarteRen.LicenseManager.Business.LicenseManagerService.License;

namespace GarteRen.LicenseManager.Business.Controlers
{
    /// <summary>
    /// The controller of the main window: sign-in and sign-out, and the data of the signed-in
    /// account (accounts, subscriptions with licenses, orders, company data, applications).
    /// </summary>
    public class MainControler : BaseControler
    {
        #region Fields

        private readonly SortableBindingList<Subscription> _subscriptions = new SortableBindingList<Subscription>();
        private readonly BindingList<Order> _orders = new BindingList<Order>();
        private readonly SortableBindingList<FullCultureInfo> _countries = new SortableBindingList<FullCultureInfo>();
        private IEnumerable<ApplicationItem> _applications = new ApplicationItem[0];

        /// <summary>
        /// The number of running downloads.
        /// </summary>
        private int _downloads;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets a value indicating whether an account is signed in.
        /// </summary>
        public bool IsAuthenticated
        {
            get { return Session.IsAuthenticated; }
        }

        /// <summary>
        /// Gets a value indicating whether the signed-in account is a root account.
        /// </summary>
        public bool IsRootAccount
        {
            get { return Session.IsRootAccount; }
        }

        /// <summary>
        /// Gets a value indicating whether an application is being downloaded.
        /// </summary>
        public bool IsDownload
        {
            get { return Volatile.Read(ref _downloads) > 0; }
        }

        /// <summary>
        /// Gets the type of the signed-in account.
        /// </summary>
        public AccountTypes AccountType
        {
            get { return Session.IsAuthenticated ? Session.Account.AccountType : default(AccountTypes); }
        }

        public string AccountName
        {
            get { return Session.AccountName; }
        }

        public string AccountPassword
        {
            get { return Session.AccountPassword; }
        }

        /// <summary>
        /// Gets the host of the service the account is signed in to.
        /// </summary>
        public string ServerSite { get; private set; }

        /// <summary>
        /// Gets the company data of a signed-in root account.
        /// </summary>
        public Customer Customer { get; private set; }

        public BindingList<Account> Accounts
        {
            get { return Session.Accounts; }
        }

        /// <summary>
        /// Gets the subscriptions with their licenses; sortable and searchable.
        /// </summary>
        public SortableBindingList<Subscription> Subscriptions
        {
            get { return _subscriptions; }
        }

        public BindingList<Order> Orders
        {
            get { return _orders; }
        }

        /// <summary>
        /// Gets the countries for the company data; sortable and searchable.
        /// </summary>
        public SortableBindingList<FullCultureInfo> Countries
        {
            get { return _countries; }
        }

        /// <summary>
        /// Gets the applications the account can download.
        /// </summary>
        public IEnumerable<ApplicationItem> Applications
        {
            get { return _applications; }
        }

        #endregion Properties

        #region Sign in / Sign out

        /// <summary>
        /// Signs the account in and reads its data.
        /// </summary>
        /// <param name="name">The account name.</param>
        /// <param name="password">The password.</param>
        public async Task Singin(string name, string password)
        {
            Singout();

            ProviderClient provider = GetProvider(name, password);
            Account account = await RequestAsync(() => provider.SignIn());
            Account[] accounts = await RequestAsync(() => provider.GetAccounts());
            Subscription[] subscriptions = await RequestAsync(() => provider.GetSubscriptions());
            Customer customer = null;
            if (account.AccountType == AccountTypes.Root)
                customer = await RequestAsync(() => provider.GetCustomer()) ?? new Customer();
            ApplicationItem[] applications = await RequestAsync(() => provider.GetApplications());

            Session.SignIn(name, password, account, accounts ?? new Account[0]);
            ServerSite = provider.Endpoint.Address.Uri.Host;
            Customer = customer;
            Fill(_subscriptions, subscriptions);
            Fill(_countries, GetCountries());
            _applications = applications ?? new ApplicationItem[0];
        }

        /// <summary>
        /// Signs the account out and forgets its data.
        /// </summary>
        public void Singout()
        {
            Session.SignOut();
            ServerSite = null;
            Customer = null;
            _subscriptions.Clear();
            _orders.Clear();
            _countries.Clear();
            _applications = new ApplicationItem[0];
        }

        #endregion Sign in / Sign out

        #region Refresh / Save

        public async Task RefreshSubscriptions()
        {
            ProviderClient provider = Provider;
            Fill(_subscriptions, await RequestAsync(() => provider.GetSubscriptions()));
        }

        public async Task RefreshOrders()
        {
            ProviderClient provider = Provider;
            Fill(_orders, await RequestAsync(() => provider.GetOrders()));
        }

        public async Task RefreshCustomer()
        {
            ProviderClient provider = Provider;
            Customer = await RequestAsync(() => provider.GetCustomer()) ?? new Customer();
        }

        public async Task SaveCustomer()
        {
            ProviderClient provider = Provider;
            Customer customer = Customer;
            await RequestAsync(() => provider.SaveCustomer(customer));
        }

        #endregion Refresh / Save

        #region Certificate / Download

        /// <summary>
        /// Downloads the certificate of the license and keeps it in <see cref="License.CertificateRaw"/>.
        /// </summary>
        /// <exception cref="CertificateException">The service has no certificate for the license.</exception>
        public async Task GetCertificateRaw(License license)
        {
            ProviderClient provider = Provider;
            int idLicense = license.IdLicense;
            byte[] raw = await RequestAsync(() => provider.GetCertificateRaw(idLicense));
            if (raw == null || raw.Length == 0)
                throw new CertificateException(string.Format(Resources.Msg_Warning_AccountNotHaveLicenseWithCertificateInSubscription, license.AccountName));

            license.CertificateRaw = raw;
        }

        /// <summary>
        /// Downloads the application of the downloader from the download service into its destination
        /// file; a download that the user cancels ends quietly.
        /// </summary>
        public async Task Download(DownloadEventArgs e)
        {
            Guid productId = new Guid(e.DownloaderData.ApplicationId);
            CancellationToken cancellation = e.CancellationToken != null ? e.CancellationToken.Token : CancellationToken.None;
            DownloadClient client = Attach(Configuration.Instance().CreateDownloadClient(AccountName, AccountPassword));
            Interlocked.Increment(ref _downloads);
            try
            {
                using (cancellation.Register(client.Abort))
                using (Stream source = await RequestAsync(() => client.DownloadApplication(productId)))
                using (Stream destination = File.Create(e.DownloaderData.DestinationFilePath))
                {
                    await e.CopyData(source, destination);
                }
            }
            catch (Exception) when (cancellation.IsCancellationRequested)
            {
            }
            finally
            {
                Interlocked.Decrement(ref _downloads);
                Release(client);
            }
        }

        #endregion Certificate / Download

        #region Helpers

        /// <summary>
        /// The countries of the specific cultures, one for each region.
        /// </summary>
        private static IEnumerable<FullCultureInfo> GetCountries()
        {
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(culture => new FullCultureInfo(culture))
                .GroupBy(country => country.ThreeLetterISORegionName)
                .Select(group => group.First());
        }

        /// <summary>
        /// Refills a bound list, keeping its instance and its sort.
        /// </summary>
        private static void Fill<T>(BindingList<T> list, IEnumerable<T> items)
        {
            list.RaiseListChangedEvents = false;
            list.Clear();
            if (items != null)
            {
                foreach (T item in items)
                    list.Add(item);
            }
            list.RaiseListChangedEvents = true;

            IBindingList bindingList = list;
            if (bindingList.IsSorted)
                bindingList.ApplySort(bindingList.SortProperty, bindingList.SortDirection);
            else
                list.ResetBindings();
        }

        #endregion Helpers
    }
}
