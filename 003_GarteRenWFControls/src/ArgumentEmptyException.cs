/*
 * Defines an argument exception for empty values whose default message is fetched from the
 * localized resources, while other constructors let callers supply their own message.
 */
#region Project Reference / NameSpace

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using GarteRen.WF.Controls.Globalization;
using GarteRen.WF.Globalization;

namespace GarteRen.WF {
#endregion
	[Serializable]
	internal class ArgumentEmptyException : ArgumentException {
		public ArgumentEmptyException() : base(ResourcesLanguage.GetString(ResourcesLanguage.ArgumentEmptyException)) { }

		public ArgumentEmptyException(String paramName) : base(ResourcesLanguage.GetString(ResourcesLanguage.ArgumentEmptyException), paramName) { }

		/// <summary>
		/// Rebuilds the exception from serialized data, which the Serializable attribute relies on
		/// during deserialization.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected ArgumentEmptyException(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public ArgumentEmptyException(string message, Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// The base call swaps the order, since ArgumentException takes the message before the
        /// parameter name.
        /// </summary>
        public ArgumentEmptyException(string paramName, string message) : base(message, paramName) { }
    }
}
