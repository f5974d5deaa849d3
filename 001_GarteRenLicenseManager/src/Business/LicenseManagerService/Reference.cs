/*
 * The client of the vendor's licence service, as a service reference gives it: the data contracts,
 * the three service contracts with the operations the controllers call, and their clients. The
 * clients are built from a binding and an address (Business.Configuration); the display values
 * that the client computes itself stand in the partial classes beside this file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GarteRen.LicenseManager.Business.LicenseManagerService
{
    #region Data contracts

    /// <summary>
    /// Types of an account.
    /// </summary>
    [DataContract]
    public enum AccountTypes
    {
        /// <summary>
        /// The customer's main account, the owner of the subscriptions, orders and sub-accounts.
        /// </summary>
        [EnumMember]
        Root,

        /// <summary>
        /// An account created by the root account.
        /// </summary>
        [EnumMember]
        SubAccount
    }

    /// <summary>
    /// States of the certificate of a license.
    /// </summary>
    [DataContract]
    public enum CertificateStatuses
    {
        /// <summary>
        /// The license was requested; the service is generating its certificate.
        /// </summary>
        [EnumMember]
        WaitingForGenerate,

        /// <summary>
        /// The certificate is generated and waits to be downloaded and installed.
        /// </summary>
        [EnumMember]
        WaitingForCertificate
    }

    /// <summary>
    /// Payment methods of the shop.
    /// </summary>
    [DataContract]
    public enum PaymentMethods
    {
        /// <summary>
        /// PayPal.
        /// </summary>
        [EnumMember]
        Paypal = 1,

        /// <summary>
        /// Bank wire transfer.
        /// </summary>
        [EnumMember]
        BankWireTransfer = 2
    }

    /// <summary>
    /// An account of the customer.
    /// </summary>
    [DataContract]
    public partial class Account
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public AccountTypes AccountType { get; set; }

        [DataMember]
        public bool IsDisabled { get; set; }

        [DataMember]
        public string AccountStatusText { get; set; }
    }

    /// <summary>
    /// A subscription of the customer with its licenses.
    /// </summary>
    [DataContract]
    public partial class Subscription
    {
        [DataMember]
        public int IdSubscription { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ValidityPeriod { get; set; }

        [DataMember]
        public int RemainedDays { get; set; }

        [DataMember]
        public int LicenseAmount { get; set; }

        [DataMember]
        public BindingList<License> Licenses { get; set; }
    }

    /// <summary>
    /// A license of a subscription, given to one account.
    /// </summary>
    [DataContract]
    public partial class License
    {
        [DataMember]
        public int IdLicense { get; set; }

        [DataMember]
        public string AccountName { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string ValidityPeriod { get; set; }

        [DataMember]
        public DateTime DateTo { get; set; }

        [DataMember]
        public CertificateStatuses CertificateStatus { get; set; }

        [DataMember]
        public string CertificateStatusText { get; set; }
    }

    /// <summary>
    /// The company data of the customer.
    /// </summary>
    [DataContract]
    public partial class Customer
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string VatId { get; set; }

        /// <summary>
        /// The three-letter ISO code of the country.
        /// </summary>
        [DataMember]
        public string CountryCode { get; set; }

        [DataMember]
        public string Province { get; set; }

        [DataMember]
        public string Street { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }
    }

    /// <summary>
    /// An order of the customer.
    /// </summary>
    [DataContract]
    public partial class Order
    {
        [DataMember]
        public int IdOrder { get; set; }

        [DataMember]
        public string DateText { get; set; }

        [DataMember]
        public string OrderStatusText { get; set; }

        [DataMember]
        public string AmountDueText { get; set; }

        [DataMember]
        public string PaymentMethodText { get; set; }

        [DataMember]
        public string PaymentDueText { get; set; }

        [DataMember]
        public string OrderDetailsText { get; set; }

        [DataMember]
        public BindingList<OrderDetail> Details { get; set; }
    }

    /// <summary>
    /// A line of an order.
    /// </summary>
    [DataContract]
    public partial class OrderDetail
    {
        [DataMember]
        public int IdProduct { get; set; }
    }

    /// <summary>
    /// A product of the shop.
    /// </summary>
    [DataContract]
    public partial class Product
    {
        [DataMember]
        public int IdProduct { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// The price to pay.
        /// </summary>
        [DataMember]
        public decimal Price { get; set; }

        /// <summary>
        /// The currency code of the price, e.g. EUR.
        /// </summary>
        [DataMember]
        public string Currency { get; set; }
    }

    /// <summary>
    /// An application the account can download.
    /// </summary>
    [DataContract]
    public partial class ApplicationItem
    {
        [DataMember]
        public Guid ProductId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public byte[] IconData { get; set; }

        /// <summary>
        /// The relative address of the file on the web site, or <see langword="null"/> when the file comes from the download service.
        /// </summary>
        [DataMember]
        public Uri Url { get; set; }
    }

    #endregion Data contracts

    #region Service contracts

    /// <summary>
    /// The registration service: anonymous sign-up of a root account.
    /// </summary>
    [ServiceContract]
    public interface IRegistration
    {
        [OperationContract]
        Account CreateAccount(string userName, string email, string password);
    }

    /// <summary>
    /// The provider service: every operation of a signed-in account (user name credentials).
    /// </summary>
    [ServiceContract]
    public interface IProvider
    {
        /// <summary>
        /// Returns the account of the credentials.
        /// </summary>
        [OperationContract]
        Account SignIn();

        /// <summary>
        /// Returns the accounts the signed-in account sees: a root account itself and its sub-accounts.
        /// </summary>
        [OperationContract]
        Account[] GetAccounts();

        [OperationContract]
        Account CreateSubAccount(string userName, string email, string password);

        [OperationContract]
        void ChangePassword(string newPassword);

        /// <summary>
        /// Saves the settings (e-mail, disabled) of the sub-accounts and returns them as saved.
        /// </summary>
        [OperationContract]
        Account[] SaveAccounts(Account[] accounts);

        [OperationContract]
        Subscription[] GetSubscriptions();

        /// <summary>
        /// Requests a license of the subscription for the signed-in account on the named computer.
        /// </summary>
        [OperationContract]
        License CreateLicense(int idSubscription, string computerName);

        [OperationContract]
        byte[] GetCertificateRaw(int idLicense);

        [OperationContract]
        Order[] GetOrders();

        [OperationContract]
        Product[] GetProducts();

        [OperationContract]
        Customer GetCustomer();

        [OperationContract]
        void SaveCustomer(Customer customer);

        [OperationContract]
        ApplicationItem[] GetApplications();
    }

    /// <summary>
    /// The download service: application files, streamed (user name credentials).
    /// </summary>
    [ServiceContract]
    public interface IDownload
    {
        [OperationContract]
        Stream DownloadApplication(Guid productId);
    }

    #endregion Service contracts

    #region Clients

    /// <summary>
    /// Client of <see cref="IRegistration"/>.
    /// </summary>
    public partial class RegistrationClient : ClientBase<IRegistration>, IRegistration
    {
        public RegistrationClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public Account CreateAccount(string userName, string email, string password)
        {
            return base.Channel.CreateAccount(userName, email, password);
        }
    }

    /// <summary>
    /// Client of <see cref="IProvider"/>.
    /// </summary>
    public partial class ProviderClient : ClientBase<IProvider>, IProvider
    {
        public ProviderClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public Account SignIn()
        {
            return base.Channel.SignIn();
        }

        public Account[] GetAccounts()
        {
            return base.Channel.GetAccounts();
        }

        public Account CreateSubAccount(string userName, string email, string password)
        {
            return base.Channel.CreateSubAccount(userName, email, password);
        }

        public void ChangePassword(string newPassword)
        {
            base.Channel.ChangePassword(newPassword);
        }

        public Account[] SaveAccounts(Account[] accounts)
        {
            return base.Channel.SaveAccounts(accounts);
        }

        public Subscription[] GetSubscriptions()
        {
            return base.Channel.GetSubscriptions();
        }

        public License CreateLicense(int idSubscription, string computerName)
        {
            return base.Channel.CreateLicense(idSubscription, computerName);
        }

        public byte[] GetCertificateRaw(int idLicense)
        {
            return base.Channel.GetCertificateRaw(idLicense);
        }

        public Order[] GetOrders()
        {
            return base.Channel.GetOrders();
        }

        public Product[] GetProducts()
        {
            return base.Channel.GetProducts();
        }

        public Customer GetCustomer()
        {
            return base.Channel.GetCustomer();
        }

        public void SaveCustomer(Customer customer)
        {
            base.Channel.SaveCustomer(customer);
        }

        public ApplicationItem[] GetApplications()
        {
            return base.Channel.GetApplications();
        }
    }

    /// <summary>
    /// Client of <see cref="IDownload"/>.
    /// </summary>
    public partial class DownloadClient : ClientBase<IDownload>, IDownload
    {
        public DownloadClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public Stream DownloadApplication(Guid productId)
        {
            return base.Channel.DownloadApplication(productId);
        }
    }

    #endregion Clients
}
