/*
 * Looks up localized strings by key in the System.Security resources of the assembly that defines
 * SecurityManager, using the current UI culture.
 */
using System.Resources;
using System.Security;

namespace GarteRen.WF.Security
{
    internal static class SecurityResources
    {
        private static ResourceManager _resourceManager;

        internal static string GetResourceString(string key)
        {
            return _resourceManager.GetString(key, null);
        }

        static SecurityResources()
        {
            SecurityResources._resourceManager = new ResourceManager("System.Security", typeof(SecurityManager).Assembly);
        }
    }
}
