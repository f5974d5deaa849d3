using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GarteRen.LicenseManager.Business
{
    /// <summary>
    /// The endpoints of the vendor's licence service: a binding and an address for each of its three services.
    /// The application settings implement it; the business layer opens every service client from it.
    /// </summary>
    public interface IConfigurationBusiness
    {
        #region Registration

        /// <summary>
        /// Gets the binding of the registration service (anonymous sign-up of a root account).
        /// </summary>
        Binding RegistrationBinding { get; }

        /// <summary>
        /// Gets the address of the registration service.
        /// </summary>
        EndpointAddress RegistrationAddress { get; }

        #endregion Registration

        #region LicenseManagerProvider

        /// <summary>
        /// Gets the binding of the provider service (every operation of a signed-in account).
        /// </summary>
        Binding LicenseManagerProviderBinding { get; }

        /// <summary>
        /// Gets the address of the provider service.
        /// </summary>
        EndpointAddress LicenseManagerProviderAddress { get; }

        #endregion LicenseManagerProvider

        #region LicenseManagerDownload

        /// <summary>
        /// Gets the binding of the download service (streamed application files).
        /// </summary>
        Binding LicenseManagerDownloadBinding { get; }

        /// <summary>
        /// Gets the address of the download service.
        /// </summary>
        EndpointAddress LicenseManagerDownloadAddress { get; }

        #endregion LicenseManagerDownload
    }
}
