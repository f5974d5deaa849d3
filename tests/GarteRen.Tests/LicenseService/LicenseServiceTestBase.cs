using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarteRen.LicenseManager;
using GarteRen.LicenseManager.Business;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Global;
using GarteRen.LicenseService.Stub;
using Xunit;
using Binding = System.ServiceModel.Channels.Binding;
using Service = GarteRen.LicenseService.Stub.LicenseService;

namespace GarteRen.Tests.LicenseService
{
    /// <summary>
    /// The licence service's endpoints on this machine, at a port free at run time: the registration
    /// anonymous, the provider and the download with HTTP Basic credentials, the download streamed as text.
    /// </summary>
    internal class StubEndpoints : IConfigurationBusiness
    {
        public StubEndpoints()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var provider = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly) { MaxReceivedMessageSize = 524288 };
            provider.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            var download = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly)
            {
                MaxReceivedMessageSize = int.MaxValue,
                MessageEncoding = WSMessageEncoding.Text,
                TransferMode = TransferMode.Streamed
            };
            download.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;

            RegistrationBinding = new BasicHttpBinding();
            RegistrationAddress = new EndpointAddress($"http://127.0.0.1:{port}/Registration");
            LicenseManagerProviderBinding = provider;
            LicenseManagerProviderAddress = new EndpointAddress($"http://127.0.0.1:{port}/Provider");
            LicenseManagerDownloadBinding = download;
            LicenseManagerDownloadAddress = new EndpointAddress($"http://127.0.0.1:{port}/Download");
        }

        public Binding RegistrationBinding { get; }
        public EndpointAddress RegistrationAddress { get; }
        public Binding LicenseManagerProviderBinding { get; }
        public EndpointAddress LicenseManagerProviderAddress { get; }
        public Binding LicenseManagerDownloadBinding { get; }
        public EndpointAddress LicenseManagerDownloadAddress { get; }
    }

    /// <summary>
    /// Each test gets its own stand-in of the licence service, with the root account "jan" (password
    /// "secret"), and the business layer pointed at it; the shared session is signed out afterwards.
    /// </summary>
    public abstract class LicenseServiceTestBase : IDisposable
    {
        internal const string Root = "jan";
        internal const string Password = "secret";

        private readonly LicenseServiceHost _host;

        protected LicenseServiceTestBase()
        {
            var endpoints = new StubEndpoints();
            Service = new Service(Root, "jan@example.com", Password);
            _host = new LicenseServiceHost(Service, endpoints);
            Configuration.Instance(endpoints);
        }

        internal Service Service { get; }

        /// <summary>
        /// Signs the root account in through the main window's controller, as FrmMain does.
        /// </summary>
        internal static async Task<MainControler> SignIn()
        {
            var controler = new MainControler();
            await controler.Singin(Root, Password);
            return controler;
        }

        /// <summary>
        /// Hands the error to <see cref="MessageExceptionSelector"/> as a window does and returns the caption
        /// and the text of the box it shows, closing the box at once (Mono's message box is a form of the
        /// thread; its text is the form's field msgbox_text); <see langword="null"/> when no box is shown.
        /// </summary>
        internal static string[] ShownBox(Exception error, IBaseControler controler)
        {
            string[] shown = null;
            var thread = new Thread(() =>
            {
                using (var owner = new Form { ShowInTaskbar = false })
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form != owner);
                        if (box == null)
                            return;

                        timer.Stop();
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        shown = new[] { box.Text, (string)text?.GetValue(box) };
                        box.Close();
                    };
                    owner.Shown += (sender, e) =>
                    {
                        timer.Start();
                        MessageExceptionSelector.Show(error, owner, controler);
                        owner.Close();
                    };
                    Application.Run(owner);
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(30000), "The box was not closed.");
            return shown;
        }

        public void Dispose()
        {
            Session.SignOut();
            _host.Dispose();
        }
    }
}
