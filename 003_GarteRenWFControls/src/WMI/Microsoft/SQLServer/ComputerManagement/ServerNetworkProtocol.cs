/*
 * Describes one SQL Server server network protocol read from WMI, adding instance name and
 * multi-IP support to the shared fields. Instances are built by the generic loader in
 * NetworkProtocol, which sets Enabled directly from the WMI Enabled value. The public entry points
 * remove duplicates with NetworkProtocolComparer.
 */
namespace GarteRen.WF.Controls.WMI.Microsoft.SQLServer.ComputerManagement
{
    using System;
    using System.Linq;
    using System.Management;
    using System.Runtime.CompilerServices;

    [Serializable]
    internal class ServerNetworkProtocol : NetworkProtocol
    {
        private string _instanceName;
        private bool _multiIpConfigurationSupport;

        /// <summary>
        /// Non-public; the loader reaches it through Activator with non-public access allowed.
        /// </summary>
        internal ServerNetworkProtocol()
        {
        }

        /// <summary>
        /// Queries the local machine with default connection options.
        /// </summary>
        public static ServerNetworkProtocol[] GetServerNetworkProtocols()
        {
            return GetServerNetworkProtocols(Environment.MachineName, null);
        }

        public static ServerNetworkProtocol[] GetServerNetworkProtocols(string machineName, ConnectionOptions options)
        {
            return NetworkProtocol.GetNetworkProtocols<ServerNetworkProtocol>(machineName, options).Distinct<ServerNetworkProtocol>(new NetworkProtocolComparer<ServerNetworkProtocol>()).ToArray<ServerNetworkProtocol>();
        }

        /// <summary>
        /// Mirrors MachineName, which the loader sets to the server part of the WMI namespace path.
        /// </summary>
        public string ServerName
        {
            get
            {
                return base.MachineName;
            }
        }

        public string InstanceName
        {
            get
            {
                return this._instanceName;
            }
            internal set
            {
                if (this._instanceName != value)
                {
                    this._instanceName = value;
                }
            }
        }

        public bool MultiIpConfigurationSupport
        {
            get
            {
                return this._multiIpConfigurationSupport;
            }
            internal set
            {
                if (this._multiIpConfigurationSupport != value)
                {
                    this._multiIpConfigurationSupport = value;
                }
            }
        }
    }
}
