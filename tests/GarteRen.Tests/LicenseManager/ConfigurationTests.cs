/*
 * Points the business layer's configuration at a loopback port that accepts TCP connections but
 * never answers, so a licence-creation request stays pending. The test then checks that aborting
 * the request ends it with an exception and leaves the controller cancelled and no longer waiting.
 * LocalConfiguration puts all three endpoints on that one port and gives them one
 * BasicHttpBinding. The configuration goes to the static Configuration.Instance before the
 * controller is built and the request starts.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using Xunit;

namespace GarteRen.Tests.LicenseManager
{
    /// <summary>
    /// The service's endpoints on this machine: every binding a BasicHttpBinding, every address on 127.0.0.1.
    /// </summary>
    internal class LocalConfiguration : IConfigurationBusiness
    {
        /// <summary>
        /// One binding instance is returned by all three binding properties.
        /// </summary>
        private readonly Binding _binding = new BasicHttpBinding();

        public LocalConfiguration(int port)
        {
            RegistrationAddress = new EndpointAddress($"http://127.0.0.1:{port}/Registration");
            LicenseManagerProviderAddress = new EndpointAddress($"http://127.0.0.1:{port}/Provider");
            LicenseManagerDownloadAddress = new EndpointAddress($"http://127.0.0.1:{port}/Download");
        }

        public Binding RegistrationBinding => _binding;
        public EndpointAddress RegistrationAddress { get; }
        public Binding LicenseManagerProviderBinding => _binding;
        public EndpointAddress LicenseManagerProviderAddress { get; }
        public Binding LicenseManagerDownloadBinding => _binding;
        public EndpointAddress LicenseManagerDownloadAddress { get; }
    }

    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so no other test in
    /// Business.Configuration runs while this one has set the static configuration.
    /// </summary>
    [Collection("Business.Configuration")]
    public class ConfigurationTests
    {
        [Fact]
        public async Task AbortAsync_EndsAWaitingRequest_AsCancelled()
        {
            // Port 0 lets the operating system pick a free port; the chosen port is then read back
            // from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Configuration.Instance(new LocalConfiguration(((IPEndPoint)listener.LocalEndpoint).Port));
                using (var controler = new LicenseGeneratorControler { Subscription = new Subscription { IdSubscription = 1 } })
                {
                    Task<License> request = controler.CreateLicense();
                    // Once the client is accepted the request has reached the listener, which
                    // never replies, so the controller is still waiting.
                    using (await listener.AcceptTcpClientAsync())
                    {
                        Assert.True(controler.IsWaitingForResponse);
                        await controler.AbortAsync();

                        // ThrowsAnyAsync also accepts derived types, so the exact exception the
                        // abort produces is not pinned down.
                        await Assert.ThrowsAnyAsync<Exception>(() => request);
                        Assert.True(controler.IsRequestCancelled);
                        Assert.False(controler.IsWaitingForResponse);
                    }
                }
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                listener.Stop();
            }
        }
    }
}
