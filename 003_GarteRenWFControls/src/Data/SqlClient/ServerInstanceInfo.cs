/*
 * Describes one SQL Server instance by its server and instance name, and finds instances both from
 * the local registry and through an SMO network enumeration. Every constructor ends in the one
 * that takes a combined "server\instance" string. That constructor splits the name and, for a
 * local instance with no known version, fills the version from the registry. GetServers merges
 * GetLocalServers and GetNetworkServers and drops duplicates with NamesMeanTheSame, so aliases
 * such as "." and "localhost" count as the machine name. Per-instance settings such as data and
 * backup paths are read lazily from the registry under the folder named by InstanceValue, only for
 * local instances, and each is cached in its own field after the first read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

using GarteRen.WF.Controls.Collections;
using GarteRen.WF.Controls.SqlServer.Server.Smo;
using GarteRen.WF.Controls.Win32;

namespace GarteRen.WF.Controls.Data.SqlClient
{
    [Serializable()]
    [DefaultProperty("ServerNameInstanceName")]
    internal class ServerInstanceInfo
    {
        /// <summary>
        /// Takes a combined "server\instance" name or a bare server name. Local-ness stays unknown
        /// (null) and is worked out by IsLocal when it is first needed.
        /// </summary>
        public ServerInstanceInfo(string serverNameInstanceName, string version) : this(serverNameInstanceName, new ServerVersion(version), null) { }
        public ServerInstanceInfo(string serverName, string instanceName, string version) : this(serverName, instanceName, new ServerVersion(version)) { }
        /// <summary>
        /// Joins server and instance with a backslash, or uses the server alone when the instance
        /// is null or empty, then hands on to the main constructor.
        /// </summary>
        public ServerInstanceInfo(
            string serverName, string instanceName, ServerVersion version)
            : this((string.IsNullOrEmpty(instanceName) ? serverName : serverName + @"\" + instanceName),
                   version, null)
        { }
        /// <summary>
        /// Uses the connection's DataSource as the name and its ServerVersion string as the
        /// version.
        /// </summary>
        public ServerInstanceInfo(DbConnection connection)
            : this(connection.DataSource, new ServerVersion((connection == null) ? "" : connection.ServerVersion), null)
        { }
        /// <summary>
        /// A connection string carries no version, so an empty ServerVersion is built. Its Major of
        /// -1 lets the main constructor look the version up in the registry if the instance is
        /// local.
        /// </summary>
        public ServerInstanceInfo(SqlConnectionStringBuilder connectionStringBuilder)
            : this(connectionStringBuilder.DataSource, new ServerVersion(""), null)
        { }
        /// <summary>
        /// These internal overloads let the enumerators pass a local flag they already know. When
        /// that flag is true or false, IsLocal skips its registry scan.
        /// </summary>
        internal ServerInstanceInfo(string serverNameInstanceName, string version, bool? isLocal) : this(serverNameInstanceName, new ServerVersion(version), isLocal) { }
        internal ServerInstanceInfo(string serverName, string instanceName, string version, bool? isLocal) : this(serverName, instanceName, new ServerVersion(version), isLocal) { }
        internal ServerInstanceInfo(string serverName, string instanceName, ServerVersion version, bool? isLocal)
            : this((string.IsNullOrEmpty(instanceName) ? serverName : serverName + @"\" + instanceName),
                    version, isLocal)
        { }
        
        /// <summary>
        /// Main constructor; every other constructor ends here.
        /// </summary>
        internal ServerInstanceInfo(string serverNameInstanceName, ServerVersion version, bool? isLocal)
        {
            // Empty pieces are dropped, so "\\srv\inst" splits into the same two parts as
            // "srv\inst".
            string[] parts = serverNameInstanceName.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 1)
            {
                this.ServerName = parts[0];
                this.InstanceName = string.Empty;
            }
            else if (parts.Length == 2)
            {
                this.ServerName = parts[0];
                this.InstanceName = parts[1];
            }
            else
            {
                // Zero parts (an empty string or only backslashes) or three or more parts keep the
                // whole input as the server name, with no instance.
                this.ServerName = serverNameInstanceName;
                this.InstanceName = string.Empty;
            }

            this.Version = version;
            this._isLocal = isLocal;

            // Only a major version below 1 (missing or zero) triggers the lookup. Because &&
            // short-circuits, IsLocal and its possible registry scan run only in that case.
            // Example: "(local)" from a connection string has Major -1 and is local, so GetVersion
            // reads the default-instance key.
            if (this.Version.Major < 1 && this.IsLocal)
            {
                string localVersion = "";
                // A default instance is looked up by its server name, which GetVersion maps to the
                // machine-wide key; a named instance is looked up by its instance name.
                if (this.IsDefaultInstanceName)
                    localVersion = GetVersion(this.ServerName);
                else
                    localVersion = GetVersion(this.InstanceName);

                // A missing registry value leaves the version as it was passed in, instead of
                // replacing it with an unparsed one.
                if (!string.IsNullOrEmpty(localVersion))
                    this.Version = new ServerVersion(localVersion);
            }
        }

        /// <summary>
        /// Reads the installed instance names from the registry. A missing value yields an empty
        /// array, so callers can loop without a null check.
        /// </summary>
        private static string[] GetLocalInstances()
        {
            string regKey = String.Format(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server");
            string value = "InstalledInstances";
            string[] returnValue = (string[])RegistryEx.GetRegistryValue(regKey, value, new string[] { }, true);
            return returnValue ?? new string[] { };
        }

        /// <summary>
        /// Returns the CurrentVersion string for a local instance, with null passed as the fallback
        /// value. The default instance name "MSSQLSERVER" normalizes to the machine name, so it
        /// reads the shared MSSQLServer key; any other name reads the key under its own instance
        /// folder.
        /// </summary>
        private static string GetVersion(string localInstanceName)
        {
            string regKey = "";
            string value = "CurrentVersion";
            if (NormalizeName(localInstanceName).ToLower() == Environment.MachineName.ToLower())
                regKey = string.Format(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\MSSQLServer\MSSQLServer\CurrentVersion");
            else
                regKey = string.Format(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\{0}\MSSQLServer\CurrentVersion", localInstanceName);
            return (string)RegistryEx.GetRegistryValue(regKey, value, null, true);
        }

        /// <summary>
        /// Builds one entry per installed instance, and every entry is marked local.
        /// </summary>
        public static ServerInstanceInfo[] GetLocalServers()
        {
            string version = "";
            string serverNameInstanceName = null;
            ServerInstanceInfo serverInstanceInfo = null;
            List<ServerInstanceInfo> localServerInstanceInfo = new List<ServerInstanceInfo>();
            foreach (string localInstanceName in ServerInstanceInfo.GetLocalInstances())
            {
                // The default instance keeps its registry name, e.g. "MSSQLSERVER", which
                // ServerNameInstanceName later shows as the machine name. A named instance
                // "SQLEXPRESS" on machine "PC1" becomes "PC1\SQLEXPRESS".
                if (NormalizeName(localInstanceName).ToLower() == Environment.MachineName.ToLower())
                    serverNameInstanceName = localInstanceName;
                else
                    serverNameInstanceName = string.Format(@"{0}\{1}", Environment.MachineName, localInstanceName);

                // Skips a name that differs from one already added only by case or by a local
                // alias.
                if (!localServerInstanceInfo.Exists(item => NamesMeanTheSame(item.ServerNameInstanceName, serverNameInstanceName)))
                {
                    // The version may come back null or empty. Because the entry is local, the
                    // constructor then tries the registry again.
                    version = ServerInstanceInfo.GetVersion(localInstanceName);
                    serverInstanceInfo = new ServerInstanceInfo(serverNameInstanceName, version, true);
                    localServerInstanceInfo.Add(serverInstanceInfo);
                }
            }

            // Orders the entries with a Sorter on the ServerNameInstanceName property, ascending.
            localServerInstanceInfo.Sort(new Sorter<ServerInstanceInfo>("ServerNameInstanceName", SortOrder.Ascending));
            
            return localServerInstanceInfo.ToArray();
        }

        /// <summary>
        /// Lists servers found by the SMO network enumeration and leaves out those flagged local,
        /// since GetLocalServers already covers them from the registry.
        /// </summary>
        public static ServerInstanceInfo[] GetNetworkServers()
        {
            string serverName = "";
            string instanceName = "";
            string version = "";
            bool? isLocal = false;
            string serverNameInstanceName = null;
            ServerInstanceInfo serverInstanceInfo = null;
            List<ServerInstanceInfo> netServerInstanceInfo = new List<ServerInstanceInfo>();

            // Columns of the returned table are matched by name below, not by position.
            DataTable remoteInstances = SmoInfo.EnumAvailableSqlServers(false);

            foreach (DataRow instance in remoteInstances.Rows)
            {
                // Column names are compared in lower case, and two spellings are accepted for
                // server and instance. A column the table lacks leaves its variable at its
                // starting value; for example, with no IsLocal column, isLocal stays false and
                // every row is kept.
                for (int c = 0; c < remoteInstances.Columns.Count; c++)
                    switch (remoteInstances.Columns[c].ColumnName.ToLowerInvariant())
                    {
                        case "servername":
                        case "server":
                            serverName = !instance[c].IsNull() ? instance[c].ToString() : "";
                            break;
                        case "instancename":
                        case "instance":
                            instanceName = !instance[c].IsNull() ? instance[c].ToString() : "";
                            break;
                        case "version":
                            version = !instance[c].IsNull() ? instance[c].ToString() : "";
                            break;
                        case "islocal":
                            // A null IsLocal cell becomes null, not false, so the constructor can
                            // still find out local-ness from the registry.
                            isLocal = !instance[c].IsNull() ? Convert.ToBoolean(instance[c]) : (bool?)null;
                            break;
                        default:
                            break;
                    }

                // Rows flagged local are dropped; a null flag counts as not local and the row is
                // kept.
                if (!(isLocal ?? false))
                {
                    if (string.IsNullOrEmpty(instanceName))
                        serverNameInstanceName = serverName;
                    else
                        serverNameInstanceName = string.Format(@"{0}\{1}", serverName, instanceName);
                    // The combined name is built here only to check for duplicates; the
                    // constructor rebuilds it from the parts.
                    if (!netServerInstanceInfo.Exists(item => NamesMeanTheSame(item.ServerNameInstanceName, serverNameInstanceName)))
                    {
                        // isLocal is false or null at this point.
                        serverInstanceInfo = new ServerInstanceInfo(serverName, instanceName, version, isLocal);
                        netServerInstanceInfo.Add(serverInstanceInfo);
                    }
                }
            }

            netServerInstanceInfo.Sort(new Sorter<ServerInstanceInfo>("ServerNameInstanceName", SortOrder.Ascending));

            return netServerInstanceInfo.ToArray();
        }

        /// <summary>
        /// Local entries are added first. When a network entry names the same instance (e.g. "PC1"
        /// and "localhost"), the local entry, with its registry version and local flag, is kept.
        /// Passing true skips the network enumeration entirely.
        /// </summary>
        public static ServerInstanceInfo[] GetServers(bool localOnly)
        {
            List<ServerInstanceInfo> serverInstanceInfo = new List<ServerInstanceInfo>();

            serverInstanceInfo.AddRange(ServerInstanceInfo.GetLocalServers());

            if (!localOnly)
            {
                ServerInstanceInfo[] networkServerInstanceInfo = ServerInstanceInfo.GetNetworkServers();
                foreach (ServerInstanceInfo server in networkServerInstanceInfo)
                    if (!serverInstanceInfo.Exists(item => NamesMeanTheSame(item.ServerNameInstanceName, server.ServerNameInstanceName)))
                        serverInstanceInfo.Add(server);
            }

            // Sorts again because network entries were appended after the already sorted local
            // ones.
            serverInstanceInfo.Sort(new Sorter<ServerInstanceInfo>("ServerNameInstanceName", SortOrder.Ascending));

            return serverInstanceInfo.ToArray();
        }

        public static string NormalizeName(string serverName)
        {
            if (serverName == "." || serverName == "127.0.0.1" || serverName.ToLower() == "(local)" || serverName.ToLower() == "localhost" || serverName.ToLower() == "mssqlserver")
                return Environment.MachineName;
            return serverName;
        }
        /// <summary>
        /// Returns only the normalized server part: "(local)\SQLEXPRESS" gives "PC1". Input with no
        /// parts or with more than two is returned as given.
        /// </summary>
        public static string NormalizeServerName(string name)
        {
            string[] parts = name.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 1 || parts.Length == 2)
            {
                name = NormalizeName(parts[0]);
            }
            return name;
        }
        /// <summary>
        /// Normalizes the server part and keeps the instance: ".\SQLEXPRESS" becomes
        /// "PC1\SQLEXPRESS". "\\srv\inst" becomes "srv\inst" because empty pieces are dropped.
        /// </summary>
        public static string NormalizeServerNameInstanceName(string name)
        {
            string[] parts = name.Split("\\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 1)
            {
                name = NormalizeName(parts[0]);
            }
            else if (parts.Length == 2)
            {
                name = NormalizeName(parts[0]);
                name = name + "\\" + parts[1];
            }
            return name;
        }
        /// <summary>
        /// Normalizes both names and compares them ignoring case. On machine PC1, "localhost" and
        /// "pc1" match, and so do "MSSQLSERVER" and "PC1". Every duplicate check in the enumerators
        /// uses this method.
        /// </summary>
        public static bool NamesMeanTheSame(
            string name1,
            string name2)
        {
            name1 = NormalizeServerNameInstanceName(name1);
            name2 = NormalizeServerNameInstanceName(name2);
            return name1.ToLower() == name2.ToLower();
        }

        public string ServerName { get; private set; }
        public string InstanceName { get; private set; }
        public ServerVersion Version { get; private set; }

        /// <summary>
        /// When no instance is set, a local alias or the machine name is returned as stored, not
        /// normalized, so "." stays ".". A bare "mssqlserver" becomes the machine name. In every
        /// other case the result is "server\instance", or just the server when there is no
        /// instance.
        /// </summary>
        public string ServerNameInstanceName
        {
            get
            {
                if ((this.ServerName == "." && string.IsNullOrEmpty(this.InstanceName))
                    || (this.ServerName == "127.0.0.1" && string.IsNullOrEmpty(this.InstanceName))
                    || (this.ServerName.ToLower() == "(local)" && string.IsNullOrEmpty(this.InstanceName))
                    || (this.ServerName.ToLower() == "localhost" && string.IsNullOrEmpty(this.InstanceName))
                    || (this.ServerName.ToLower() == System.Environment.MachineName.ToLower() && string.IsNullOrEmpty(this.InstanceName)))
                    return this.ServerName;
                if (this.ServerName.ToLower() == "mssqlserver" && string.IsNullOrEmpty(this.InstanceName))
                    return System.Environment.MachineName;
                if (InstanceName.Length > 0)
                    return ServerName + @"\" + InstanceName;
                else
                    return ServerName;
            }
        }
        public string ServerNameNormalized
        {
            get { return NormalizeServerName(this.ServerName); }
        }
        public string ServerNameInstanceNameNormalized
        {
            get { return NormalizeServerNameInstanceName(this.ServerNameInstanceName); }
        }
        /// <summary>
        /// True only when no instance is set and the server is a local alias, the machine name or
        /// "mssqlserver". A remote default instance such as "srv2" with no instance therefore
        /// reports false.
        /// </summary>
        public bool IsDefaultInstanceName
        {
            get
            {
                if ((this.ServerName == "." && string.IsNullOrEmpty(this.InstanceName))
                    || (this.ServerName == "127.0.0.1" && string.IsNullOrEmpty(this.InstanceName))
                    || (this.ServerName.ToLower() == "(local)" && string.IsNullOrEmpty(this.InstanceName))
                    || (this.ServerName.ToLower() == "localhost" && string.IsNullOrEmpty(this.InstanceName))
                    || (this.ServerName.ToLower() == System.Environment.MachineName.ToLower() && string.IsNullOrEmpty(this.InstanceName))
                    || (this.ServerName.ToLower() == "mssqlserver" && string.IsNullOrEmpty(this.InstanceName)))
                    return true;
                return false;
            }
        }
        // Local is defined here as it is a local instance on the local machine
        //  it does not represent whether or not the instance is remote or local to the application itself (running on a local machine)
        public bool IsLocal
        {
            // Computed once when no flag was given. It builds each installed instance's name the
            // same way GetLocalServers does and checks it against ServerNameInstanceName with
            // NamesMeanTheSame. The field is set to false before the scan, so no match, or no
            // installed instances at all, caches false.
            get
            {
                if (!this._isLocal.HasValue)
                {
                    this._isLocal = false;
                    string local = null;
                    foreach (string localInstanceName in ServerInstanceInfo.GetLocalInstances())
                    {
                        if (NormalizeName(localInstanceName).ToLower() == Environment.MachineName.ToLower())
                            local = localInstanceName;
                        else
                            local = string.Format(@"{0}\{1}", System.Environment.MachineName, localInstanceName);
                        if (NamesMeanTheSame(ServerNameInstanceName, local))
                        {
                            this._isLocal = true;
                            break;
                        }
                    }
                }
                return _isLocal.Value;
            }
        }

        /// <summary>
        /// Registry folder name of the instance, read from the Instance Names\SQL key. MSSQLSERVER
        /// is the value name used for a default instance. The properties below build their keys
        /// from this result, so they stay empty when it is empty. Remote instances get an empty
        /// string without any registry access.
        /// </summary>
        public string InstanceValue
        {
            get
            {
                // Null means not yet read. The field is set to empty before the read, so later
                // calls return the cached value even when the lookup finds nothing.
                if (this._instanceValue == null)
                {
                    this._instanceValue = "";
                    if (this.IsLocal)
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";
                        string value = "";
                        if (IsDefaultInstanceName)
                            value = "MSSQLSERVER";
                        else
                            value = InstanceName;
                        this._instanceValue = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._instanceValue;
            }
        }
        /// <summary>
        /// Setup\SqlProgramDir under the instance folder; empty for remote instances or when
        /// InstanceValue is empty. The properties that follow use the same cached, local-only
        /// pattern and differ only in subkey and value name.
        /// </summary>
        public string SqlProgramDir
        {
            get
            {
                if (this._sqlProgramDir == null)
                {
                    this._sqlProgramDir = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "SqlProgramDir";
                        this._sqlProgramDir = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._sqlProgramDir;
            }
        }
        public string SQLPath
        {
            get
            {
                if (this._sqlPath == null)
                {
                    this._sqlPath = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "SQLPath";
                        this._sqlPath = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._sqlPath;
            }
        }
        public string SQLDataRoot
        {
            get
            {
                if (this._sqlDataRoot == null)
                {
                    this._sqlDataRoot = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "SQLDataRoot";
                        this._sqlDataRoot = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._sqlDataRoot;
            }
        }
        public string SQLBinRoot
        {
            get
            {
                if (this._sqlBinRoot == null)
                {
                    this._sqlBinRoot = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "SQLBinRoot";
                        this._sqlBinRoot = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._sqlBinRoot;
            }
        }
        public string FullTextDefaultPath
        {
            get
            {
                if (this._fullTextDefaultPath == null)
                {
                    this._fullTextDefaultPath = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "FullTextDefaultPath";
                        this._fullTextDefaultPath = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._fullTextDefaultPath;
            }
        }
        /// <summary>
        /// Read from the CPE subkey, not from Setup.
        /// </summary>
        public string ErrorDumpDir
        {
            get
            {
                if (this._errorDumpDir == null)
                {
                    this._errorDumpDir = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\CPE";
                        string value = "ErrorDumpDir";
                        this._errorDumpDir = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._errorDumpDir;
            }
        }
        /// <summary>
        /// Read from the MSSQLServer subkey of the instance folder.
        /// </summary>
        public string BackupDirectory
        {
            get
            {
                if (this._backupDirectory == null)
                {
                    this._backupDirectory = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\MSSQLServer";
                        string value = "BackupDirectory";
                        this._backupDirectory = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._backupDirectory;
            }
        }
        /// <summary>
        /// Read from the Replication subkey.
        /// </summary>
        public string ReplicationWorkingDirectory
        {
            get
            {
                if (this._replicationWorkingDirectory == null)
                {
                    this._replicationWorkingDirectory = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Replication";
                        string value = "WorkingDirectory";
                        this._replicationWorkingDirectory = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._replicationWorkingDirectory;
            }
        }
        /// <summary>
        /// Agent values come from the SQLServerAgent subkey.
        /// </summary>
        public string AgentErrorLogFile
        {
            get
            {
                if (this._agentErrorLogFile == null)
                {
                    this._agentErrorLogFile = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\SQLServerAgent";
                        string value = "ErrorLogFile";
                        this._agentErrorLogFile = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._agentErrorLogFile;
            }
        }
        public string AgentWorkingDirectory
        {
            get
            {
                if (this._agentWorkingDirectory == null)
                {
                    this._agentWorkingDirectory = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\SQLServerAgent";
                        string value = "WorkingDirectory";
                        this._agentWorkingDirectory = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._agentWorkingDirectory;
            }
        }
        public string Edition
        {
            get
            {
                if (this._edition == null)
                {
                    this._edition = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "Edition";
                        this._edition = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._edition;
            }
        }
        public string EditionType
        {
            get
            {
                if (this._editionType == null)
                {
                    this._editionType = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "EditionType";
                        this._editionType = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._editionType;
            }
        }
        /// <summary>
        /// Uses -1 as the not-yet-read marker because an int cannot be null. The result is 0 for
        /// remote instances or a missing value. The cast unboxes the registry result, so that
        /// result must be an int.
        /// </summary>
        public int Language
        {
            get
            {
                if (this._language == -1)
                {
                    this._language = 0;
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "Language";
                        this._language = (int)RegistryEx.GetRegistryValue(regKey, value, 0, true);
                    }
                }
                return this._language;
            }
        }
        public string PatchLevel
        {
            get
            {
                if (this._patchLevel == null)
                {
                    this._patchLevel = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "PatchLevel";
                        this._patchLevel = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._patchLevel;
            }
        }
        public string ProductCode
        {
            get
            {
                if (this._productCode == null)
                {
                    this._productCode = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "ProductCode";
                        this._productCode = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._productCode;
            }
        }
        public string ProductId
        {
            get
            {
                if (this._productId == null)
                {
                    this._productId = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "ProductID";
                        this._productId = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._productId;
            }
        }
        public string Collation
        {
            get
            {
                if (this._collation == null)
                {
                    this._collation = "";
                    if (this.IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string regKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string value = "Collation";
                        this._collation = (string)RegistryEx.GetRegistryValue(regKey, value, "", true);
                    }
                }
                return this._collation;
            }
        }

        /// <summary>
        /// Null means local-ness is not decided yet; it is set by the constructor or lazily by
        /// IsLocal.
        /// </summary>
        bool? _isLocal;
        /// <summary>
        /// Lazy cache fields: null means not yet read, and empty means read with nothing found.
        /// </summary>
        string _instanceValue;
        string _sqlProgramDir;
        string _sqlPath;
        string _sqlDataRoot;
        string _sqlBinRoot;
        string _fullTextDefaultPath;
        string _errorDumpDir;
        string _backupDirectory;
        string _replicationWorkingDirectory;
        string _agentErrorLogFile;
        string _agentWorkingDirectory;
        string _edition;
        string _editionType;
        /// <summary>
        /// -1 marks Language as not yet read.
        /// </summary>
        int _language = -1;
        string _patchLevel;
        string _productCode;
        string _productId;
        string _collation;
    }
}
