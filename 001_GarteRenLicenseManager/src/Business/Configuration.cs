using System;
using GarteRen.LicenseManager.Business.LicenseManagerService;

namespace GarteRen.LicenseManager.Business
{
    /// <summary>
    /// The configuration of the business layer, one for the application: the controllers open every
    /// client of the licence service from its bindings and addresses.
    /// </summary>
    public sealed class Configuration
    {
        #region Fields

        /// <summary>
        /// The instance; <see langword="null"/> until the program hands in its settings.
        /// </summary>
        private static Configuration _instance;

        /// <summary>
        /// The bindings and addresses of the service.
        /// </summary>
        private IConfigurationBusiness _configuration;

        #endregion Fields

        #region Constructors

        private Configuration(IConfigurationBusiness configuration)
        {
            _configuration = configuration;
        }

        #endregion Constructors

        #region Instance

        /// <summary>
        /// Gives the configuration the bindings and addresses to use and returns it; called at start-up.
        /// </summary>
        /// <param name="configuration">The bindings and addresses of the service.</param>
        public static Configuration Instance(IConfigurationBusiness configuration)
        {
            if (configuration == null)
                throw new ArgumentNullException(nameof(configuration));

            if (_instance == null)
                _instance = new Configuration(configuration);
            else
                _instance._configuration = configuration;

            return _instance;
        }

        /// <summary>
        /// Returns the configuration that the program set up.
        /// </summary>
        /// <exception cref="InvalidOperationException">No configuration was handed in yet.</exception>
        public static Configuration Instance()
        {
            if (_instance == null)
                throw new InvalidOperationException("The business configuration is not set: call Configuration.Instance(IConfigurationBusiness) first.");

            return _instance;
        }

        #endregion Instance

        #region Clients

        /// <summary>
        /// Opens a client of the registration service (anonymous).
        /// </summary>
        public RegistrationClient CreateRegistrationClient()
        {
            return new RegistrationClient(_configuration.RegistrationBinding, _configuration.RegistrationAddress);
        }

        /// <summary>
        /// Opens a client of the provider service with the credentials of an account.
        /// </summary>
        /// <param name="userName">The account name.</param>
        /// <param name="password">The password.</param>
        public ProviderClient CreateProviderClient(string userName, string password)
        {
            var client = new ProviderClient(_configuration.LicenseManagerProviderBinding, _configuration.LicenseManagerProviderAddress);
            client.ClientCredentials.UserName.UserName = userName;
            client.ClientCredentials.UserName.Password = password;
            return client;
        }

        /// <summary>
        /// Opens a client of the download service with the credentials of an account.
        /// </summary>
        /// <param name="userName">The account name.</param>
        /// <param name="password">The password.</param>
        public DownloadClient CreateDownloadClient(string userName, string password)
        {
            var client = new DownloadClient(_configuration.LicenseManagerDownloadBinding, _configuration.LicenseManagerDownloadAddress);
            client.ClientCredentials.UserName.UserName = userName;
            client.ClientCredentials.UserName.Password = password;
            return client;
        }

        #endregion Clients
    }
}
