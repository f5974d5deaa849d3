using System;
using System.Runtime.Serialization;

namespace GarteRen.LicenseManager.Business.Exceptions
{
    /// <summary>
    /// The data of an account breaks a rule of the client (e.g. an empty name, a wrong current password);
    /// the message is meant for the user.
    /// </summary>
    [Serializable]
    public class AccountException : Exception
    {
        public AccountException(string message) : base(message) { }

        protected AccountException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
