/*
 * Finds an assembly by its simple name, among the loaded ones first and then in the global
 * assembly cache and the application's folder.
 */
using System;
using System.IO;
using System.Reflection;

namespace GarteRen.WF.Reflection
{
    internal static class AssemblyEx
    {
        /// <summary>
        /// The assembly with the simple name, e.g. "Microsoft.SqlServer.Smo", or null when it can
        /// not be found.
        /// </summary>
        internal static Assembly GetAssembly(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (string.Equals(assembly.GetName().Name, name, StringComparison.OrdinalIgnoreCase))
                    return assembly;
            }
            try
            {
                return Assembly.LoadWithPartialName(name);
            }
            catch (FileLoadException)
            {
                return null;
            }
            catch (BadImageFormatException)
            {
                return null;
            }
        }

        internal static bool AssemblyExists(string name)
        {
            return GetAssembly(name) != null;
        }
    }
}
