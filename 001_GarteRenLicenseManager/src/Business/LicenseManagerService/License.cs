namespace GarteRen.LicenseManager.Business.LicenseManagerService
{
    /// <summary>
    /// What the client keeps with a license.
    /// </summary>
    public partial class License
    {
        /// <summary>
        /// Gets or sets the certificate of the license as downloaded from the service, to be installed.
        /// </summary>
        public byte[] CertificateRaw { get; set; }
    }
}
