/*
 * Reads, writes and probes Windows registry values addressed by full key paths that begin with a
 * hive name, such as "HKEY_LOCAL_MACHINE\SOFTWARE\...". At each call it picks between the standard
 * Microsoft.Win32.Registry API and RegistryWOW6432 based on EnvironmentEx.Is64BitProcess.
 * GetRegistryValue is the base read, and GetRegistryRangeValue, GetObjectFromRegistry and the
 * nested SqlServer helpers all build on it, so they share its fallback to a caller-supplied
 * default. Most failures are shown through MessageService.ShowError and turned into a null, empty
 * or default result rather than rethrown. The SqlServer helpers list installed instances and match
 * each one's CurrentVersion string.
 */
using System.Collections.Generic;
using Microsoft.Win32;
using GarteRen.WF.Controls.Runtime.Serialization;
using GarteRen.WF.Controls.Windows.Forms;

namespace GarteRen.WF.Controls.Win32
{
    /// <summary>
    /// Registry functions
    /// </summary>
    static class RegistryEx
    {
        /// <summary>
        /// Get value from registry
        /// </summary>
        /// <param name="keyName">Registry key name</param>
        /// <param name="valueName">Registry value name</param>
        /// <param name="defaultValue">Default value</param>
        /// <param name="returnDefaultValueIfKeyNotExist">true: Return default value if key value is empty or null</param>
        /// <returns>value if successfully loaded; otherwise returns defaultValue.</returns>
        public static object GetRegistryValue(string keyName, string valueName, object defaultValue, bool returnDefaultValueIfKeyNotExist)
        {
            // Any exception from either read path is shown to the user, and then control falls
            // through to return null, not defaultValue.
            try
            {
                object result = null;

                // Only a 64-bit process uses the standard Registry API here; otherwise the read is
                // delegated to RegistryWOW6432.
                if (EnvironmentEx.Is64BitProcess)
                {
                    // 64bit values: http://stackoverflow.com/questions/2427640/reading-the-64bit-registry-from-a-32-bit-application-on-win7-64
                    result = Microsoft.Win32.Registry.GetValue(keyName, valueName, defaultValue);
                }
                else
                {
                    result = RegistryWOW6432.GetValue(keyName, valueName, defaultValue);
                }

                // If result is null, then value does not exist.
                if (result == null && returnDefaultValueIfKeyNotExist)
                {
                    return defaultValue;
                }
                else
                {
                    // With returnDefaultValueIfKeyNotExist false, a missing key yields null to the
                    // caller.
                    return result;
                }

            }
            catch (System.Exception ex)
            {
                MessageService.ShowError(ex);
            }

            return null;
        }

        public static int GetRegistryRangeValue(string keyName, string valueName, int defaultValue, int minValue, int maxValue)
        {
            try
            {
                // Passing true makes a missing key come back as defaultValue. That value then goes
                // through the same range check below.
                object value = GetRegistryValue(keyName, valueName, defaultValue, true);

                if (value != null)
                {
                    // The unboxing cast throws if the stored value is not an int, for example a
                    // REG_SZ string. The catch below then shows the error and returns
                    // defaultValue.
                    int valueInt = (int)value;

                    // Both bounds are inclusive. With min 1 and max 10, a stored 10 is returned,
                    // while a stored 15 falls through to defaultValue.
                    if (valueInt >= minValue && valueInt <= maxValue)
                    {
                        return valueInt;
                    }
                }

                return defaultValue;
            }
            catch (System.Exception ex)
            {
                MessageService.ShowError(ex);
            }

            return defaultValue;
        }

        /// <summary>
        /// Set value of key
        /// </summary>
        /// <param name="keyName">Registry key name</param>
        /// <param name="valueName">Registry value name</param>
        /// <param name="value">The value you want to set</param>
        /// <param name="valueKind">Type of registry value (dword, string, etc.)</param>
        public static void SetRegistryValue(string keyName, string valueName, object value, RegistryValueKind valueKind)
        {
            // Passing false means a write error is shown to the user but not rethrown.
            SetRegistryValue(keyName, valueName, value, valueKind, false);
        }

        /// <summary>
        /// Set value of key
        /// </summary>
        /// <param name="keyName">Registry key name</param>
        /// <param name="valueName">Registry value name</param>
        /// <param name="value">The value you want to set</param>
        /// <param name="valueKind">Type of registry value (dword, string, etc.)</param>
        /// <param name="returnException">true: return exception throws</param>
        public static void SetRegistryValue(string keyName, string valueName, object value, RegistryValueKind valueKind, bool returnException)
        {
            try
            {
                if (EnvironmentEx.Is64BitProcess)
                {
                    Microsoft.Win32.Registry.SetValue(keyName, valueName, value, valueKind);
                }
                else
                {
                    RegistryWOW6432.SetValue(keyName, valueName, value, valueKind);
                }
            }
            catch (System.Exception ex)
            {
                MessageService.ShowError(ex);
                // The bare throw rethrows with the original stack trace, after the message has
                // already been shown.
                if (returnException) throw;
            }
        }

