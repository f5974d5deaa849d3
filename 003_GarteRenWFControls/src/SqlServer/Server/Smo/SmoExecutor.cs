/*
 * Calls SmoApplication.EnumAvailableSqlServers through reflection, so this code compiles without a
 * reference to the SMO assembly. The assembly, the type and the method are each resolved on first
 * use and cached in static fields without locking, then reused by later calls.
 */
using GarteRen.WF.Controls.Reflection;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;

namespace GarteRen.WF.Controls.SqlServer.Server.Smo
{
    class SmoExecutor
    {
        #region Fields

        static Assembly _smoAssembly;
        static Type _smoApplicationType;

        static MethodInfo _enumAvailableSqlServers;

        #endregion

        #region Public Methods

        public static DataTable EnumAvailableSqlServersInternal(bool localOnly)
        {
            if (_smoAssembly == null)
            {
                _smoAssembly = AssemblyEx.GetAssembly("Microsoft.SqlServer.Smo");
            }

            if (_smoApplicationType == null)
            {
                _smoApplicationType = _smoAssembly.GetType("Microsoft.SqlServer.Management.Smo.SmoApplication");
            }

            if (_enumAvailableSqlServers == null)
            {
                _enumAvailableSqlServers = _smoApplicationType.GetMethod("EnumAvailableSqlServers", new Type[] { typeof(bool) });
            }

            // Invokes the static method with localOnly and casts its result to the DataTable of
            // servers it returns.
            return (DataTable)_enumAvailableSqlServers.Invoke(null, new object[] { localOnly });
        }

        #endregion
    }
}
