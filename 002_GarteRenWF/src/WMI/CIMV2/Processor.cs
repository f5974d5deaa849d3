/*
 * Reads processor ids through the WMI class Win32_Processor, using one shared reader per process.
 * GetProperties loads all processor rows once into the base class cache and then picks one by
 * DeviceID. GetProcessorId either uses the device id it is given or defaults to "CPU0". Failures
 * become an empty string. Dispose clears the cache and the static slot, so the next Instance call
 * queries again.
 */
using System;
using System.Linq;
using System.Management;
using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.WMI.CIMV2
{
    public class Processor : HardwareBase, IDisposable
    {
        /// <summary>
        /// Shared reader. It stays set until Cleaner runs through Dispose.
        /// </summary>
        private static Processor _instance;
        #region Constructors
        ~Processor()
        {
            Dispose(false);
        }

        private Processor(string machineName, ConnectionOptions options) : base(machineName, options) { }
        #endregion
        #region Cleanup Methods
        internal override void Cleaner()
        {
            base.Cleaner();
            _instance = null;
        }

        #endregion

        #region Static Methods

        public static Processor Instance()
        {
            return _instance ?? Instance(".", null);
        }

        public static Processor Instance(string machineName, ConnectionOptions options)
        {
            // If a reader already exists, it is returned unchanged and machineName and options are
            // ignored.
            return _instance ?? (_instance = new Processor(machineName, options));
        }

        #endregion

        #region Instance Methods

        public PropertyDataCollection GetProperties(string deviceId)
        {
            if (_managementObjects.Count == 0)
            {
                // One query loads every processor. Lookups for other device ids then reuse the
                // cache until it is disposed.
                LoadData("SELECT * FROM Win32_Processor");
            }

            // The match ignores case: "cpu1" finds the row with DeviceID "CPU1". First throws when
            // no row matches or the cache is empty.
            return _managementObjects.First(p => p.Properties["DeviceID"].Value.ToString().ToLower() == deviceId.ToLower()).Properties;
        }

        public string GetProcessorId()
        {
            try
            {
                // The overload that takes a device id catches its own errors, so this call returns
                // either the id or an empty string.
                return GetProcessorId("CPU0");
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        public string GetProcessorId(string deviceId)
        {
            try
            {
                // A missing row, a null ProcessorId or a failed query all end in the catch and
                // return an empty string.
                return GetProperties(deviceId)["ProcessorId"].Value.ToString().Trim();
            }
            catch(Exception)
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
