/*
 * Reads the local machine's registry to build a list of installed .NET Framework entries for the
 * 32-bit and 64-bit views, then answers questions about the newest version and whether a required
 * version and profile are present. GetInstalledFrameworks drives two loaders: LoadTo40 walks the
 * older per-version keys and LoadFrom45 walks the profile subkeys under v4. Both loaders hand each
 * key to Fill, which parses Version, SP, InstallPath, Release and culture subkeys into a
 * NetFramework. The CheckVersion overloads turn a Version into the enum, then match the enum
 * against each entry's Release or mapped release version. The static constructor must run before
 * the loaders, because they match subkey names against the lowercase type names it prepares.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace GarteRen.WF.Configuration
{
    /// <summary>
    /// NET Framework'ün kurulan versiyonlarını bulmaya yarayan sınıf.
    /// </summary>
    public static class NetFrameworkInformator
    {
        /// <summary>
        /// Windows API'leri kullanılarak verilen DLL içinde bir metodun // bulunması.
        /// </summary>
        /// <param name="moduleName">DLL ismi.</param>
        /// <param name="methodName">Metod ismi.</param>
        /// <returns></returns>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
        private static extern IntPtr GetModuleHandle(string moduleName);
        /// <summary>
        /// Paired with GetModuleHandle so DoesWin32MethodExist can test for an export before any
        /// P/Invoke to it is attempted.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string methodName);

        /// <summary>
        /// Reports whether the given process runs under WOW64, meaning a 32-bit process on a 64-bit
        /// Windows; the bool return is the call's success, the out value is the answer.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool IsWow64Process([In] IntPtr hSourceProcessHandle, [Out, MarshalAs(UnmanagedType.Bool)] out bool isWow64);
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Builds the lowercase list of every NetFrameworkVersionType name once, so registry subkey
        /// names can be matched without regard to case by lowering them too.
        /// </summary>
        static NetFrameworkInformator()
        {
            // Enum.GetNames includes None as well, so a subkey named None would also match.
            _versionTypes = new List<String>(Enum.GetNames(typeof(NetFrameworkVersionType)));
            for (int i = 0; i < _versionTypes.Count; i++)
                _versionTypes[i] = _versionTypes[i].ToLower();
        }

        /// <summary>
        /// Verilen DLL ve metod bilgeisinin sistemdeki varlığını kontrol eder.
        /// </summary>
        /// <param name="moduleName">DLL ismi.</param>
        /// <param name="methodName">Metod ismi.</param>
        /// <returns>True/False</returns>
        private static bool DoesWin32MethodExist(string moduleName, string methodName)
        {
            // GetModuleHandle finds only modules already loaded in this process; it returns zero
            // rather than loading the DLL.
            IntPtr moduleHandle = GetModuleHandle(moduleName);
            if (moduleHandle == IntPtr.Zero)
                return false;
            // A non-zero address means the export exists, so calling it through DllImport will not
            // fail with a missing entry point.
            return GetProcAddress(moduleHandle, methodName) != IntPtr.Zero;
        }

        /// <summary>
        /// Verilen string versiyon bilgisinin enumaration değerini döner.
        /// </summary>
        /// <param name="version">Versiyon bilgisi.</param>
        /// <returns>Enumaration değeri.</returns>
        private static NetFrameworkVersion GetVersion(Version version)
        {
            // Versions that fall between the ranges below, such as 4.2 or 4.6.5, match no branch
            // and stay None.
            NetFrameworkVersion result = NetFrameworkVersion.None;

            // Each range is half-open and compared component by component; for example "3.5.30729"
            // is at least 3.5 and below 3.6, so it maps to V35, and "4.7.1" maps to V471.
            if (version >= new Version("2.0") && version < new Version("2.1"))
                result = NetFrameworkVersion.V20;
            else if (version >= new Version("3.0") && version < new Version("3.1"))
                result = NetFrameworkVersion.V30;
            else
            if (version >= new Version("3.5") && version < new Version("3.6"))
                result = NetFrameworkVersion.V35;
            else
            if (version >= new Version("4.0") && version < new Version("4.1"))
                result = NetFrameworkVersion.V40;
            else
            if (version >= new Version("4.5") && version < new Version("4.5.1"))
                result = NetFrameworkVersion.V45;
            else
            if (version >= new Version("4.5.1") && version < new Version("4.5.2"))
                result = NetFrameworkVersion.V451;
            else
            if (version >= new Version("4.5.2") && version < new Version("4.5.3"))
                result = NetFrameworkVersion.V452;
            else
            if (version >= new Version("4.6") && version < new Version("4.6.1"))
                result = NetFrameworkVersion.V46;
            else
            if (version >= new Version("4.6.1") && version < new Version("4.6.2"))
                result = NetFrameworkVersion.V461;
            else
            if (version >= new Version("4.6.2") && version < new Version("4.6.3"))
                result = NetFrameworkVersion.V462;
            else
            if (version >= new Version("4.7") && version < new Version("4.7.1"))
                result = NetFrameworkVersion.V47;
            else
            if (version >= new Version("4.7.1") && version < new Version("4.7.2"))
                result = NetFrameworkVersion.V471;
            else
            if (version >= new Version("4.7.2") && version < new Version("4.7.3"))
                result = NetFrameworkVersion.V472;
            else
            if (version >= new Version("4.8"))
                result = NetFrameworkVersion.V48;

            // Every version from 4.8 upward, such as 4.8.1 or 5.0, maps to V48 because that last
            // branch has no upper bound.
            return result;
        }

        /// <summary>
        /// İksama edilmiş olan versiyon değerini string versiyon bilgisi olarak döner.
        /// </summary>
        /// <param name="value">İksama edilmiş versiyon.</param>
        /// <returns>String versiyon.</returns>
        private static Version GetVersion(NetFrameworkVersion value)
        {
            // Inverse of the range mapping above: each enum value returns the lower bound of its
            // range, which CheckVersion uses as the minimum to reach.
            switch (value)
            {
                case NetFrameworkVersion.V20:
                    return new Version("2.0");
                case NetFrameworkVersion.V30:
                    return new Version("3.0");
                case NetFrameworkVersion.V35:
                    return new Version("3.5");
                case NetFrameworkVersion.V40:
                    return new Version("4.0");
                case NetFrameworkVersion.V45:
                    return new Version("4.5");
                case NetFrameworkVersion.V451:
                    return new Version("4.5.1");
                case NetFrameworkVersion.V452:
                    return new Version("4.5.2");
                case NetFrameworkVersion.V46:
                    return new Version("4.6");
                case NetFrameworkVersion.V461:
                    return new Version("4.6.1");
                case NetFrameworkVersion.V462:
                    return new Version("4.6.2");
                case NetFrameworkVersion.V47:
                    return new Version("4.7");
                case NetFrameworkVersion.V471:
                    return new Version("4.7.1");
                case NetFrameworkVersion.V472:
                    return new Version("4.7.2");
                case NetFrameworkVersion.V48:
                    return new Version("4.8");
                // None and any unlisted value give an empty Version, which compares below every
                // parsed version.
                case NetFrameworkVersion.None:
                default:
                    return new Version();
            }
        }

        /// <summary>
        /// 4.5 versiyonundan itibaren versiyonun bilgisini elde etmeye yarayan release değerini döner.
        /// </summary>
        /// <param name="releaseKey">Salt okunur registryden gelen REL değeri.</param>
        /// <returns>Versiyon</returns>
        private static Version GetVersionFrom45(int releaseKey)
        {
            // Thresholds run from highest to lowest so the first match is the greatest release
            // reached; for example 461814 fails 528040 but passes 461808 and yields 4.7.2.
            if (releaseKey >= 528040)
                return new Version("4.8");
            if (releaseKey >= 461808)
                return new Version("4.7.2");
            if (releaseKey >= 461308)
                return new Version("4.7.1");
            if (releaseKey >= 460798)
                return new Version("4.7");
            if (releaseKey >= 394802)
                return new Version("4.6.2");
            if (releaseKey >= 394254)
                return new Version("4.6.1");
            if (releaseKey >= 393295)
                return new Version("4.6");
            if (releaseKey >= 379893)
                return new Version("4.5.2");
            if (releaseKey >= 378675)
                return new Version("4.5.1");
            if (releaseKey >= 378389)
                return new Version("4.5");
            // Anything below the lowest threshold, including the values 1 to 4 that Fill gives
            // pre-4.5 entries and a zero Release, yields an empty Version that never satisfies a
            // real minimum.
            return new Version();
        }

        /// <summary>
        /// 4.0 ve öncesi geçmiş bütün SOFT NET versiyonlarının bilgilerini // toplar.
        /// </summary>
        /// <param name="nfs"></param>
        private static void LoadTo40(string machineName, Architecture architecture, List<NetFramework> nfs)
        {
            // Both is not a registry view; GetInstalledFrameworks splits it into X86 and X64
            // before calling here, so a direct Both call adds nothing.
            if (architecture == Architecture.Both)
                return;

            // Only subkeys whose names start with this prefix are treated as framework versions;
            // other entries under NDP are skipped.
            const string ver = "v";

            string path = "";
            // On a 64-bit OS the 32-bit view lives under WOW6432Node and the native key holds the
            // 64-bit view; on a 32-bit OS only X86 is meaningful, so X64 returns with nothing
            // added.
            if (Is64BitOperatingSystem)
            {
                if (architecture == Architecture.X86)
                    path = @"SOFTWARE\WOW6432Node\Microsoft\NET Framework Setup\NDP\";
                else if (architecture == Architecture.X64)
                    path = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\";
                else
                    return;
            }
            else
            {
                if (architecture == Architecture.X86)
                    path = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\";
                else
                    return;
            }

            // Opens HKEY_LOCAL_MACHINE for the given machine name; GetInstalledFrameworks passes
            // this machine's own name.
            using (RegistryKey hiveKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName))
            using (RegistryKey baseKey = hiveKey.OpenSubKey(path))
            {
                if (baseKey == null)
                    return;
                foreach (string versionKeyName in baseKey.GetSubKeyNames())
                {
                    if (!versionKeyName.StartsWith(ver))
                        continue;
                    // The v4 key is left to LoadFrom45, which reads its profile subkeys, so no
                    // entry is added twice.
                    if (versionKeyName == "v4")
                        continue;

                    using (RegistryKey versionKey = baseKey.OpenSubKey(versionKeyName))
                    {
                        // A non-zero Install on the version key itself marks a version recorded
                        // directly on that key, which becomes one entry with no profile type.
                        int install = (int)versionKey.GetValue("Install", 0);
                        if (install > 0)
                        {
                            NetFramework nf = new NetFramework();
                            nf.Architecture = architecture;
                            nf.VersionType = NetFrameworkVersionType.None;
                            // Entries are added only when Fill finds and parses a Version value,
                            // so keys without one are dropped silently.
                            if (Fill(versionKey, nf))
                                nfs.Add(nf);
                        }
                        else
                        {
                            // Without an Install flag the version key is treated as a container
                            // whose subkeys each describe one profile or variant.
                            string[] subNames = versionKey.GetSubKeyNames();
                            if (subNames == null || subNames.Length == 0)
                                continue;

                            foreach (string skn in subNames)
                            {
                                using (RegistryKey typeKey = versionKey.OpenSubKey(skn))
                                {
                                    NetFramework nf = new NetFramework();
                                    nf.Architecture = architecture;

                                    // Subkey names that match a NetFrameworkVersionType name,
                                    // ignoring case, get that type; any other name is still filled
                                    // but typed None.
                                    if (_versionTypes.Contains(skn.ToLower()))
                                        nf.VersionType = (NetFrameworkVersionType)Enum.Parse(typeof(NetFrameworkVersionType), skn, true);
                                    else
                                        nf.VersionType = NetFrameworkVersionType.None;

                                    if (Fill(typeKey, nf))
                                        nfs.Add(nf);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 4.5 ve sonrası çıkmış olan bütün SOFT NET versiyonlarının bilgilerini toplar.
        /// </summary>
        /// <param name="nfs"></param>
        private static void LoadFrom45(string machineName, Architecture architecture, List<NetFramework> nfs)
        {
            // Reads only the v4 key, where each profile subkey carries its own Version and, for
            // 4.5 and later, a Release value.
            if (architecture == Architecture.Both)
                return;

            string path = "";
            // View selection follows the same rule as LoadTo40: WOW6432Node for X86 on a 64-bit
            // OS, the native key otherwise, nothing for X64 on a 32-bit OS.
            if (Is64BitOperatingSystem)
            {
                if (architecture == Architecture.X86)
                    path = @"SOFTWARE\WOW6432Node\Microsoft\NET Framework Setup\NDP\v4\";
                else if (architecture == Architecture.X64)
                    path = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\";
                else
                    return;
            }
            else
            {
                if (architecture == Architecture.X86)
                    path = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\";
                else
                    return;
            }

            using (RegistryKey hiveKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, machineName))
            using (RegistryKey baseKey = hiveKey.OpenSubKey(path))
            {
                if (baseKey == null)
                    return;
                foreach (string typeKeyName in baseKey.GetSubKeyNames())
                {
                    // Unlike LoadTo40, subkeys whose names are not a known type are skipped here
                    // instead of being added as None.
                    if (_versionTypes.Contains(typeKeyName.ToLower()))
                    {
                        using (RegistryKey typeKey = baseKey.OpenSubKey(typeKeyName))
                        {
                            NetFramework nf = new NetFramework();
                            nf.Architecture = architecture;
                            // The membership test above guarantees the name parses, so Enum.Parse
                            // with ignoreCase cannot throw here.
                            nf.VersionType = (NetFrameworkVersionType)Enum.Parse(typeof(NetFrameworkVersionType), typeKeyName, true);
                            if (Fill(typeKey, nf))
                                nfs.Add(nf);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Verilen versiyon kayıt tabanının içindeki veriler ile NET Framework nesnesini // dolduran metod.
        /// </summary>
        /// <param name="versionKey">Versiyon değerlerinin olduğu anahtar.</param>
        /// <param name="nf">İçine bilgiler konulacak olan nesne.</param>
        /// <returns>True/False</returns>
        private static bool Fill(RegistryKey versionKey, NetFramework nf)
        {
            // Returns true only once a Version string has parsed; callers use this to decide
            // whether to keep the entry.
            bool result = false;

            if (versionKey == null || nf == null)
                return result;

            // A missing or empty Version value means the key describes no usable framework, so
            // nothing is filled.
            string strVersion = (string)versionKey.GetValue("Version", null);
            if (string.IsNullOrEmpty(strVersion))
                return result;

            // Parsing and all later reads share one catch, so a bad value stops filling quietly;
            // if the failure comes after the Version parse, the method still returns true with the
            // fields read so far.
            try
            {
                nf.Version = new Version(strVersion);

                result = true;

                // SP and InstallPath are optional; they are only set when present and non-empty,
                // leaving the object's defaults otherwise.
                int sp = (int)versionKey.GetValue("SP", 0);
                if (sp > 0)
                    nf.SP = sp;

                string installPath = (string)versionKey.GetValue("InstallPath", null);
                if (!string.IsNullOrEmpty(installPath))
                    nf.InstallPath = installPath;

                // A real Release value wins; otherwise versions 2.0, 3.0, 3.5 and 4.0 get the
                // small codes 1 to 4, which CheckVersion compares with the enum for requests up to
                // V40.
                int release = (int)versionKey.GetValue("Release", 0);
                if (release > 0)
                    nf.Release = release;
                else if (nf.Version >= new Version("2.0") && nf.Version < new Version("2.1"))
                    nf.Release = 1;
                else if (nf.Version >= new Version("3.0") && nf.Version < new Version("3.1"))
                    nf.Release = 2;
                else if (nf.Version >= new Version("3.5") && nf.Version < new Version("3.6"))
                    nf.Release = 3;
                else if (nf.Version >= new Version("4.0") && nf.Version < new Version("4.1"))
                    nf.Release = 4;

                // Remaining subkeys are treated as language entries keyed by a numeric locale
                // identifier, for example a subkey named 1033.
                string[] subKeyNames = versionKey.GetSubKeyNames();
                if (subKeyNames != null && subKeyNames.Length > 0)
                {
                    foreach (string sun in subKeyNames)
                    {
                        using (RegistryKey lcidKey = versionKey.OpenSubKey(sun))
                        {
                            // A subkey that cannot be opened is skipped rather than stopping the
                            // loop.
                            if (lcidKey == null)
                                continue;

                            NetFrameworkCulture cv = new NetFrameworkCulture();

                            try
                            {
                                // A non-numeric subkey name makes Convert.ToInt32 throw, and the
                                // surrounding catch skips that subkey without adding a culture.
                                cv.LCID = Convert.ToInt32(sun);
                                string strCVersion = (string)lcidKey.GetValue("Version", null);
                                if (!string.IsNullOrEmpty(strCVersion))
                                {
                                    try
                                    {
                                        // A Version string that does not parse leaves the
                                        // culture's version unset but still adds the culture.
                                        cv.Version = new Version(strCVersion);
                                    }
                                    catch
                                    {
                                    }
                                }

                                nf.Cultures.Add(cv);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // False when inputs are null, Version is absent, or Version fails to parse; true
            // otherwise.
            return result;
        }

        /// <summary>
        /// İşletim sisteminin kaç bit versiyonunda çalıştığı bilgisini döner.
        /// </summary>
        private static int BitOperatingSystem
        {
            // A 64-bit process means a 64-bit OS; a 32-bit process must ask Windows whether it
            // runs under WOW64 to tell a 64-bit OS apart.
            get
            {
                if (Is64BitProcess)
                    return 64;
                bool isWow64 = false;
                // The existence check runs first, and && short-circuits, so IsWow64Process is
                // never called on a system that lacks the export.
                if (DoesWin32MethodExist("kernel32.dll", "IsWow64Process") && // DLL'de isWow64 metodu var mı?
                    IsWow64Process(GetCurrentProcess(), out isWow64) && // ve çalıştığımız CPU 64bit destekliyor mu?
                    isWow64) // sonuçlar true mu?
                {
                    return 64;
                }
                // Reached for a 32-bit process on a 32-bit OS, where BitProcess yields 32.
                return BitProcess;
            }
        }

        /// <summary>
        /// İşletme sistemi işlemcisinin kaç bit versiyonunda çalıştığı bilgisini döner.
        /// </summary>
        private static int BitProcess
        {
            get
            {
                return EnvironmentEx.BitProcess;
            }
        }

        /// <summary>
        /// OS 64 bit mi ?
        /// </summary>
        private static bool Is64BitOperatingSystem
        {
            // Decides which registry view each loader reads, so a wrong answer would send X86 and
            // X64 queries to the wrong keys.
            get { return BitOperatingSystem == 64; }
        }

        /// <summary>
        /// Program 64 bit ortamda mı çalışıyor ?
        /// </summary>
        private static bool Is64BitProcess
        {
            get { return EnvironmentEx.Is64BitProcess; }
        }

        /// <summary>
        /// Belirlenen mimari ile en son sürüm numarasını elde eder.
        /// </summary>
        /// <param name="architecture">Mimari</param>
        /// <returns>En güncel versiyon</returns>
        public static Version GetLatestVersion(Architecture architecture)
        {
            // Reads both views and then filters, so passing Both matches no entry and returns the
            // empty Version.
            List<NetFramework> installedFrameworks = GetInstalledFrameworks(Architecture.Both).FindAll(x => x.Architecture == architecture);
            Version result = new Version();

            // Either branch assigns any larger version, so the result is the highest Version among
            // matching entries whatever their profile type; with no entries it stays 0.0.
            foreach (NetFramework nf in installedFrameworks)
            {
                if (nf.Version > result && nf.VersionType == NetFrameworkVersionType.Full)
                {
                    result = nf.Version;
                }
                else if (nf.Version > result)
                {
                    result = nf.Version;
                }
            }

            return result;
        }

        /// <summary>
        /// Belirlenen mimari ile en son framework numarasını elde eder.
        /// </summary>
        /// <param name="architecture"></param>
        /// <returns></returns>
        public static NetFramework GetLatestFramework(Architecture architecture)
        {
            // Same filtering as GetLatestVersion, but keeps the entry itself so callers get its
            // profile, release and path.
            List<NetFramework> installedFrameworks = GetInstalledFrameworks(Architecture.Both).FindAll(x => x.Architecture == architecture);
            Version result = new Version();
            NetFramework nfc = null;

            // Only a strictly larger version replaces the current pick, so among equal versions
            // the first loaded entry is kept.
            foreach(NetFramework nf in installedFrameworks)
            {
                if(nf.Version > result && nf.VersionType == NetFrameworkVersionType.Full)
                {
                    nfc = nf;
                    result = nf.Version;
                }
                else if(nf.Version > result)
                {
                    nfc = nf;
                    result = nf.Version;
                }
            }

            // Null when no entry matches the architecture, including when Both is passed.
            return nfc;
        }
        /// <summary>
        /// Lowercase NetFrameworkVersionType names filled by the static constructor and read by
        /// both loaders; it is never changed afterwards.
        /// </summary>
        static List<string> _versionTypes;

        /// <summary>
        /// Sistemde kurulmuş olan NET Framework bilgisini döner.
        /// </summary>
        public static List<NetFramework> GetInstalledFrameworks(Architecture architecture)
        {
            // A fresh list is built on every call, so each query rereads the registry and sees
            // current state.
            List<NetFramework> result = new List<NetFramework>();

            string machineName = Environment.MachineName;

            // Both fills the list in a fixed order: 32-bit old then 32-bit new, followed by 64-bit
            // old then 64-bit new.
            if (architecture == Architecture.Both)
            {
                LoadTo40(machineName, Architecture.X86, result);
                LoadFrom45(machineName, Architecture.X86, result);
                LoadTo40(machineName, Architecture.X64, result);
                LoadFrom45(machineName, Architecture.X64, result);
            }
            else
            {
                LoadTo40(machineName, architecture, result);
                LoadFrom45(machineName, architecture, result);
            }

            return result;
        }

        /// <summary>
        /// Verilen NetFramework versiyonu mevcut mu ?
        /// </summary>
        /// <param name="architecture">Mimari</param>
        /// <param name="version">Versiyon</param>
        /// <returns>True/False</returns>
        public static bool CheckVersion(Architecture architecture, NetFrameworkVersion version)
        {
            // None as the type means any profile satisfies the check.
            return CheckVersion(architecture, version, NetFrameworkVersionType.None);
        }

        /// <summary>
        /// Verilen NetFramework versiyonu mevcut mu ?
        /// </summary>
        /// <param name="architecture">Mimari</param>
        /// <param name="version">Versiyon</param>
        /// <param name="versionType">Versiyon tipi</param>
        /// <returns>True/False</returns>
        public static bool CheckVersion(Architecture architecture, NetFrameworkVersion version, NetFrameworkVersionType versionType)
        {
            // Both is rejected because every loaded entry is tagged X86 or X64, so no entry could
            // match it.
            if (architecture == Architecture.Both)
                return false;

            bool result = false;
            List<NetFramework> installedFrameworks = GetInstalledFrameworks(Architecture.Both);

            // Requests up to V40 compare the entry's Release directly with the enum's underlying
            // value; Fill gives entries 2.0, 3.0, 3.5 and 4.0 the codes 1 to 4 when no Release
            // value is stored.
            if (version <= NetFrameworkVersion.V40)
            {
                result = installedFrameworks.Exists(x => x.Architecture == architecture && x.Release == (int)version);
            }
            else if (versionType == NetFrameworkVersionType.None)
            {
                // Newer requests map each entry's Release to a version and require at least the
                // requested one; for example V461 needs 4.6.1, and a Release of 394802 maps to
                // 4.6.2, which satisfies it.
                result = installedFrameworks.Exists(x => x.Architecture == architecture && (GetVersionFrom45(x.Release) >= GetVersion(version)));
            }
            else
            {
                // Same minimum check, but only entries of the requested profile type count.
                result = installedFrameworks.Exists(x => x.Architecture == architecture && (GetVersionFrom45(x.Release) >= GetVersion(version)) && x.VersionType == versionType);
            }
            return result;
        }

        /// <summary>
        /// Verilen NetFramework versiyonu mevcut mu ?
        /// </summary>
        /// <param name="architecture">Mimari</param>
        /// <param name="version">Versiyon</param>
        /// <returns>True/False</returns>
        public static bool CheckVersion(Architecture architecture, Version version)
        {
            // Delegates with None, so any profile type satisfies the check.
            return CheckVersion(architecture, version, NetFrameworkVersionType.None);
        }

        /// <summary>
        /// Verilen NetFramework versiyonu mevcut mu ?
        /// </summary>
        /// <param name="architecture">Mimari</param>
        /// <param name="version">Versiyon</param>
        /// <param name="versionType">Versiyon tipi</param>
        /// <returns>True/False</returns>
        public static bool CheckVersion(Architecture architecture, Version version, NetFrameworkVersionType versionType)
        {
            // A request newer than anything installed for this architecture fails early, without
            // mapping it to the enum.
            Version latestVersion = GetLatestVersion(architecture);
            if (version > latestVersion)
                return false;

            NetFrameworkVersion nfVersion = GetVersion(version);

            return CheckVersion(architecture, nfVersion, versionType);
        }
    }
}
