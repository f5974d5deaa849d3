/*
 * A stand-in of the vendor's licence service for tests, not the service: this file opens it on this
 * machine at the endpoints that a configuration of the program names.
 */
using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using GarteRen.LicenseManager.Business;
using GarteRen.LicenseManager.Business.LicenseManagerService;

namespace GarteRen.LicenseService.Stub
{
    /// <summary>
    /// Opens a <see cref="LicenseService"/> at the bindings and addresses of an <see cref="IConfigurationBusiness"/>
    /// (they must name this machine). A binding with HTTP Basic credentials has them checked before each
    /// call, as a service of user name credentials does: a wrong login is answered 401 Unauthorized.
    /// </summary>
    public sealed class LicenseServiceHost : IDisposable
    {
        #region Nested types

        /// <summary>
        /// Checks the user name credentials against the accounts of the service.
        /// </summary>
        private sealed class AccountValidator : UserNamePasswordValidator
        {
            private readonly LicenseService _service;

            public AccountValidator(LicenseService service)
            {
                _service = service;
            }

            public override void Validate(string userName, string password)
            {
                if (!_service.IsValidLogin(userName, password))
                    throw new SecurityTokenException("Incorrect account name or password.");
            }
        }

        #endregion Nested types

        #region Fields

        private readonly ServiceHost _host;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Opens the service at the endpoints of the configuration.
        /// </summary>
        public LicenseServiceHost(LicenseService service, IConfigurationBusiness endpoints)
        {
            Service = service;
            _host = new ServiceHost(service);
            _host.AddServiceEndpoint(typeof(IRegistration), endpoints.RegistrationBinding, endpoints.RegistrationAddress.Uri);
            _host.AddServiceEndpoint(typeof(IProvider), endpoints.LicenseManagerProviderBinding, endpoints.LicenseManagerProviderAddress.Uri);
            _host.AddServiceEndpoint(typeof(IDownload), endpoints.LicenseManagerDownloadBinding, endpoints.LicenseManagerDownloadAddress.Uri);

            // The credentials as a behaviour of the description, so that the transport gets the validator.
            ServiceCredentials credentials = _host.Description.Behaviors.Find<ServiceCredentials>();
            if (credentials == null)
            {
                credentials = new ServiceCredentials();
                _host.Description.Behaviors.Add(credentials);
            }
            credentials.UserNameAuthentication.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Custom;
            credentials.UserNameAuthentication.CustomUserNamePasswordValidator = new AccountValidator(service);

            _host.Open();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the service, for the data a test sets up.
        /// </summary>
        public LicenseService Service { get; private set; }

        #endregion Properties

        #region IDisposable

        public void Dispose()
        {
            try
            {
                _host.Close(TimeSpan.FromSeconds(5));
            }
            catch (Exception)
            {
                _host.Abort();
            }
        }

        #endregion IDisposable
    }
}
