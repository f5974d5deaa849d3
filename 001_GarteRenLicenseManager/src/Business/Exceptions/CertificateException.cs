using System;
using System.Runtime.Serialization;

namespace GarteRen.LicenseManager.Business.Exceptions
{
    /// <summary>
    /// The certificate of a license cannot be had or installed; the message is meant for the user.
    /// </summary>
    [Serializable]
    public class CertificateException : Exception
    {
        public CertificateException(string message) : base(message) { }

        protected CertificateException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