        /// <summary>
        /// Deserialize object and get from registry
        /// </summary>
        /// <param name="keyName">Registry key name</param>
        /// <param name="valueName">Registry value name</param>
        /// <param name="defaultValue">Default value</param>
        /// <returns>Deserialized object</returns>
        public static object GetObjectFromRegistry(string keyName, string valueName, object defaultValue)
        {
            var valueGetByte = GetRegistryValue(keyName, valueName, defaultValue, true);

            // If GetRegistryValue handed back the default itself, either because nothing was
            // stored or because the stored value equals it, deserialization is skipped.
            if (valueGetByte != null && !valueGetByte.Equals(defaultValue))
            {
                // There is no try block here, so a stored value that is not byte[], or a failed
                // deserialization, throws to the caller.
                var objectGet = BinaryEx.Deserialize<object>((byte[])valueGetByte);

                if (objectGet != null)
                {
                    return objectGet;
                }
                else
                {
                    return defaultValue;
                }
            }
            else
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Returns the value names under a key. It returns null when the key does not exist and an
        /// empty array when an exception occurs.
        /// </summary>
        public static string[] GetValueNames(string key)
        {
            try
            {
                if (EnvironmentEx.Is64BitProcess)
                {
                    // For "HKEY_CURRENT_USER\Software\App", hive is "HKEY_CURRENT_USER" and
                    // keyNoHive is "Software\App". With no backslash, IndexOf returns -1, so
                    // Substring(0) keeps the whole string.
                    var hive = key.Split('\\')[0];
                    var keyNoHive = key.Substring(key.IndexOf('\\') + 1);
                    // Even in the 64-bit branch, the hive object is obtained from
                    // RegistryWOW6432.GetRegistry.
                    var registryKey = RegistryWOW6432.GetRegistry(hive).OpenSubKey(keyNoHive);
                    string[] valueNames;
                    if (registryKey != null)
                    {
                        valueNames = registryKey.GetValueNames();
                        // Close releases the opened key handle once the names have been copied
                        // out.
                        registryKey.Close();
                    }
                    else
                    {
                        valueNames = null;
                    }
                    return valueNames;
                }
                else
                {
                    return RegistryWOW6432.GetValueNames(key);
                }
            }
            catch (System.Exception ex)
            {
                MessageService.ShowError(ex);
            }

            return new string[0];
        }

        /// <summary>
        /// Reports whether the full key path can be opened. Exceptions in the 64-bit branch are
        /// swallowed silently, without a message, and yield false.
        /// </summary>
        public static bool KeyExists(string key)
        {
            if (EnvironmentEx.Is64BitProcess)
            {
                try
                {
                    var hive = key.Split('\\')[0];
                    var keyNoHive = key.Substring(key.IndexOf('\\') + 1);
                    var registryKey = RegistryWOW6432.GetRegistry(hive).OpenSubKey(keyNoHive);
                    if (registryKey != null)
                    {
                        registryKey.Close();
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
 
                }
            }
            else
            {
                return RegistryWOW6432.KeyExists(key);
            }

            return false;
        }

        public static class SqlServer
        {
            public static List<string> GetInstalledInstances()
            {
                // Registry.LocalMachine.ToString() yields "HKEY_LOCAL_MACHINE", which gives the
                // full-path form the helpers expect. The multi-string value comes back as
                // string[], and the empty-array default covers a missing key or value.
                var instances = (string[])GetRegistryValue(Registry.LocalMachine.ToString() + "\\SOFTWARE\\Microsoft\\Microsoft SQL Server",
                        "InstalledInstances", new string[0], true);
                // instances is null only if GetRegistryValue caught an exception. Either way,
                // callers always get a non-null list.
                if (instances != null && instances.Length > 0)
                {
                    return new List<string>(instances);
                }
                else
                {
                    return new List<string>();
                }
            }

            public static string GetCurrentVersion(string instanceName)
            {
                // The instance name is inserted into the key path. A missing key or value produces
                // "" because that is the supplied default.
                return (string)GetRegistryValue(Registry.LocalMachine.ToString() + "\\SOFTWARE\\Microsoft\\Microsoft SQL Server\\" + instanceName + @"\MSSQLServer\CurrentVersion",
                        "CurrentVersion", "", true);
            }

            /// <summary>
            /// Get instance name from specific server version
            /// </summary>
            /// <param name="serverVersion">The Installed Server Version in Registry</param>
            /// <param name="promptInstanceName">Prompt Instance name that user wants to get (optional)</param>
            /// <returns>Instance name</returns>
            public static string GetInstanceName(string serverVersion, string promptInstanceName)
            {
                // An empty string is used both as "nothing found yet" and as the result when no
                // instance matches.
                var instanceName = "";

                foreach (var instance in GetInstalledInstances())
                {
                    if (serverVersion == GetCurrentVersion(instance))
                    {
                        // The first instance whose version matches is kept as a fallback in case
                        // the prompted name is never found.
                        if (instanceName == "") instanceName = instance;
                        // A matching prompted name overrides the fallback and ends the search. If
                        // instances A and B both report "12.0" and the prompt is "B", the result
                        // is "B"; if the prompt is "C", the result is "A".
                        if (promptInstanceName == instance)
                        {
                            instanceName = promptInstanceName;
                            break;
                        }
                    }
                }

                return instanceName;
            }

        }
    }
}
