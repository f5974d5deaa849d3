/*
 * Runs WMI queries against the root\CIMV2 namespace of one machine and keeps the returned objects
 * in a protected list for subclasses to read. The machine name is normalized once at construction
 * and reused by every LoadData call. LoadData appends, so repeated loads accumulate objects until
 * CleanerUnmanagedCode disposes and clears them. Cleaner drops the connection options before
 * releasing the objects.
 */
namespace GarteRen.WF.Controls.WMI.CIMV2
{
    using GarteRen.WF.Controls.Data.SqlClient;
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.Security;

    internal abstract class HardwareBase
    {
        private string _machineName;
        private ConnectionOptions _options;
        /// <summary>
        /// Filled only by LoadData and emptied only by CleanerUnmanagedCode; subclasses read it
        /// between those calls.
        /// </summary>
        protected List<ManagementObject> _managementObjects = new List<ManagementObject>();

        internal HardwareBase(string machineName, ConnectionOptions options)
        {
            this._machineName = ServerInstanceInfo.NormalizeName(machineName);
            this._options = options;
        }

        internal virtual void Cleaner()
        {
            this._options = null;
            this.CleanerUnmanagedCode();
        }

        internal void CleanerUnmanagedCode()
        {
            foreach (ManagementObject obj2 in this._managementObjects)
            {
                // A failing Dispose is ignored, so every remaining object is still released and
                // the list is still cleared.
                try
                {
                    obj2.Dispose();
                }
                catch (Exception)
                {
                }
            }
            this._managementObjects.Clear();
        }

        internal void LoadData(string query)
        {
            try
            {
                // For a normalized name SRV the path is \\SRV\root\CIMV2.
                ManagementScope scope = new ManagementScope(new ManagementPath(string.Format("\\\\{0}\\root\\CIMV2", this._machineName)), this._options);
                ObjectQuery query2 = new ObjectQuery(query);
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query2))
                {
                    using (ManagementObjectCollection results = searcher.Get())
                    {
                        // Objects stay in the list after the collection is disposed, and the list
                        // owns them. Any exception ends loading silently and leaves the objects
                        // added so far.
                        foreach (ManagementObject obj2 in results)
                        {
                            this._managementObjects.Add(obj2);
                        }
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
        }
    }
}
