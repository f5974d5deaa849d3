/*
 * A stand-in of the vendor's licence service for tests, not the service. It serves the program's own
 * service contracts (IRegistration, IProvider, IDownload) from memory: the accounts of each customer
 * with their passwords, the customer's company data, subscriptions with their licences and orders, the
 * products of the shop and the downloadable applications.
 * - sign-in and accounts work: accounts sign in, sub-accounts are created, passwords changed, settings saved;
 * - billing answers unpaid: an order stays unpaid, no payment is ever confirmed;
 * - licence issuing always refuses: a licence, a certificate or an application file is never given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using License = GarteRen.LicenseManager.Business.LicenseManagerService.License;

namespace GarteRen.LicenseService.Stub
{
    /// <summary>
    /// A stand-in of the vendor's licence service for tests, not the service: one instance keeps all its
    /// data in memory. The caller of an operation is the account of the request's user name credentials,
    /// which the host checked against <see cref="IsValidLogin"/> before the call. A refusal is a
    /// <see cref="FaultException"/> with its reason; the contracts declare no fault contract, so the
    /// exception details go with the fault (else Mono's WCF sends every fault as an internal error).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class LicenseService : IRegistration, IProvider, IDownload
    {
        #region Nested types

        /// <summary>
        /// An account with its password and the customer it belongs to.
        /// </summary>
        private sealed class Member
        {
            public Account Account;
            public string Password;
            public Tenant Tenant;
        }

        /// <summary>
        /// A customer: the company data, subscriptions (with the last day of each) and orders of a root account.
        /// </summary>
        private sealed class Tenant
        {
            public Customer Company = new Customer();
            public readonly List<Subscription> Subscriptions = new List<Subscription>();
            public readonly Dictionary<int, DateTime> SubscriptionEnds = new Dictionary<int, DateTime>();
            public readonly List<Order> Orders = new List<Order>();
        }

        #endregion Nested types

        #region Fields

        /// <summary>
        /// The text of the fault that refuses every request for a licence, a certificate or a file.
        /// </summary>
        public const string IssuingRefused = "The licence service issues no licences, certificates or files to this client.";

        private readonly object _lock = new object();
        private readonly Dictionary<string, Member> _members = new Dictionary<string, Member>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Product> _products = new List<Product>();
        private readonly List<ApplicationItem> _applications = new List<ApplicationItem>();
        private int _lastId;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Creates the service with one root account.
        /// </summary>
        public LicenseService(string rootName, string email, string password)
        {
            CreateAccount(rootName, email, password);
        }

        #endregion Constructors

        #region Back office

        /// <summary>
        /// Checks the user name credentials of a request: a known, enabled account with its password.
        /// </summary>
        public bool IsValidLogin(string userName, string password)
        {
            lock (_lock)
            {
                Member member;
                return userName != null && _members.TryGetValue(userName, out member)
                    && member.Password == password && !member.Account.IsDisabled;
            }
        }

        /// <summary>
        /// Adds a sub-account to the customer of the root account.
        /// </summary>
        public Account AddSubAccount(string rootName, string userName, string email, string password)
        {
            lock (_lock)
                return Add(userName, email, password, AccountTypes.SubAccount, _members[rootName].Tenant);
        }

        /// <summary>
        /// Adds a subscription to the customer of the account, valid from today for the given days.
        /// </summary>
        public Subscription AddSubscription(string accountName, string name, int days, int licenseAmount)
        {
            lock (_lock)
            {
                DateTime end = DateTime.Today.AddDays(days);
                var subscription = new Subscription
                {
                    IdSubscription = ++_lastId,
                    Name = name,
                    ValidityPeriod = Period(DateTime.Today, end),
                    LicenseAmount = licenseAmount,
                    Licenses = new BindingList<License>()
                };
                Tenant tenant = _members[accountName].Tenant;
                tenant.Subscriptions.Add(subscription);
                tenant.SubscriptionEnds.Add(subscription.IdSubscription, end);
                return subscription;
            }
        }

        /// <summary>
        /// Records a licence of the subscription that an account holds already (given before this service ran).
        /// </summary>
        public License AddLicense(int idSubscription, string accountName, CertificateStatuses certificateStatus)
        {
            lock (_lock)
            {
                Member member = _members[accountName];
                Subscription subscription = member.Tenant.Subscriptions.Single(item => item.IdSubscription == idSubscription);
                if (subscription.Licenses.Count >= subscription.LicenseAmount)
                    throw new InvalidOperationException("The subscription has no free licence.");

                DateTime end = member.Tenant.SubscriptionEnds[idSubscription];
                var license = new License
                {
                    IdLicense = ++_lastId,
                    AccountName = member.Account.UserName,
                    Email = member.Account.Email,
                    ValidityPeriod = Period(DateTime.Today, end),
                    DateTo = end,
                    CertificateStatus = certificateStatus,
                    CertificateStatusText = certificateStatus == CertificateStatuses.WaitingForGenerate ? "Waiting for generation" : "Waiting for download"
                };
                subscription.Licenses.Add(license);
                return license;
            }
        }

        /// <summary>
        /// Adds a product to the shop.
        /// </summary>
        public Product AddProduct(string name, decimal price, string currency)
        {
            lock (_lock)
            {
                var product = new Product { IdProduct = ++_lastId, Name = name, Price = price, Currency = currency };
                _products.Add(product);
                return product;
            }
        }

        /// <summary>
        /// Adds a downloadable application; <paramref name="url"/> is its relative address on the web site,
        /// or <see langword="null"/> when it comes from the download service.
        /// </summary>
        public ApplicationItem AddApplication(string name, string version, string description, Uri url)
        {
            lock (_lock)
            {
                var application = new ApplicationItem { ProductId = Guid.NewGuid(), Name = name, Version = version, Description = description, Url = url };
                _applications.Add(application);
                return application;
            }
        }

        /// <summary>
        /// Places an order of a product for the customer of the account, as the web shop does; the order
        /// stays unpaid.
        /// </summary>
        public Order PlaceOrder(string accountName, int idProduct, PaymentMethods paymentMethod)
        {
            lock (_lock)
            {
                Product product = _products.Single(item => item.IdProduct == idProduct);
                var order = new Order
                {
                    IdOrder = ++_lastId,
                    DateText = DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    OrderStatusText = "Unpaid",
                    AmountDueText = string.Format(CultureInfo.InvariantCulture, "{0:0.00} {1}", product.Price, product.Currency),
                    PaymentMethodText = paymentMethod == PaymentMethods.Paypal ? "PayPal" : "Bank wire transfer",
                    PaymentDueText = DateTime.Today.AddDays(14).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                    OrderDetailsText = product.Name,
                    Details = new BindingList<OrderDetail> { new OrderDetail { IdProduct = product.IdProduct } }
                };
                _members[accountName].Tenant.Orders.Add(order);
                return order;
            }
        }

        #endregion Back office

        #region IRegistration

        /// <summary>
        /// Registers a root account of a new customer.
        /// </summary>
        public Account CreateAccount(string userName, string email, string password)
        {
            return Add(userName, email, password, AccountTypes.Root, new Tenant());
        }

        #endregion IRegistration

        #region IProvider: accounts

        public Account SignIn()
        {
            return Caller().Account;
        }

        public Account[] GetAccounts()
        {
            Member caller = Caller();
            lock (_lock)
            {
                if (caller.Account.AccountType != AccountTypes.Root)
                    return new[] { caller.Account };

                return _members.Values.Where(member => member.Tenant == caller.Tenant).Select(member => member.Account)
                    .OrderBy(account => account.AccountType).ThenBy(account => account.UserName).ToArray();
            }
        }

        public Account CreateSubAccount(string userName, string email, string password)
        {
            return Add(userName, email, password, AccountTypes.SubAccount, RootCaller().Tenant);
        }

        public void ChangePassword(string newPassword)
        {
            Member caller = Caller();
            lock (_lock)
                caller.Password = newPassword;
        }

        public Account[] SaveAccounts(Account[] accounts)
        {
            Member caller = RootCaller();
            lock (_lock)
            {
                var saved = new List<Account>();
                foreach (Account account in accounts ?? new Account[0])
                {
                    Member member;
                    if (account.UserName == null || !_members.TryGetValue(account.UserName, out member)
                        || member.Tenant != caller.Tenant || member.Account.AccountType != AccountTypes.SubAccount)
                        throw new FaultException(string.Format("The account {0} is not a sub-account of {1}.", account.UserName, caller.Account.UserName));

                    member.Account.Email = account.Email;
                    member.Account.IsDisabled = account.IsDisabled;
                    member.Account.AccountStatusText = StatusText(account.IsDisabled);
                    saved.Add(member.Account);
                }
                return saved.ToArray();
            }
        }

        #endregion IProvider: accounts

        #region IProvider: subscriptions and licences

        public Subscription[] GetSubscriptions()
        {
            Member caller = Caller();
            lock (_lock)
            {
                foreach (Subscription subscription in caller.Tenant.Subscriptions)
                    subscription.RemainedDays = Math.Max(0, (caller.Tenant.SubscriptionEnds[subscription.IdSubscription] - DateTime.Today).Days);

                return caller.Tenant.Subscriptions.ToArray();
            }
        }

        /// <summary>
        /// Refused: the stand-in issues no licence.
        /// </summary>
        public License CreateLicense(int idSubscription, string computerName)
        {
            Caller();
            throw new FaultException(IssuingRefused);
        }

        /// <summary>
        /// Refused: the stand-in gives no certificate.
        /// </summary>
        public byte[] GetCertificateRaw(int idLicense)
        {
            Caller();
            throw new FaultException(IssuingRefused);
        }

        #endregion IProvider: subscriptions and licences

        #region IProvider: billing

        public Order[] GetOrders()
        {
            Member caller = RootCaller();
            lock (_lock)
                return caller.Tenant.Orders.ToArray();
        }

        public Product[] GetProducts()
        {
            Caller();
            lock (_lock)
                return _products.ToArray();
        }

        public Customer GetCustomer()
        {
            Member caller = RootCaller();
            lock (_lock)
                return caller.Tenant.Company;
        }

        public void SaveCustomer(Customer customer)
        {
            Member caller = RootCaller();
            lock (_lock)
                caller.Tenant.Company = customer;
        }

        #endregion IProvider: billing

        #region IProvider: applications, IDownload

        public ApplicationItem[] GetApplications()
        {
            Caller();
            lock (_lock)
                return _applications.ToArray();
        }

        /// <summary>
        /// Refused: the stand-in gives no file.
        /// </summary>
        public Stream DownloadApplication(Guid productId)
        {
            Caller();
            throw new FaultException(IssuingRefused);
        }

        #endregion IProvider: applications, IDownload

        #region Helpers

        private Account Add(string userName, string email, string password, AccountTypes accountType, Tenant tenant)
        {
            if (string.IsNullOrWhiteSpace(userName) || userName.Contains(":") || string.IsNullOrEmpty(password))
                throw new FaultException("The account name or the password is not valid.");

            lock (_lock)
            {
                if (_members.ContainsKey(userName))
                    throw new FaultException(string.Format("The account {0} exists already.", userName));

                var account = new Account { UserName = userName, Email = email, AccountType = accountType, AccountStatusText = StatusText(false) };
                _members.Add(userName, new Member { Account = account, Password = password, Tenant = tenant });
                return account;
            }
        }

        /// <summary>
        /// The account of the request: the user name of its HTTP Basic credentials, which the host checked.
        /// </summary>
        private Member Caller()
        {
            var request = OperationContext.Current.IncomingMessageProperties[HttpRequestMessageProperty.Name] as HttpRequestMessageProperty;
            string header = request != null ? request.Headers[HttpRequestHeader.Authorization] : null;
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                throw new FaultException("Access denied: the request has no credentials.");

            string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring("Basic ".Length).Trim()));
            int separator = credentials.IndexOf(':');
            string userName = separator < 0 ? credentials : credentials.Substring(0, separator);
            lock (_lock)
            {
                Member member;
                if (!_members.TryGetValue(userName, out member))
                    throw new FaultException("Access denied: unknown account.");

                return member;
            }
        }

        private Member RootCaller()
        {
            Member caller = Caller();
            if (caller.Account.AccountType != AccountTypes.Root)
                throw new FaultException("Access denied: only the root account may do this.");

            return caller;
        }

        private static string StatusText(bool isDisabled)
        {
            return isDisabled ? "Disabled" : "Active";
        }

        private static string Period(DateTime from, DateTime to)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd} - {1:yyyy-MM-dd}", from, to);
        }

        #endregion Helpers
    }
}
