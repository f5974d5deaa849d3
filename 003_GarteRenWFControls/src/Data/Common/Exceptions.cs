/*
 * Exceptions of the SQL Server login data: an empty server name, login or password, passwords
 * that do not match, and an expired password. Without a message their texts come from the
 * library's resources.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using GarteRen.WF.Globalization;

namespace GarteRen.WF.Controls.Data.Common {
    /// <summary>
    /// Derives from ArgumentException, so a caller that catches ArgumentException for bad input
    /// also catches this one; ParamName stays unset.
    /// </summary>
    [Serializable]
    public class ServerNameEmptyException : ArgumentException {
        /// <summary>
        /// The message is looked up in the library resources under the key of the same name, so its
        /// language follows ResourcesLanguage.
        /// </summary>
        public ServerNameEmptyException()
            : base(ResourcesLanguage.GetString(ResourcesLanguage.ServerNameEmptyException)) {
        }

        public ServerNameEmptyException(string message)
            : base(message) {
        }

        /// <summary>
        /// Deserialization constructor that the [Serializable] attribute calls for: it restores the
        /// message and the other base state from info.
        /// </summary>
        protected ServerNameEmptyException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }

    [Serializable]
    public class LoginEmptyException : ArgumentException {
        /// <summary>
        /// As in the server-name case, the text comes from the resources under the key named after
        /// this type.
        /// </summary>
        public LoginEmptyException()
            : base(ResourcesLanguage.GetString(ResourcesLanguage.LoginEmptyException)) {
        }

        public LoginEmptyException(string message)
            : base(message) {
        }

        protected LoginEmptyException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }

    [Serializable]
    public class PasswordEmptyException : ArgumentException {
        public PasswordEmptyException()
            : base(ResourcesLanguage.GetString(ResourcesLanguage.PasswordEmptyException)) {
        }

        /// <summary>
        /// A given message is used as it is, with no resource lookup; only the parameterless form
        /// is localized.
        /// </summary>
        public PasswordEmptyException(string message)
            : base(message) {
        }

        protected PasswordEmptyException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }

    [Serializable]
    public class PasswordsNotMatchException : ArgumentException {
        /// <summary>
        /// Resource text under its own key, the same pattern as the empty-field exceptions above.
        /// </summary>
        public PasswordsNotMatchException()
            : base(ResourcesLanguage.GetString(ResourcesLanguage.PasswordsNotMatchException)) {
        }

        public PasswordsNotMatchException(string message)
            : base(message) {
        }

        protected PasswordsNotMatchException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// Counterparts of the password exceptions for the new password, each with its own resource
    /// key.
    /// </summary>
    [Serializable]
    public class NewPasswordEmptyException : ArgumentException {
        public NewPasswordEmptyException()
            : base(ResourcesLanguage.GetString(ResourcesLanguage.NewPasswordEmptyException)) {
        }

        public NewPasswordEmptyException(string message)
            : base(message) {
        }

        /// <summary>
        /// Protected so that a derived exception type can chain its own deserialization to it.
        /// </summary>
        protected NewPasswordEmptyException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }

    [Serializable]
    public class NewPasswordsNotMatchException : ArgumentException {
        public NewPasswordsNotMatchException()
            : base(ResourcesLanguage.GetString(ResourcesLanguage.NewPasswordsNotMatchException)) {
        }

        public NewPasswordsNotMatchException(string message)
            : base(message) {
        }

        protected NewPasswordsNotMatchException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// The server refused the login because its password has expired; the SqlException is the
    /// inner exception.
    /// </summary>
    [Serializable]
    public class PasswordAccountExpiredException : Exception {
        /// <summary>
        /// innerException must not be null, since its Message is read in the base call; the
        /// server's message becomes this exception's message.
        /// </summary>
        public PasswordAccountExpiredException(SqlException innerException)
            : base(innerException.Message, innerException) {
        }

        protected PasswordAccountExpiredException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }

    /// <summary>
    /// The server refused the login because its password must be changed first; the SqlException
    /// is the inner exception.
    /// </summary>
    [Serializable]
    public class PasswordAccountMustChangedException : Exception {
        /// <summary>
        /// Same precondition as the expired case: a null innerException fails when its Message is
        /// read, and the server's message is kept as this exception's text.
        /// </summary>
        public PasswordAccountMustChangedException(SqlException innerException)
            : base(innerException.Message, innerException) {
        }

        /// <summary>
        /// Protected deserialization constructor, kept like the one on every other [Serializable]
        /// type here.
        /// </summary>
        protected PasswordAccountMustChangedException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }
    }
}
