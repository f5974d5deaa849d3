using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading.Tasks;
using GarteRen.LicenseManager;
using GarteRen.LicenseManager.Business.Controlers;
using Xunit;

namespace GarteRen.Tests.LicenseManager
{
    public class MessageExceptionSelectorTests
    {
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
