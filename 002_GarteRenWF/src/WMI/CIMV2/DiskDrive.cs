/*
 * Reads disk serial numbers through the WMI class Win32_DiskDrive, using one shared reader per
 * process. GetProperties loads every disk row once into the base class cache and then picks one by
 * DeviceID. GetSerialNumber either uses the device id it is given or defaults to physical drive 0.
 * Every read turns failures into an empty string. Dispose clears the cache and the static slot, so
 * the next Instance call starts over.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management;
using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.WMI.CIMV2
{
    public class DiskDrive : HardwareBase, IDisposable
    {
        /// <summary>
        /// Shared reader. It stays set until Cleaner runs through Dispose.
        /// </summary>
        private static DiskDrive _instance;
        #region Constructors
        ~DiskDrive()
        {
            Dispose(false);
        }

        private DiskDrive(string machineName, ConnectionOptions options) : base(machineName, options) { }
        #endregion
        #region Cleanup Methods
        internal override void Cleaner()
        {
            base.Cleaner();
            _instance = null;
        }

        #endregion

        #region Static Methods

        public static DiskDrive Instance()
        {
            return _instance ?? Instance(".", null);
        }

        public static DiskDrive Instance(string machineName, ConnectionOptions options)
        {
            // If a reader already exists, it is returned unchanged and the arguments are ignored.
            return _instance ?? (_instance = new DiskDrive(machineName, options));
        }

        #endregion

        #region Instance Methods

        public PropertyDataCollection GetProperties(string deviceId)
        {
            if (_managementObjects.Count == 0)
            {
                // All disks are loaded in one query and cached. Later lookups for any device id
                // search the cache instead of querying again.
                LoadData("SELECT * FROM Win32_DiskDrive");
            }

            // The match ignores case: "\\.\physicaldrive0" finds the row whose DeviceID is
            // "\\.\PHYSICALDRIVE0". First throws InvalidOperationException when no row matches,
            // for example on an unknown id or an empty cache.
            return _managementObjects.First(p => p.Properties["DeviceID"].Value.ToString().ToLower() == deviceId.ToLower()).Properties;
        }

        public string GetSerialNumber()
        {
            try
            {
                // The overload that takes a device id already catches every failure, so this catch
                // is reached only if that call itself throws.
                return GetSerialNumber(@"\\.\PHYSICALDRIVE0");
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        public string GetSerialNumber(string deviceId)
        {
            try
            {
                // A missing disk, a null SerialNumber or a failed query all end in the catch below
                // and return an empty string.
                return GetProperties(deviceId)["SerialNumber"].Value.ToString().Trim();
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
            // If disposing is true, this is a Dispose call: the full Cleaner also clears the
            // options and the static slot. If it is false, this is the finalizer, which only
            // disposes and empties the cached WMI objects.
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
