/*
 * Calls SMO's SmoApplication.EnumAvailableSqlServers through reflection, so the SMO assembly is
 * needed only at run time. The assembly, type and method are resolved on first use and cached in
 * static fields.
 */
using System;
using System.Data;
using System.Reflection;
using GarteRen.WF.Reflection;
using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.SqlServer.Server.Smo
{
    internal class SmoExecutor
    {
        private static Assembly _smoAssembly = null;
        private static Type _smoApplicationType = null;
        private static MethodInfo _enumAvailableSqlServers = null;

        /// <summary>
        /// Enumerates database servers than can be used as SMO objects or System.Data objects to connect.
        /// </summary>
        /// <returns></returns>
        public static DataTable EnumAvailableSqlServersInternal(bool localOnly)
        {
            // Each lookup assumes the one before it succeeded; SmoInfo calls this only after
            // IsSmoLoaded reports SMO as loaded.
            if (_smoAssembly == null)
            {
                _smoAssembly = GarteRen.WF.Reflection.AssemblyEx.GetAssembly("Microsoft.SqlServer.Smo");
            }

            if (_smoApplicationType == null)
            {
                _smoApplicationType = _smoAssembly.GetType("Microsoft.SqlServer.Management.Smo.SmoApplication");
            }

            if (_enumAvailableSqlServers == null)
            {
                _enumAvailableSqlServers = _smoApplicationType.GetMethod("EnumAvailableSqlServers", new Type[] { typeof(bool) });
            }

            // The target method is static, so the instance argument is null; its result is cast to
            // DataTable.
            return (DataTable)_enumAvailableSqlServers.Invoke(null, new object[] { localOnly });
        }
    }
}
