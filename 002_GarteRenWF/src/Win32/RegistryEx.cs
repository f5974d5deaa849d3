/*
 * Reads and writes registry values, choosing the path by process bitness: a 64-bit process reads
 * and writes through Registry directly, while other processes go through RegistryWOW6432.
 * GetValueNames and KeyExists instead split the key and open it through
 * RegistryWOW6432.GetRegistry in the 64-bit case. Most public methods catch exceptions, report
 * them through MessageService.ShowError and return a fallback (a default, null, false or an empty
 * array) rather than throw. Range checks and object restore build on GetRegistryValue, and the
 * nested SqlServer class chains GetInstalledInstances and GetCurrentVersion to pick an instance
 * name.
 */
using Microsoft.Win32;
using GarteRen.WF.Runtime.Serialization;
using GarteRen.WF.Controls.Runtime.Serialization;
using GarteRen.WF.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace GarteRen.WF.Win32
{
    public static class RegistryEx
    {
        public static object GetRegistryValue(string keyName, string valueName, object defaultValue, bool returnDefaultValueIfKeyNotExist)
        {
            try
            {
                object value = null;
                if (EnvironmentEx.Is64BitProcess) { value = Registry.GetValue(keyName, valueName, defaultValue); }
                else { value = RegistryWOW6432.GetValue(keyName, valueName, defaultValue); }
                // The default is substituted only when value is null and the flag is set. On the
                // 64-bit path, Registry.GetValue already returns defaultValue for a missing value
                // name and null only for a missing key, so this flag decides the missing-key case.
                if (value == null & returnDefaultValueIfKeyNotExist) { return defaultValue; }
                return value;
            }
            catch (Exception ex) { MessageService.ShowError(ex); }
            // Reached only after an error has been shown, so callers get null even when a default
            // was supplied.
            return null;
        }

        public static int GetRegistryRangeValue(string keyName, string valueName, int defaultValue, int minValue, int maxValue)
        {
            try
            {
                object value = GetRegistryValue(keyName, valueName, defaultValue, true);
                if (value != null)
                {
                    // The stored value must be a boxed int. Any other kind throws
                    // InvalidCastException, which is caught below and yields defaultValue.
                    // Example: with min 1 and max 10, a stored 15 fails the check and the default
                    // is returned.
                    int actualValue = (int)value;
                    if (actualValue >= minValue && actualValue <= maxValue)
                    {
                        return actualValue;
                    }
                }
                return defaultValue;
            }
            catch (Exception ex) { MessageService.ShowError(ex); }
            return defaultValue;
        }

        public static void SetRegistryValue(string keyName, string valueName, object value, RegistryValueKind valueKind)
        {
            // Errors are shown but never rethrown on this overload.
            SetRegistryValue(keyName, valueName, value, valueKind, false);
        }

        public static void SetRegistryValue(string keyName, string valueName, object value, RegistryValueKind valueKind, bool returnException)
        {
            try
            {
                if (EnvironmentEx.Is64BitProcess) { Registry.SetValue(keyName, valueName, value, valueKind); }
                else { RegistryWOW6432.SetValue(keyName, valueName, value, valueKind); }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex);
                // The bare throw rethrows with the original stack trace, after the user has
                // already seen the message.
                if (returnException) { throw; }
            }
        }

        public static object GetObjectFromRegistry(string keyName, string valueName, object defaultValue)
        {
            object value = GetRegistryValue(keyName, valueName, defaultValue, true);
            // A stored value equal to defaultValue is treated as absent, so deserialization is
            // skipped.
            if (value != null && !value.Equals(defaultValue))
            {
                // Expects the value to be a byte array. There is no handler in this method, so a
                // failed cast or deserialization reaches the caller.
                object obj = BinaryEx.Deserialize<object>((byte[])value);
                if (obj != null) { return obj; }
                return defaultValue;
            }
            else { return defaultValue; }
        }

        public static string[] GetValueNames(string key)
        {
            try
            {
                if (EnvironmentEx.Is64BitProcess)
                {
                    // The first path segment is the hive name, e.g.
                    // "HKEY_CURRENT_USER\Software\App" gives "HKEY_CURRENT_USER" here and
                    // "Software\App" below.
                    string parentKeyName = key.Split(new char[] { '\\' })[0];
                    string[] result;
                    // Without a backslash, IndexOf returns -1 and Substring(0) yields the whole
                    // key as the subkey name.
                    string subKeyName = key.Substring(key.IndexOf('\\') + 1);
                    RegistryKey RK = RegistryWOW6432.GetRegistry(parentKeyName).OpenSubKey(subKeyName);
                    if (RK != null) { result = RK.GetValueNames(); RK.Close(); }
                    else { result = null; }
                    // A missing subkey gives null here, whereas an exception gives an empty array
                    // below.
                    return result;
                }
                else { return RegistryWOW6432.GetValueNames(key); }
            }
            catch (Exception ex) { MessageService.ShowError(ex); }
            return new string[] { };
        }

        public static bool KeyExists(string key)
        {
            if (EnvironmentEx.Is64BitProcess)
            {
                RegistryKey RK;
                try
                {
                    string parentKeyName = key.Split(new char[] { '\\' })[0];
                    string subKeyName = key.Substring(key.IndexOf('\\') + 1);
                    RK = RegistryWOW6432.GetRegistry(parentKeyName).OpenSubKey(subKeyName);
                    if (RK != null) { RK.Close(); return true; }
                }
                catch { }
                // Any error while splitting or opening is swallowed and counts as a missing key.
                return false;
            }
            else { return RegistryWOW6432.KeyExists(key); }
        }

        /// <summary>Provides easier access to retrieve or modify keys in the SQL Server section of the Windows Registry.</summary>
        public static class SqlServer
        {
            /// <summary>Retrieves the names of all instances of SQL Server that are installed on the local computer.</summary>
            /// <returns>Returns a <see cref="List(Of String)"/> giving the names of all installed instances of SQL Server on the local computer.</returns>
            public static List<string> GetInstalledInstances()
            {
                // A missing value yields the empty-array default. The cast expects a multi-string
                // value.
                string[] InstanceNames = (string[])RegistryEx.GetRegistryValue(Registry.LocalMachine.ToString() + @"\SOFTWARE\Microsoft\Microsoft SQL Server", "InstalledInstances", new string[] { }, true);
                if (InstanceNames != null && InstanceNames.Length > 0)
                {
                    return new List<string>(InstanceNames);
                }
                else { return new List<string>(); }
            }

            /// <summary>Retrieves the version number of the active instance of SQL Server.</summary>
            /// <param name="instanceName">The name of the instance of SQL Server on this computer for which to retrieve the version number.</param>
            /// <returns>Returns a <see cref="String"/> giving the version number of the active instance of SQL Server.</returns>
            public static string GetCurrentVersion(string instanceName)
            {
                // Returns an empty string when the version value is absent.
                return (string)RegistryEx.GetRegistryValue(Registry.LocalMachine.ToString() + @"\SOFTWARE\Microsoft\Microsoft SQL Server\" + instanceName + @"\MSSQLServer\CurrentVersion", "CurrentVersion", "", true);
            }

            /// <summary>Loops through all installed instances of SQL Server on the local computer and attempts to find one matching the specified version number and instance name.</summary>
            /// <param name="serverVersion">The version number you want it to try to match.</param>
            /// <param name="promptInstanceName">The instance name you want it to try to match.</param>
            /// <returns>Returns a <see cref="String"/> giving the instance name of a installed instance of SQL Server that matches the specified version and instance name.</returns>
            public static string GetInstanceName(string serverVersion, string promptInstanceName)
            {
                // An empty string means no installed instance matched the version.
                string instanceName = "";
                foreach (string installedInstanceName in GetInstalledInstances())
                {
                    if (serverVersion == GetCurrentVersion(installedInstanceName))
                    {
                        // The first version match is kept as a fallback.
                        if (instanceName == "") { instanceName = installedInstanceName; }
                        // A version match that also equals the preferred name wins and ends the
                        // search. Example: with MSSQLSERVER and SQLEXPRESS both matching and
                        // SQLEXPRESS preferred, the result is SQLEXPRESS.
                        if (promptInstanceName == installedInstanceName) { instanceName = promptInstanceName; break; }
                    }
                }
                return instanceName;
            }
        }
    }
}
