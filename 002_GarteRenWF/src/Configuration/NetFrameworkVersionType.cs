/*
 * The profile of a .NET Framework installation. The names are the registry subkey names under
 * NDP\v4 (and under the older version keys) that NetFrameworkInformator parses, ignoring case.
 */
namespace GarteRen.WF.Configuration
{
    /// <summary>
    /// Profile of a .NET Framework installation.
    /// </summary>
    public enum NetFrameworkVersionType
    {
        /// <summary>
        /// No profile: the version is recorded on the version key itself.
        /// </summary>
        None,
        /// <summary>
        /// The Client Profile.
        /// </summary>
        Client,
        /// <summary>
        /// The full framework.
        /// </summary>
        Full
    }
}
