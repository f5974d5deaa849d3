/*
 * Registry access through the 64-bit view, so that a 32-bit process reads and writes the same
 * keys as a 64-bit one instead of the redirected Wow6432Node keys. Key names start with the hive
 * name, as in Registry.GetValue, e.g. "HKEY_LOCAL_MACHINE\SOFTWARE\App".
 */
using System;
using Microsoft.Win32;

namespace GarteRen.WF.Win32
{
    internal static class RegistryWOW6432
    {
        /// <summary>
        /// Opens the hive named hiveName in the 64-bit view.
        /// </summary>
        internal static RegistryKey GetRegistry(string hiveName)
        {
            RegistryHive hive;
            switch (hiveName.ToUpperInvariant())
            {
                case "HKEY_CLASSES_ROOT": hive = RegistryHive.ClassesRoot; break;
                case "HKEY_CURRENT_USER": hive = RegistryHive.CurrentUser; break;
                case "HKEY_LOCAL_MACHINE": hive = RegistryHive.LocalMachine; break;
                case "HKEY_USERS": hive = RegistryHive.Users; break;
                case "HKEY_PERFORMANCE_DATA": hive = RegistryHive.PerformanceData; break;
                case "HKEY_CURRENT_CONFIG": hive = RegistryHive.CurrentConfig; break;
                default: throw new ArgumentException(hiveName, "hiveName");
            }
            return RegistryKey.OpenBaseKey(hive, RegistryView.Registry64);
        }

        /// <summary>
        /// Like Registry.GetValue: null when the key does not exist, defaultValue when the value
        /// does not.
        /// </summary>
        internal static object GetValue(string keyName, string valueName, object defaultValue)
        {
            using (RegistryKey key = OpenKey(keyName, false))
            {
                return key == null ? null : key.GetValue(valueName, defaultValue);
            }
        }

        /// <summary>
        /// Like Registry.SetValue: creates the key when it does not exist.
        /// </summary>
        internal static void SetValue(string keyName, string valueName, object value, RegistryValueKind valueKind)
        {
            using (RegistryKey key = OpenKey(keyName, true))
            {
                key.SetValue(valueName, value, valueKind);
            }
        }

        /// <summary>
        /// The value names of the key, or null when the key does not exist.
        /// </summary>
        internal static string[] GetValueNames(string keyName)
        {
            using (RegistryKey key = OpenKey(keyName, false))
            {
                return key == null ? null : key.GetValueNames();
            }
        }

        internal static bool KeyExists(string keyName)
        {
            using (RegistryKey key = OpenKey(keyName, false))
            {
                return key != null;
            }
        }

        private static RegistryKey OpenKey(string keyName, bool create)
        {
            int index = keyName.IndexOf('\\');
            string hiveName = index < 0 ? keyName : keyName.Substring(0, index);
            string subKeyName = index < 0 ? string.Empty : keyName.Substring(index + 1);
            using (RegistryKey hive = GetRegistry(hiveName))
            {
                if (subKeyName.Length == 0)
                    return GetRegistry(hiveName);
                return create ? hive.CreateSubKey(subKeyName) : hive.OpenSubKey(subKeyName);
            }
        }
    }
}
