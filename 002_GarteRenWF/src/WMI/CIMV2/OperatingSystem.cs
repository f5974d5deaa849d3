/*
 * Reads the Windows serial number and install date through the WMI class Win32_OperatingSystem,
 * using one shared reader per process. GetProperties queries once, caches the rows in the base
 * class list and returns the first. The two getters read single properties from that row and
 * convert failures into empty or null results. Dispose clears the cache and the static slot.
 * Inside this namespace, the class name hides System.OperatingSystem.
 */
using System;
using System.Linq;
using System.Management;
using GarteRen.WF.Data.SqlClient;

namespace GarteRen.WF.WMI.CIMV2
{
    public class OperatingSystem : HardwareBase, IDisposable
    {
        /// <summary>
        /// Shared reader. Instance sets it and Cleaner resets it.
        /// </summary>
        private static OperatingSystem _instance;
        #region Constructors
        ~OperatingSystem()
        {
            Dispose(false);
        }

        private OperatingSystem(string machineName, ConnectionOptions options) : base(machineName, options) { }
        #endregion
        #region Cleanup Methods
        internal override void Cleaner()
        {
            base.Cleaner();
            _instance = null;
        }

        #endregion

        #region Static Methods

        public static OperatingSystem Instance()
        {
            return _instance ?? Instance(".", null);
        }

        public static OperatingSystem Instance(string machineName, ConnectionOptions options)
        {
            // If a reader already exists, it is returned and the arguments are ignored, so the
            // first caller chooses the machine.
            return _instance ?? (_instance = new OperatingSystem(machineName, options));
        }
        #endregion

        #region Instance Methods

        public PropertyDataCollection GetProperties()
        {
            if (_managementObjects.Count == 0)
            {
                // The query runs only while the cache is empty. An empty result makes First below
                // throw InvalidOperationException, and both getters catch it.
                LoadData("SELECT * FROM Win32_OperatingSystem");
            }

            return _managementObjects.First().Properties;
        }

        public string GetSerialNumber()
        {
            try
            {
                // A missing row or a null SerialNumber returns an empty string instead of
                // throwing.
                return GetProperties()["SerialNumber"].Value.ToString().Trim();
            }
            catch (Exception)
            {
            }

            return string.Empty;
        }

        public DateTime? GetInstallDate()
        {
            try
            {
                var value = GetProperties()["InstallDate"].Value;
                // A null Value becomes a null string through the null-conditional operator, and
                // the check below then returns null instead of throwing.
                var dt = value?.ToString().Trim();

                if (!String.IsNullOrEmpty(dt))
                {
                    // ManagementDateTimeConverter parses the WMI datetime format
                    // yyyymmddHHMMSS.mmmmmmsUUU into a local DateTime. If the string is malformed,
                    // the converter throws, and the catch returns null.
                    return ManagementDateTimeConverter.ToDateTime(dt);
                }

            }
            catch (Exception)
            {
            }

            return null;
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
