using System;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.WF.Controls;
using Xunit;
using License = GarteRen.LicenseManager.Business.LicenseManagerService.License;

namespace GarteRen.Tests.LicenseService
{
    /// <summary>
    /// What the stand-in always refuses: a licence, a certificate, an application file.
    /// </summary>
    [Collection("Business.Configuration")]
    public class LicenseIssuingTests : LicenseServiceTestBase
    {
        /// <summary>
        /// FrmLicenseGenerator's request and FrmMain's certificate download are refused, and the windows
        /// show the refusal as a warning.
        /// </summary>
        [Fact]
        public async Task CreateLicense_AndGetCertificate_AreRefused_AndShownAsWarnings()
        {
            Subscription subscription = Service.AddSubscription(Root, "Pro", 30, 2);
            Service.AddLicense(subscription.IdSubscription, Root, CertificateStatuses.WaitingForCertificate);
            using (MainControler main = await SignIn())
            {
                subscription = Assert.Single(main.Subscriptions);
                using (var controler = new LicenseGeneratorControler { Subscription = subscription })
                {
                    FaultException refusal = await Assert.ThrowsAnyAsync<FaultException>(() => controler.CreateLicense());
                    Assert.Equal(new[] { "", refusal.Message }, ShownBox(refusal, controler));
                }

                License license = Assert.Single(subscription.Licenses);
                FaultException refused = await Assert.ThrowsAnyAsync<FaultException>(() => main.GetCertificateRaw(license));
                Assert.Null(license.CertificateRaw);
                Assert.Equal(new[] { "", refused.Message }, ShownBox(refused, main));
            }
        }

        /// <summary>
        /// The Downloads panel: a downloader of an application of the service raises DownloadClick, which
        /// FrmMain hands to the controller; the service refuses and no file is left.
        /// </summary>
        [Fact]
        public async Task DownloadApplication_IsRefused_AndLeavesNoFile()
        {
            ApplicationItem application = Service.AddApplication("Manager", "1.0", "The manager", null);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Exception refusal = null;
                SynchronizationContext context = SynchronizationContext.Current;
                using (MainControler controler = await SignIn())
                using (var downloader = new Downloader { ApplicationId = application.ProductId.ToString().ToUpper() })
                {
                    // Mono's controls put their own context on the thread, which posts to the process's first
                    // window thread: this test keeps its own.
                    SynchronizationContext.SetSynchronizationContext(context);
                    downloader.DownloadClick += async (sender, e) =>
                    {
                        try
                        {
                            await controler.Download(e);
                        }
                        catch (Exception ex)
                        {
                            e.CancellationToken.Cancel();
                            refusal = ex;
                        }
                    };
                    // What a click does once the folder is chosen.
                    MethodInfo download = typeof(Downloader).GetMethod("Download", BindingFlags.Instance | BindingFlags.NonPublic);
                    await (Task)download.Invoke(downloader, new object[] { folder });
                }

                Assert.IsAssignableFrom<FaultException>(refusal);
                Assert.Empty(Directory.GetFiles(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
