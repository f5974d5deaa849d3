/*
 * A language pack of an installed .NET Framework: one numeric LCID subkey of its registry key.
 */
using System;

namespace GarteRen.WF.Configuration
{
    /// <summary>
    /// A language pack of a .NET Framework installation.
    /// </summary>
    public class NetFrameworkCulture
    {
        /// <summary>
        /// The locale identifier, for example 1033.
        /// </summary>
        public int LCID { get; set; }

        /// <summary>
        /// The version recorded for the language pack.
        /// </summary>
        public Version Version { get; set; }
    }
}
