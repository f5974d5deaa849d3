using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading.Tasks;
using GarteRen.LicenseManager;
using System.Windows.Forms;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.Exceptions;
using Xunit;
using Resources = GarteRen.LicenseManager.Properties.Resources;

namespace GarteRen.Tests.LicenseManager
{
    public class MessageExceptionSelectorTests
    {
        /// <summary>
        /// A refused login (a security fault whose code says the credentials failed) and the program's own
        /// errors warn with their text; another security fault and an unexpected error show the error.
        /// </summary>
        [Fact]
        public void Errors_WarnOrShowTheError()
        {
            using (var owner = new Form { ShowInTaskbar = false })
            using (var controler = new LicenseGeneratorControler())
            {
                owner.Show();
                var refused = new FaultException(new FaultReason("denied"), new FaultCode("Sender", new FaultCode("FailedAuthentication", "")));
                Assert.Equal(new[] { Resources.Msg_Warning_InccorectLoginOrPassword },
                    Boxes.Answered(() => MessageExceptionSelector.Show(new MessageSecurityException("denied", refused), owner, controler)));
                Assert.Contains("clock skew", Boxes.Answered(() => MessageExceptionSelector.Show(new MessageSecurityException("clock skew"), owner, controler)).Single());
                Assert.Equal(new[] { "no licence" }, Boxes.Answered(() => MessageExceptionSelector.Show(new AccountException("no licence"), owner, controler)));
                Assert.Contains("boom", Boxes.Answered(() => MessageExceptionSelector.Show(new InvalidOperationException("boom"), owner, controler)).Single());
            }
        }

        /// <summary>
        /// A communication error of a controller whose window is closing shows nothing (a shown box
        /// would block: the call would not return).
        /// </summary>
        [Fact]
        public void CommunicationErrors_OfADisposedControler_AreNotShown()
        {
            var controler = new LicenseGeneratorControler();
            controler.Dispose();

            Exception[] errors = { new FaultException("refused"), new SocketException(), new WebException("lost"), new MessageSecurityException("denied") };
            foreach (Exception error in errors)
                Assert.True(Task.Run(() => MessageExceptionSelector.Show(error, null, controler)).Wait(5000), error.GetType().Name);
        }
    }
}
