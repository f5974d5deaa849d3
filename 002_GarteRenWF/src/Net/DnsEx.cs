using System;
using System.Net;
using System.Net.Sockets;

namespace GarteRen.WF.Net {
    /// <summary>
    /// Provides a set of common methods for the GarteRen.WF.Net.DnsEx class.
    /// </summary>
    public static class DnsEx {
        /// <summary>
        /// Iterates the specified array of System.Net.IPAddress objects and returns to the caller the first non-linked local, non-intranet IP.
        /// </summary>
        /// <param name="addr">An array of System.Net.IPAddress objects to iterate through.</param>
        /// <param name="ipAddress">When this method returns, this parameter receives the IP found in the array based on the rules above.</param>
        private static void FindOnlyOutsideHostIP4(IPAddress[] addr, out IPAddress ipAddress) {
            ipAddress = null;
            string ip = "";

            foreach (IPAddress a in addr) {
                if (!a.IsIPv6LinkLocal && a.AddressFamily == AddressFamily.InterNetwork) {
                    ip = a.ToString();

                    if (ip.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length == 4 && !ip.StartsWith("192.168") && !ip.StartsWith("169")) {
                        ipAddress = a;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Iterates the specified array of System.Net.IPAddress objects and returns to the caller the first non-linked local IP.
        /// </summary>
        /// <param name="addr">An array of System.Net.IPAddress objects to iterate through.</param>
        /// <param name="ipAddress">When this method returns, this parameter receives the IP found in the array based on the rules above.</param>
        private static void FindHostIP4(IPAddress[] addr, out IPAddress ipAddress) {
            ipAddress = null;
            string ip = "";

            foreach (IPAddress a in addr) {
                if (!a.IsIPv6LinkLocal && a.AddressFamily == AddressFamily.InterNetwork) {
                    ip = a.ToString();

                    if (ip.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).Length == 4 && !ip.StartsWith("169")) {
                        ipAddress = a;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the first IP version 4 address that does not contain a private IP address, this can ignore localhost (127.0.0.1) and it can ignore IPs that are bound to the operating system but not active.
        /// </summary>
        /// <param name="hostIP">Returns to the caller the host IP address.</param>
        public static void GetHostIP4(out string hostIP) {
            GetHostIP4(Dns.GetHostName(), out hostIP);
        }

        /// <summary>
        /// Gets the first IP version 4 address that does not contain a private IP address, this can ignore localhost (127.0.0.1) and it can ignore IPs that are bound to the operating system but not active.
        /// </summary>
        /// <param name="ipAddress">Returns to the caller the host IP address.</param>
        public static void GetHostIP4(out IPAddress ipAddress) {
            GetHostIP4(Dns.GetHostName(), out ipAddress);
        }

        /// <summary>
        /// Gets the first IP version 4 address that does not contain a private IP address, this can ignore localhost (127.0.0.1) and it can ignore IPs that are bound to the operating system but not active.
        /// </summary>
        /// <param name="hostNameOrAddress">The host to locate the address for.</param>
        /// <param name="hostIP">Returns to the caller the host IP address.</param>
        public static void GetHostIP4(string hostNameOrAddress, out string hostIP) {
            IPAddress ipAddress;
            GetHostIP4(hostNameOrAddress, out ipAddress);
            hostIP = ipAddress.ToString();
        }

        /// <summary>
        /// Gets the first IP version 4 address that does not contain a private IP address, this can ignore localhost (127.0.0.1) and it can ignore IPs that are bound to the operating system but not active.
        /// </summary>
        /// <param name="hostNameOrAddress">The host to locate the address for.</param>
        /// <param name="ipAddress">Returns to the caller the host IP address.</param>
        public static void GetHostIP4(string hostNameOrAddress, out IPAddress ipAddress) {
            GetHostIP4(hostNameOrAddress, out ipAddress, true);
        }

        /// <summary>
        /// Gets the first IP version 4 address that does not contain a private IP address, this can ignore localhost (127.0.0.1) and it can ignore IPs that are bound to the operating system but not active.
        /// </summary>
        /// <param name="hostNameOrAddress">The host to locate the address for.</param>
        /// <param name="ipAddress">Returns to the caller the host IP address.</param>
        /// <param name="ipOutside">If true, an attempt is made to locate an outside IP address and return it to the caller.</param>
        public static void GetHostIP4(string hostNameOrAddress, out IPAddress ipAddress, bool ipOutside) {
            ipAddress = null;
            IPAddress[] ips;
            ips = Dns.GetHostAddresses(hostNameOrAddress);

            if (ipOutside) {
                FindOnlyOutsideHostIP4(ips, out ipAddress);

                if (ipAddress == null) {
                    FindHostIP4(ips, out ipAddress);
                    return;
                }
            }
            else {
                FindHostIP4(ips, out ipAddress);
            }
        }
    }
}
