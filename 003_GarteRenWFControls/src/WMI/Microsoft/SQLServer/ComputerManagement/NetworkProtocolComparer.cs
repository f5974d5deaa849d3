/*
 * Defines value equality for network protocols so that Distinct can drop entries repeated across
 * several WMI namespaces. Two protocols are equal when the shared fields and every field of their
 * concrete type match. The hash XORs those same fields, so equal protocols hash alike.
 */
namespace GarteRen.WF.Controls.WMI.Microsoft.SQLServer.ComputerManagement
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class NetworkProtocolComparer<T> : IEqualityComparer<T> where T: NetworkProtocol
    {
        public bool Equals(T x, T y)
        {
            // The same reference, or two nulls, counts as equal before any field is read.
            if (x == y)
            {
                return true;
            }
            if ((x == null) || (y == null))
            {
                return false;
            }
            bool flag = ((((x.DisplayName == y.DisplayName) && (x.Enabled == y.Enabled)) && ((x.IsLocal == y.IsLocal) && (x.MachineName == y.MachineName))) && (x.Name == y.Name));
            // A mismatch in the shared fields returns false before the type check. The
            // NotSupportedException below is therefore reached only when those fields match.
            if (!flag)
            {
                return flag;
            }
            if (typeof(T) == typeof(ClientNetworkProtocol))
            {
                ClientNetworkProtocol protocol = (ClientNetworkProtocol) (object) x;
                ClientNetworkProtocol protocol2 = (ClientNetworkProtocol) (object) y;
                // Version is compared with its overloaded equality operator, so two separate
                // Version objects with the same components are equal.
                flag = ((protocol.DLL == protocol2.DLL) && (protocol.Order == protocol2.Order)) && ((protocol.SupportAlias == protocol2.SupportAlias) && (protocol.Version == protocol2.Version));
            }
            else if (typeof(T) == typeof(ServerNetworkProtocol))
            {
                ServerNetworkProtocol protocol3 = (ServerNetworkProtocol) (object) x;
                ServerNetworkProtocol protocol4 = (ServerNetworkProtocol) (object) y;
                flag = (protocol3.InstanceName == protocol4.InstanceName) && (protocol3.MultiIpConfigurationSupport == protocol4.MultiIpConfigurationSupport) && (protocol3.ServerName == protocol4.ServerName);
            }
            else
            {
                throw new NotSupportedException();
            }
            return flag;
        }

        /// <summary>
        /// Null hashes to zero, and null string or Version fields contribute zero instead of
        /// throwing. Unlike Equals, an unsupported T always throws here, so Distinct fails as soon
        /// as it hashes the first item.
        /// </summary>
        public int GetHashCode(T protocol)
        {
            if (protocol == null)
            {
                return 0;
            }
            int num = (((((protocol.MachineName == null) ? 0 : protocol.MachineName.GetHashCode()) ^ protocol.IsLocal.GetHashCode()) ^ ((protocol.Name == null) ? 0 : protocol.Name.GetHashCode())) ^ ((protocol.DisplayName == null) ? 0 : protocol.DisplayName.GetHashCode())) ^ protocol.Enabled.GetHashCode();
            if (typeof(T) == typeof(ClientNetworkProtocol))
            {
                ClientNetworkProtocol protocol2 = (ClientNetworkProtocol) (object) protocol;
                num ^= ((((protocol2.DLL == null) ? 0 : protocol2.DLL.GetHashCode()) ^ protocol2.Order.GetHashCode()) ^ protocol2.SupportAlias.GetHashCode()) ^ ((protocol2.Version == null) ? 0 : protocol2.Version.GetHashCode());
            }
            else if (typeof(T) == typeof(ServerNetworkProtocol))
            {
                ServerNetworkProtocol protocol3 = (ServerNetworkProtocol) (object) protocol;
                num ^= (((protocol3.InstanceName == null) ? 0 : protocol3.InstanceName.GetHashCode()) ^ protocol3.MultiIpConfigurationSupport.GetHashCode()) ^ ((protocol3.ServerName == null) ? 0 : protocol3.ServerName.GetHashCode());
            }
            else
            {
                throw new NotSupportedException();
            }
            return num;
        }
    }
}
