/*
 * Loads SQL Server network protocol settings from WMI into typed objects and holds the fields
 * shared by client and server protocols. The machine-level loader finds every ComputerManagement
 * namespace under root\Microsoft\SqlServer and, in each one, queries the WMI class named after the
 * requested type. It hands each searcher to the per-searcher loader, which copies WMI properties
 * onto a new instance. For client protocols it then attaches library versions from
 * ClientNetLibInfo, and for both types it stamps the machine name and locality. Only
 * ClientNetworkProtocol and ServerNetworkProtocol are accepted, and each subclass wraps the loader
 * and removes duplicates.
 */
namespace GarteRen.WF.Controls.WMI.Microsoft.SQLServer.ComputerManagement
{
    using GarteRen.WF.Data.SqlClient;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Runtime.CompilerServices;

    [Serializable, DefaultProperty("DisplayName")]
    internal abstract class NetworkProtocol
    {
        private string _machineName;
        private bool _isLocal;
        private string _name;
        private string _displayName;
        private bool _enabled;

        protected NetworkProtocol()
        {
        }

        /// <summary>
        /// Each returned WMI object is disposed after its properties are copied, and the collection
        /// is disposed after the loop.
        /// </summary>
        protected static T[] GetNetworkProtocols<T>(ManagementObjectSearcher managementObjectSearcher) where T: NetworkProtocol
        {
            List<T> list = new List<T>();
            using (ManagementObjectCollection results = managementObjectSearcher.Get())
            foreach (ManagementObject obj2 in results)
            using (obj2)
            {
                // Passing true allows the non-public parameterless constructors that both
                // subclasses declare.
                T item = (T) Activator.CreateInstance(typeof(T), true);
                foreach (PropertyData data in obj2.Properties)
                {
                    // Property names are matched in lower case, so WMI casing does not matter, and
                    // unrecognized properties are ignored. A subclass-only field is set only when
                    // T is exactly that subclass. Null values become an empty string, zero or
                    // false.
                    switch (data.Name.ToLower())
                    {
                        case "protocolname":
                            item.Name = ObjectEx.IsNull(data.Value) ? "" : data.Value.ToString();
                            break;

                        case "protocoldisplayname":
                            item.DisplayName = ObjectEx.IsNull(data.Value) ? "" : data.Value.ToString();
                            break;

                        case "protocoldll":
                            if (typeof(T) == typeof(ClientNetworkProtocol))
                            {
                                ((ClientNetworkProtocol) (object) item).DLL = ObjectEx.IsNull(data.Value) ? "" : data.Value.ToString();
                            }
                            break;

                        case "protocolorder":
                            if (typeof(T) == typeof(ClientNetworkProtocol))
                            {
                                ((ClientNetworkProtocol) (object) item).Order = ObjectEx.IsNull(data.Value) ? ((long) 0L) : Convert.ToInt64(Convert.ToUInt32(data.Value));
                            }
                            break;

                        case "supportalias":
                            if (typeof(T) == typeof(ClientNetworkProtocol))
                            {
                                ((ClientNetworkProtocol) (object) item).SupportAlias = !ObjectEx.IsNull(data.Value) && Convert.ToBoolean(data.Value);
                            }
                            break;

                        case "instancename":
                            if (typeof(T) == typeof(ServerNetworkProtocol))
                            {
                                ((ServerNetworkProtocol) (object) item).InstanceName = ObjectEx.IsNull(data.Value) ? "" : data.Value.ToString();
                            }
                            break;

                        case "multiipconfigurationsupport":
                            if (typeof(T) == typeof(ServerNetworkProtocol))
                            {
                                ((ServerNetworkProtocol) (object) item).MultiIpConfigurationSupport = !ObjectEx.IsNull(data.Value) && Convert.ToBoolean(data.Value);
                            }
                            break;

                        case "enabled":
                            if (typeof(T) == typeof(ServerNetworkProtocol))
                            {
                                ((ServerNetworkProtocol) (object) item).Enabled = !ObjectEx.IsNull(data.Value) && Convert.ToBoolean(data.Value);
                            }
                            break;
                    }
                }
                list.Add(item);
            }
            return list.ToArray();
        }

