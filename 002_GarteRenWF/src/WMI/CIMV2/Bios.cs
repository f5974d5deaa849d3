/*
 * Reads BIOS serial numbers through the WMI class Win32_BIOS, using one shared reader per process.
 * The first GetProperties overload runs the query, caches the rows in the base class list and
 * reuses them. The overload that takes a name picks the row with that Name, and the
 * GetSerialNumber overloads read SerialNumber from the chosen row. Dispose empties the cache and
 * clears the static slot, so the next Instance call creates a new reader that queries again.
 */
using System;
using System.Linq;
using System.Management;
using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.WMI.CIMV2
{
    public class Bios : HardwareBase, IDisposable
    {
        /// <summary>
        /// Shared reader. Instance sets it and Cleaner clears it.
        /// </summary>
        private static Bios _instance;
        #region Constructors
        ~Bios()
        {
            Dispose(false);
        }

        private Bios(string machineName, ConnectionOptions options) : base(machineName, options) { }
        #endregion
        #region Cleanup Methods
        internal override void Cleaner()
        {
            base.Cleaner();
            _instance = null;
        }

        #endregion

        #region Static Methods

        public static Bios Instance()
        {
            return _instance ?? Instance(".", null);
        }

        /// <summary>
        /// If a reader already exists, machineName and options are ignored, and the existing reader
        /// keeps whatever machine it was created for.
        /// </summary>
        public static Bios Instance(string machineName, ConnectionOptions options)
        {
            return _instance ?? (_instance = new Bios(machineName, options));
        }

        #endregion

        #region Instance Methods

        public PropertyDataCollection GetProperties()
        {
            // Both overloads fill the same cache, so whichever runs first does the only query. An
            // empty result leaves the cache empty, so each call queries again.
            if (_managementObjects.Count == 0)
            {
                LoadData("SELECT * FROM Win32_BIOS");
            }

            return _managementObjects.First().Properties;
        }

        public PropertyDataCollection GetProperties(string name)
        {
            if (_managementObjects.Count == 0)
            {
                LoadData("SELECT * FROM Win32_BIOS");
            }

            // The match ignores case because both sides are lowercased, so "Default" matches a row
            // named "DEFAULT". First throws when no row matches, and the lambda throws when a
            // row's Name is null. The GetSerialNumber overload that takes a name catches both.
            return _managementObjects.First(p => p.Properties["Name"].Value.ToString().ToLower() == name.ToLower()).Properties;
        }

        public string GetSerialNumber()
        {
            try
            {
                // Uses the first cached row. Any failure, including an empty result or a null
                // SerialNumber, returns an empty string.
                return GetProperties()["SerialNumber"].Value.ToString().Trim();
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        public string GetSerialNumber(string name)
        {
            try
            {
                return GetProperties(name)["SerialNumber"].Value.ToString().Trim();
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
                    // The flag is set after Cleaner, so repeated Dispose calls skip the cleanup.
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
