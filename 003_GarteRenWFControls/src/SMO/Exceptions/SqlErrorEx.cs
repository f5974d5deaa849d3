/*
 * Builds ADO.NET SqlClient error objects that have no public constructors, using reflection to
 * reach non-public members of SqlErrorCollection, SqlException and SqlInfoMessageEventArgs. The
 * members are looked up once into static fields; the two extension methods first wrap one SqlError
 * in a collection and an exception, and then, if requested, in info-message event arguments.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;

namespace GarteRen.WF.Controls.SMO.Exceptions
{
    internal static class SqlErrorEx
    {
        #region Fields

        /// <summary>
        /// Matches public and non-public, instance and static members, with case-insensitive names.
        /// </summary>
        private const BindingFlags DEFAULT_BINDING_FLAGS = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static;

        private static ConstructorInfo ciSqlErrorCollection = typeof(SqlErrorCollection).GetConstructor(DEFAULT_BINDING_FLAGS, System.Type.DefaultBinder, new System.Type[0], null);
        private static MethodInfo miAdd = typeof(SqlErrorCollection).GetMethod("Add", DEFAULT_BINDING_FLAGS, System.Type.DefaultBinder, new Type[] { typeof(SqlError) }, null);
        private static MethodInfo miCreateException = typeof(SqlException).GetMethod("CreateException", DEFAULT_BINDING_FLAGS, System.Type.DefaultBinder, new Type[] { typeof(SqlErrorCollection), typeof(string) }, null);
        private static ConstructorInfo ciSqlInfoMessageEventArgs = typeof(SqlInfoMessageEventArgs).GetConstructor(DEFAULT_BINDING_FLAGS, System.Type.DefaultBinder, new Type[] { typeof(SqlException) }, null);

        #endregion

        #region Internal Methods

        /// <summary>
        /// Wraps a single SqlError in a new collection and passes it to the static CreateException,
        /// along with the connection's server version string.
        /// </summary>
        internal static SqlException ConvertToSqlException(this SqlError sqlError, DbConnection connection)
        {
            SqlErrorCollection sqlErrorCollection = (SqlErrorCollection)ciSqlErrorCollection.Invoke(null);
            miAdd.Invoke(sqlErrorCollection, new object[] { sqlError });

            return (SqlException)miCreateException.Invoke(null, new object[] { sqlErrorCollection, connection.ServerVersion });
        }

        /// <summary>
        /// Reuses ConvertToSqlException and hands the resulting exception to the event-args
        /// constructor, giving the same object an InfoMessage handler would receive.
        /// </summary>
        internal static SqlInfoMessageEventArgs CreateSqlInfoMessageEventArgs(this SqlError sqlError, DbConnection connection)
        {
            SqlException sqlException = ConvertToSqlException(sqlError, connection);

            return (SqlInfoMessageEventArgs)ciSqlInfoMessageEventArgs.Invoke(new object[] { sqlException });
        }

        #endregion
    }
}