        /// <summary>
        /// A null machine name returns an empty array before the type check. An unsupported T
        /// throws NotSupportedException, because that check sits outside the try block. Any WMI,
        /// parsing or other failure inside the try is swallowed, and the protocols gathered up to
        /// that point are returned.
        /// </summary>
        protected static T[] GetNetworkProtocols<T>(string machineName, ConnectionOptions options) where T: NetworkProtocol
        {
            List<T> list = new List<T>();
            if (machineName == null)
            {
                return list.ToArray();
            }
            if ((typeof(T) != typeof(ClientNetworkProtocol)) && (typeof(T) != typeof(ServerNetworkProtocol)))
            {
                throw new NotSupportedException();
            }
            machineName = ServerInstanceInfo.NormalizeName(machineName);
            try
            {
                ManagementScope scope = new ManagementScope(new ManagementPath(string.Format("\\\\{0}\\root\\Microsoft\\SqlServer", machineName)), options);
                // Every namespace whose name starts with ComputerManagement is read, so a machine
                // with several such namespaces yields protocols from each.
                ObjectQuery query = new ObjectQuery("SELECT * FROM __Namespace WHERE Name LIKE 'ComputerManagement%'");
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
                using (ManagementObjectCollection results = searcher.Get())
                {
                    foreach (ManagementObject obj2 in results)
                    using (obj2)
                    {
                        // The WMI class name is taken from the C# type name. The two subclasses
                        // must therefore keep the names ClientNetworkProtocol and
                        // ServerNetworkProtocol to match the WMI classes.
                        string queryString = string.Format("SELECT * FROM {0}", typeof(T).Name);
                        // Builds \\server\namespacePath\name for the found namespace. For example,
                        // a namespace named ComputerManagementX on SRV gives
                        // \\SRV\root\Microsoft\SqlServer\ComputerManagementX.
                        ManagementScope managementScope = new ManagementScope(new ManagementPath(string.Format("\\\\{0}\\{1}\\{2}", obj2.Path.Server, obj2.Path.NamespacePath, obj2.GetPropertyValue("Name"))), options);
                        ObjectQuery query3 = new ObjectQuery(queryString);
                        using (ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(managementScope, query3))
                        {
                            list.AddRange(GetNetworkProtocols<T>(searcher2));
                        }
                        if (typeof(T) == typeof(ClientNetworkProtocol))
                        {
                            ObjectQuery query4 = new ObjectQuery("SELECT * FROM ClientNetLibInfo");
                            string fileName = "";
                            string protocolName = "";
                            string version = "";
                            using (ManagementObjectSearcher searcher3 = new ManagementObjectSearcher(managementScope, query4))
                            using (ManagementObjectCollection results3 = searcher3.Get())
                            {
                                foreach (ManagementObject obj3 in results3)
                                {
                                    using (obj3)
                                    {
                                        // An entry matches a protocol when its lower-cased file
                                        // name without extension equals the protocol's DLL and its
                                        // protocol name equals the protocol's Name, both compared
                                        // case-insensitively. So FileName Lib.dll with
                                        // ProtocolName tcp matches DLL lib with Name TCP. A null
                                        // FileName or an unparsable Version throws and ends the
                                        // load through the outer catch.
                                        fileName = Path.GetFileNameWithoutExtension(obj3.GetPropertyValue("FileName").ToString().ToLower());
                                        protocolName = obj3.GetPropertyValue("ProtocolName").ToString().ToLower();
                                        version = obj3.GetPropertyValue("Version").ToString();
                                        // ToList runs the filter at once, so the captured
                                        // fileName, protocolName and version belong to the current
                                        // entry. The filter scans the whole list, including
                                        // protocols from earlier namespaces.
                                        list.Where<T>(item => (((ClientNetworkProtocol) (object) item).DLL.ToLower() == fileName) && (item.Name.ToLower() == protocolName)).ToList<T>().ForEach(delegate (T item) {
                                            ((ClientNetworkProtocol) (object) item).Version = new Version(version);
                                        });
                                    }
                                }
                            }
                        }
                        bool isLocal = ServerInstanceInfo.NamesMeanTheSame(obj2.Path.Server, Environment.MachineName);
                        // Runs over the whole accumulated list, so items from earlier namespaces
                        // are stamped again with this namespace's server and locality. A client
                        // protocol counts as enabled only when its Order is above zero.
                        list.ForEach(delegate (T item) {
                            item.MachineName = obj2.Path.Server;
                            item.IsLocal = isLocal;
                            if (typeof(T) == typeof(ClientNetworkProtocol))
                            {
                                item.Enabled = ((ClientNetworkProtocol) (object) item).Order > 0L;
                            }
                        });
                    }
                }
            }
            catch (ManagementException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            catch (Exception)
            {
            }
            return list.ToArray();
        }

        public string MachineName
        {
            get
            {
                return this._machineName;
            }
            internal set
            {
                if (this._machineName != value)
                {
                    this._machineName = value;
                }
            }
        }

        public bool IsLocal
        {
            get
            {
                return this._isLocal;
            }
            internal set
            {
                if (this._isLocal != value)
                {
                    this._isLocal = value;
                }
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            internal set
            {
                if (this._name != value)
                {
                    this._name = value;
                }
            }
        }

        public string DisplayName
        {
            get
            {
                return this._displayName;
            }
            internal set
            {
                if (this._displayName != value)
                {
                    this._displayName = value;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return this._enabled;
            }
            internal set
            {
                if (this._enabled != value)
                {
                    this._enabled = value;
                }
            }
        }
    }
}
