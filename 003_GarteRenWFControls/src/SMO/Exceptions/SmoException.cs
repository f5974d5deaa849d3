using System;
using System.Runtime.Serialization;

namespace GarteRen.WF.Controls.SMO.Exceptions
{
    /// <summary>
    /// An error of the SMO classes (not of the server: those stay SqlException).
    /// </summary>
    [Serializable]
    internal class SmoException : Exception
    {
        internal SmoException()
        {
        }

        internal SmoException(string message)
            : base(message)
        {
        }

        internal SmoException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected SmoException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// The connection handed to a SMO object is not open.
    /// </summary>
    [Serializable]
    internal sealed class ConnectionClosedException : SmoException
    {
        internal ConnectionClosedException()
            : base("The connection must be open.")
        {
        }
    }

    /// <summary>
    /// A property that the script needs has no value; the message names the property.
    /// </summary>
    [Serializable]
    internal sealed class PropertyNotSetException : SmoException
    {
        internal PropertyNotSetException(string propertyName)
            : base(string.Format(System.Globalization.CultureInfo.CurrentCulture, "The property '{0}' is not set.", propertyName))
        {
            PropertyName = propertyName;
        }

        internal string PropertyName { get; private set; }
    }

    /// <summary>
    /// The server's version does not support the operation.
    /// </summary>
    [Serializable]
    internal sealed class UnsupportedVersionException : SmoException
    {
        internal UnsupportedVersionException(string message)
            : base(message)
        {
        }
    }
}
