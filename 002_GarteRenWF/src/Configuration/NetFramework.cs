/*
 * One installed .NET Framework entry, as NetFrameworkInformator reads it from one registry key:
 * its view, profile, version, service pack, install path, release and language packs.
 */
using System;
using System.Collections.Generic;

namespace GarteRen.WF.Configuration
{
    /// <summary>
    /// An installed .NET Framework.
    /// </summary>
    public class NetFramework
    {
        /// <summary>
        /// The registry view the entry was read from: X86 or X64.
        /// </summary>
        public Architecture Architecture { get; set; }

        /// <summary>
        /// The profile, from the name of the entry's subkey.
        /// </summary>
        public NetFrameworkVersionType VersionType { get; set; }

        /// <summary>
        /// The registry value Version.
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// The service pack; 0 when none is installed.
        /// </summary>
        public int SP { get; set; }

        /// <summary>
        /// The installation folder; null when the key has none.
        /// </summary>
        public string InstallPath { get; set; }

        /// <summary>
        /// The registry value Release (4.5 and later), or the code 1 to 4 of the versions 2.0, 3.0,
        /// 3.5 and 4.0.
        /// </summary>
        public int Release { get; set; }

        /// <summary>
        /// The language packs installed for this entry.
        /// </summary>
        public List<NetFrameworkCulture> Cultures { get; } = new List<NetFrameworkCulture>();
    }
}
