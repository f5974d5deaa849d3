/*
 * Reads a handful of hardware identifiers from the local machine through WMI and compares two such
 * sets. Load fills five string fields using a single ManagementObjectSearcher whose query text is
 * swapped for each WMI class, and it keeps only the first returned object each time. Each query
 * sits in its own try block, so a failure leaves just that field unset while the others still
 * load. The baseboard query runs first because its Product value selects the UUID lookup. Equals
 * reports a match when any one non-empty identifier agrees, and CanValidate tells whether Equals
 * has anything to compare.
 */
using Microsoft.Win32;
using System;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Management;

using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Drawing.Design;

namespace GarteRen.WF.Controls
{
    #region HardwareInfo Class

    [Serializable]
    class HardwareInfo
    {
        /// <summary>
        /// Each identifier stays null when its query fails or returns no rows, and BaseBoardUUID
        /// can also end up as an empty string.
        /// </summary>
        [DataMember] public string BaseBoardSerialNumber;
        [DataMember] public string BaseBoardUUID;
        [DataMember] public string BiosSerialNumber;
        [DataMember] public string ProcessorId;
        [DataMember] public string DiskDriveSerialNumber;

        public HardwareInfo() { }

        /// <summary>
        /// Passing false gives the same empty object as the parameterless constructor, and passing
        /// true runs Load at once.
        /// </summary>
        public HardwareInfo(bool load)
        {
            if (load) Load();
        }

        public void Load()
        {
            try
            {
                // The local machine's CIMV2 namespace, which every query below reuses through the
                // same searcher.
                var ms = new ManagementScope(@"\\.\root\CIMV2");

                var q = new ObjectQuery("SELECT SerialNumber,Product FROM Win32_BaseBoard");

                // Product stays null if the baseboard query fails or finds nothing, and that null
                // skips the UUID lookup further down.
                string Product = null;

                using (var s = new ManagementObjectSearcher(ms, q))
                {
                    try
                    {
                        foreach (ManagementObject o in s.Get())
                        {
                            BaseBoardSerialNumber = o.Properties["SerialNumber"].Value.ToString().Trim();
                            Product = o.Properties["Product"].Value.ToString().Trim();

                            // Only the first instance is used, and the other lookups below follow
                            // the same pattern.
                            break;
                        }
                    }
                    catch (Exception) { };

                    try
                    {
                        if (!string.IsNullOrEmpty(Product))
                        {
                            // Backslashes are doubled before quotes are escaped, so a name like
                            // A'B becomes A\'B in the WQL literal. Escaping in the reverse order
                            // would double the backslash just added for the quote.
                            s.Query.QueryString = string.Format("SELECT UUID FROM Win32_ComputerSystemProduct WHERE Name='{0}'", Product.Replace("\\", "\\\\").Replace("'", "\\'"));

                            foreach (ManagementObject o in s.Get())
                            {
                                BaseBoardUUID = o.Properties["UUID"].Value.ToString().Trim();
                                // A UUID that parses to Guid.Empty is cleared to an empty string,
                                // so it cannot count as a match in Equals.
                                if (new Guid(BaseBoardUUID) != Guid.Empty) break;
                                BaseBoardUUID = "";

                                break;
                            }
                        }
                    }
                    catch (Exception) { };

                    try
                    {
                        s.Query.QueryString = "SELECT SerialNumber FROM Win32_BIOS";

                        foreach (ManagementObject o in s.Get())
                        {
                            BiosSerialNumber = o.Properties["SerialNumber"].Value.ToString().Trim();
                            break;
                        }
                    }
                    catch (Exception) { };

                    try
                    {
                        // Only the processor whose DeviceID is CPU0 is read, so any further
                        // processors are ignored.
                        s.Query.QueryString = "SELECT ProcessorId FROM Win32_Processor WHERE DeviceID='CPU0'";

                        foreach (ManagementObject o in s.Get())
                        {
                            ProcessorId = o.Properties["ProcessorId"].Value.ToString().Trim();
                            break;
                        }
                    }
                    catch (Exception) { };

                    try
                    {
                        // The backslashes are escaped once for C# and once for WQL, so the query
                        // compares against the device path \\.\PHYSICALDRIVE0.
                        s.Query.QueryString = "SELECT SerialNumber FROM Win32_DiskDrive WHERE DeviceID='\\\\\\\\.\\\\PHYSICALDRIVE0'";

                        foreach (ManagementObject o in s.Get())
                        {
                            DiskDriveSerialNumber = o.Properties["SerialNumber"].Value.ToString().Trim();
                            break;
                        }
                    }
                    catch (Exception) { };
                }
            }
            catch (Exception) { };
        }

        /// <summary>
        /// Fields are checked in order, and the first non-empty field here that equals the other's
        /// returns true. For example, a machine whose BIOS serial changed still matches on its
        /// baseboard serial. This overloads Equals and does not override object.Equals.
        /// </summary>
        public bool Equals( HardwareInfo hardwareInfo )
        {
            if (!string.IsNullOrEmpty(BaseBoardSerialNumber) && BaseBoardSerialNumber == hardwareInfo.BaseBoardSerialNumber)
                return true;
            else if (!string.IsNullOrEmpty(BaseBoardUUID) && BaseBoardUUID == hardwareInfo.BaseBoardUUID)
                return true;
            else if (!string.IsNullOrEmpty(BiosSerialNumber) && BiosSerialNumber == hardwareInfo.BiosSerialNumber)
                return true;
            else if (!string.IsNullOrEmpty(ProcessorId) && ProcessorId == hardwareInfo.ProcessorId)
                return true;
            else if (!string.IsNullOrEmpty(DiskDriveSerialNumber) && DiskDriveSerialNumber == hardwareInfo.DiskDriveSerialNumber)
                return true;

            return false;
        }

        /// <summary>
        /// False means every identifier is null or empty, so Equals would return false against any
        /// other instance.
        /// </summary>
        public bool CanValidate
        {
            get
            {
                if (!string.IsNullOrEmpty(BaseBoardSerialNumber))
                    return true;
                else if (!string.IsNullOrEmpty(BaseBoardUUID))
                    return true;
                else if (!string.IsNullOrEmpty(BiosSerialNumber))
                    return true;
                else if (!string.IsNullOrEmpty(ProcessorId))
                    return true;
                else if (!string.IsNullOrEmpty(DiskDriveSerialNumber))
                    return true;

                return false;
            }
        }
    }
#endregion
}
