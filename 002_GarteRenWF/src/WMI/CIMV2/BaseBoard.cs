/*
 * Reads the motherboard serial number through the WMI class Win32_BaseBoard, using one shared
 * reader per process. Instance returns the static reader and creates it on the first call.
 * GetProperties runs the query once and caches the rows in the base class list, and
 * GetSerialNumber reads from that cache. Dispose empties the cache and clears the static slot, so
 * the next Instance call builds a fresh reader that queries again.
 */
using System;
using System.Linq;
using System.Management;
using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.WMI.CIMV2
{
    public class BaseBoard : HardwareBase, IDisposable
    {
        /// <summary>
        /// Shared reader. Instance sets it and Cleaner resets it to null.
        /// </summary>
        private static BaseBoard _instance;
        #region Constructors
        ~BaseBoard()
        {
            Dispose(false);
        }

        private BaseBoard(string machineName, ConnectionOptions options) : base(machineName, options) { }
        #endregion
        #region Cleanup Methods
        internal override void Cleaner()
        {
            base.Cleaner();
            _instance = null;
        }

        #endregion

        #region Static Methods

        public static BaseBoard Instance()
        {
            return _instance ?? Instance(".", null);
        }

        /// <summary>
        /// Once a reader exists, its machine and options are fixed. Later calls return that reader
        /// and ignore both arguments until it is disposed.
        /// </summary>
        public static BaseBoard Instance(string machineName, ConnectionOptions options)
        {
            return _instance ?? (_instance = new BaseBoard(machineName, options));
        }

        #endregion

        #region Instance Methods

        public PropertyDataCollection GetProperties()
        {
            // The query runs only while the cache is empty. If it found no rows, every call
            // queries again, and First below then throws InvalidOperationException.
            if (_managementObjects.Count == 0)
            {
                LoadData("SELECT * FROM Win32_BaseBoard");
            }

            return _managementObjects.First().Properties;
        }

        public string GetSerialNumber()
        {
            try
            {
                // Any failure is caught and returns an empty string, for example no board row or a
                // null SerialNumber value (a NullReferenceException on ToString).
                return GetProperties()["SerialNumber"].Value.ToString().Trim();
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

        /// <summary>
        /// Cleaner runs only once, because IsDisposed is set afterwards. Suppressing finalization
        /// keeps the finalizer from disposing the cached objects a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
