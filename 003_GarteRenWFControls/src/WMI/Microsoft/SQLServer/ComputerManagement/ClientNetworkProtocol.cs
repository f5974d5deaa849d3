/*
 * Describes one SQL Server client network protocol read from WMI. It adds the library file, order,
 * alias support and library version to the shared protocol fields. Instances come from the generic
 * loader in NetworkProtocol, which fills these fields and derives Enabled from Order. The public
 * entry points then use NetworkProtocolComparer to drop duplicates found in several management
 * namespaces. Two static tables translate between display names and short library names, and
 * SqlName applies the first table to the current DisplayName.
 */
namespace GarteRen.WF.Controls.WMI.Microsoft.SQLServer.ComputerManagement
{
    using GarteRen.WF.Data.SqlClient;
    using GarteRen.WF.Win32;
    using GarteRen.WF.Controls.Win32;
    using System;
    using System.Linq;
    using System.Management;
    using System.Runtime.CompilerServices;
    using System.Text;

    [Serializable]
    internal class ClientNetworkProtocol : NetworkProtocol
    {
        private string _dll;
        private long _order;
        private bool _supportAlias;
        private Version _version;

        internal ClientNetworkProtocol()
        {
        }

        /// <summary>
        /// Builds an instance by hand. Enabled is not derived here, so it stays false whatever
        /// order is given.
        /// </summary>
        internal ClientNetworkProtocol(string name, string displayName, int order)
        {
            base.Name = name;
            base.DisplayName = displayName;
            this.Order = order;
        }

        /// <summary>
        /// Reads the ProtocolOrder value from the client registry key for the instance's major
        /// version. Major version 8 uses the SuperSocketNetLib subkey. A higher major version N
        /// uses SNI followed by N and ".0", so 10 gives SNI10.0. A lower major version returns an
        /// empty array without reading the registry.
        /// </summary>
        private static string[] GetActiveProtocolsFromRegistry(ServerInstanceInfo serverInstanceInfo)
        {
            string str = "";
            string name = "ProtocolOrder";
            string str3 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\MSSQLServer\\Client\\";
            if (serverInstanceInfo.Version.Major == 8)
            {
                str = str3 + "\\SuperSocketNetLib";
            }
            else
            {
                if (serverInstanceInfo.Version.Major <= 8)
                {
                    return new string[0];
                }
                str = string.Format(str3 + "\\SNI{0}.0", serverInstanceInfo.Version.Major);
            }
            object obj2 = RegistryEx.GetRegistryValue(str, name, null, true);
            // A multi-string value is returned as is. A binary value is split on NUL characters
            // into names, but only when the platform is Win32Windows. Every other value type or
            // platform, and any decoding failure, falls through to the empty array.
            if (obj2 != null)
            {
                string fullName = obj2.GetType().FullName;
                if (fullName == "System.String[]")
                {
                    return (string[]) obj2;
                }
                if (fullName == "System.Byte[]")
                {
                    try
                    {
                        if (Environment.OSVersion.Platform == PlatformID.Win32Windows)
                        {
                            return Encoding.ASCII.GetString((byte[]) obj2).Split("\0".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        }
                    }
                    catch (System.Text.DecoderFallbackException)
                    {
                    }
                    catch (System.ArgumentException)
                    {
                    }
                    catch (System.InvalidOperationException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Looks up a display name case-insensitively and returns its short library name, so
        /// "tcp/ip" gives dbmssocn. An unknown or null name gives an empty string.
        /// </summary>
        internal static string ConvertToSqlName(string displayName)
        {
            if (StringComparer.OrdinalIgnoreCase.Equals(displayName, "Named Pipes"))
            {
                return "dbnmpntw";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(displayName, "Shared Memory"))
            {
                return "dbmslpcn";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(displayName, "TCP/IP"))
            {
                return "dbmssocn";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(displayName, "VIA"))
            {
                return "dbmsgnet";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(displayName, "AppleTalk"))
            {
                return "dbmsadsn";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(displayName, "IPX/SPX"))
            {
                return "dbmsspxn";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(displayName, "Multiprotocol"))
            {
                return "dbmsrpcn";
            }
            return "";
        }

        /// <summary>
        /// Inverse of ConvertToSqlName over the same seven pairs, also case-insensitive, so
        /// dbmssocn maps back to TCP/IP. Unknown names give an empty string.
        /// </summary>
        internal static string ConvertToDisplayName(string sqlName)
        {
            if (StringComparer.OrdinalIgnoreCase.Equals(sqlName, "dbnmpntw"))
            {
                return "Named Pipes";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(sqlName, "dbmslpcn"))
            {
                return "Shared Memory";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(sqlName, "dbmssocn"))
            {
                return "TCP/IP";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(sqlName, "dbmsgnet"))
            {
                return "VIA";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(sqlName, "dbmsadsn"))
            {
                return "AppleTalk";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(sqlName, "dbmsspxn"))
            {
                return "IPX/SPX";
            }
            if (StringComparer.OrdinalIgnoreCase.Equals(sqlName, "dbmsrpcn"))
            {
                return "Multiprotocol";
            }
            return "";
        }

        internal void ChangeDisplayName(string newDisplayName)
        {
            base.DisplayName = newDisplayName;
        }

        /// <summary>
        /// Queries the local machine with default connection options.
        /// </summary>
        public static ClientNetworkProtocol[] GetClientNetworkProtocols()
        {
            return GetClientNetworkProtocols(Environment.MachineName, null);
        }

        public static ClientNetworkProtocol[] GetClientNetworkProtocols(string machineName, ConnectionOptions options)
        {
            // A protocol found in several ComputerManagement namespaces comes back once per
            // namespace. Distinct keeps one item from each group whose compared fields all match.
            return NetworkProtocol.GetNetworkProtocols<ClientNetworkProtocol>(machineName, options).Distinct<ClientNetworkProtocol>(new NetworkProtocolComparer<ClientNetworkProtocol>()).ToArray<ClientNetworkProtocol>();
        }

        public string DLL
        {
            get
            {
                return this._dll;
            }
            internal set
            {
                if (this._dll != value)
                {
                    this._dll = value;
                }
            }
        }

        /// <summary>
        /// Comes from the WMI ProtocolOrder value. The loader treats a value above zero as enabled,
        /// and treats zero, including a missing value, as disabled.
        /// </summary>
        public long Order
        {
            get
            {
                return this._order;
            }
            internal set
            {
                if (this._order != value)
                {
                    this._order = value;
                }
            }
        }

        public bool SupportAlias
        {
            get
            {
                return this._supportAlias;
            }
            internal set
            {
                if (this._supportAlias != value)
                {
                    this._supportAlias = value;
                }
            }
        }

        /// <summary>
        /// Set from a matching ClientNetLibInfo entry. It stays null when no entry matches both the
        /// library file and the protocol name.
        /// </summary>
        public Version Version
        {
            get
            {
                return this._version;
            }
            internal set
            {
                if (this._version != value)
                {
                    this._version = value;
                }
            }
        }

        /// <summary>
        /// Derived on each read, so it follows ChangeDisplayName. A display name outside the table
        /// gives an empty string.
        /// </summary>
        public string SqlName
        {
            get
            {
                return ConvertToSqlName(base.DisplayName);
            }
        }
    }
}
