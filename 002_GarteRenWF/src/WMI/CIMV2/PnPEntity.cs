/*
 * Looks up a Plug and Play device's display name through the WMI class Win32_PnPEntity, using one
 * shared reader per process. Unlike the other readers, it does not reuse cached rows. Each
 * GetProperties call empties the base class cache and runs a filtered query for the given device
 * id. GetName reads Name from the first row found. Dispose clears the cache and the static slot.
 */
using System;
using System.Linq;
using System.Management;
using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.WMI.CIMV2
{
    public class PnPEntity : HardwareBase, IDisposable
    {
        /// <summary>
        /// Shared reader. Instance sets it and Cleaner clears it.
        /// </summary>
        private static PnPEntity _instance;

        #region Constructors
        ~PnPEntity()
        {
            Dispose(false);
        }

        private PnPEntity(string machineName, ConnectionOptions options) : base(machineName, options) { }
        #endregion
        #region Cleanup Methods
        internal override void Cleaner()
        {
            base.Cleaner();
            _instance = null;
        }

        #endregion

        #region Static Methods

        public static PnPEntity Instance()
        {
            return _instance ?? Instance(".", null);
        }

        public static PnPEntity Instance(string machineName, ConnectionOptions options)
        {
            // If a reader already exists, it is returned and the machine and options passed here
            // are ignored.
            return _instance ?? (_instance = new PnPEntity(machineName, options));
        }

        #endregion

        #region Instance Methods

        public PropertyDataCollection GetProperties(Guid deviceId)
        {
            // The cache is emptied so that the rows from an earlier device id are not returned for
            // this one. The cached objects are disposed before they are dropped.
            foreach (var managementObject in _managementObjects)
            {
                managementObject.Dispose();
            }
            _managementObjects.Clear();
            // The Guid is formatted as 36 hex digits with hyphens. The leading % wildcard matches
            // any DeviceID that ends with that text.
            LoadData($"SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE '%{deviceId.ToString()}'");
            // Returns null when nothing matched or the query failed, because LoadData swallows
            // errors and leaves the cache empty.
            return _managementObjects.Count > 0 ? _managementObjects.First().Properties : null;
        }

        public string GetName(Guid deviceId)
        {
            try
            {
                var propertyDataCollection = GetProperties(deviceId);

                // The null check covers the no-match case. A null Name value still throws, and the
                // catch turns it into an empty string.
                if (propertyDataCollection != null)
                {
                    return propertyDataCollection["Name"].Value.ToString().Trim(); 
                }
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        #endregion

        #region IDispose
        /// <summary>
        /// Returns true if this instance of object is activly unmanaged and garbage collection can be called
        /// </summary>
        public static bool IsInitialize
        {
            get { return _instance != null; }
        }

        /// <summary>
        /// Track whether Dispose has been called.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Dispose object, or structure.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // If you need thread safety, use a lock around these  
                // operations, as well as in your methods that use the resource.
                if (!IsDisposed)
                {
                    // Indicate that the object has been disposed.
                    Cleaner();
                    IsDisposed = true;
                }
            }
            else
            {
                // Clean-up things that could wait to be remove from memory by the garbage collection.
                CleanerUnmanagedCode();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
