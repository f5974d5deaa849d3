/*
 * Holds the shared WMI plumbing for the component readers: the target machine, the connection
 * options and a cache of queried objects. LoadData adds the rows of a WQL query in the machine's
 * root\CIMV2 namespace to the cache. The two cleaners dispose and empty that cache. Each derived
 * reader decides when to call LoadData and how to pick a row.
 */
using System;
using System.Collections.Generic;
using System.Management;
using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.WMI.CIMV2
{
    public abstract class HardwareBase
    {
        private string _machineName;
        private ConnectionOptions _options;
        /// <summary>
        /// Rows from LoadData, shared with the derived readers. It is emptied only by
        /// CleanerUnmanagedCode or by the derived class itself.
        /// </summary>
        protected List<ManagementObject> _managementObjects = new List<ManagementObject>();

        internal HardwareBase(string machineName, ConnectionOptions options)
        {
            _machineName = ServerInstanceInfo.NormalizeName(machineName);
            _options = options;
        }

        internal virtual void Cleaner()
        {
            _options = null;
            CleanerUnmanagedCode();
        }

        internal void CleanerUnmanagedCode()
        {
            foreach (var managementObject in _managementObjects)
            {
                try
                {
                    managementObject.Dispose();
                }
                catch(Exception)
                { }
            }

            _managementObjects.Clear();
        }
        
        /// <summary>
        /// LoadData appends to the cache and does not clear it first. Every exception is swallowed,
        /// so a failed query just leaves the cache as it was.
        /// </summary>
        internal void LoadData(string query)
        {
            try
            {
                // Builds a path such as \\SERVER\root\CIMV2 from the stored machine name.
                var managementScope = new ManagementScope(new ManagementPath($@"\\{_machineName}\root\CIMV2"), _options);
                var objectQuery = new ObjectQuery(query);

                using (var searcher = new ManagementObjectSearcher(managementScope, objectQuery))
                {
                    using (var results = searcher.Get())
                    {
                        foreach (ManagementObject managementObject in results)
                        {
                            _managementObjects.Add(managementObject);
                        }
                    }
                }
            }
            catch (ManagementException)
            { }
            catch (InvalidOperationException)
            { }
            catch (Exception)
            { }
        }
    }
}
