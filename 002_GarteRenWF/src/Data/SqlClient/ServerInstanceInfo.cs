using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using Microsoft.Win32;
using GarteRen.WF.Collections;
using GarteRen.WF.Data;
using GarteRen.WF.SqlServer.Server.Smo;
using GarteRen.WF.Win32;

namespace GarteRen.WF.Data.SqlClient
{
    /// <summary>
    /// Stores information about an SQL Server Instance.
    /// </summary>
    [Serializable()]//BinaryFormatter, SoapFormatter
    [DefaultProperty("ServerNameInstanceName")]
    public class ServerInstanceInfo
    {
        #region Fields (19)

        private bool? _isLocal;
        private int _language = -1;
        private string _instanceValue;
        private string _sqlProgramDir;
        private string _sqlPath;
        private string _sqlDataRoot;
        private string _sqlBinRoot;
        private string _fullTextDefaultPath;
        private string _errorDumpDir;
        private string _backupDirectory;
        private string _replicationWorkingDirectory;
        private string _agentErrorLogFile;
        private string _agentWorkingDirectory;
        private string _edition;
        private string _editionType;
        private string _patchLevel;
        private string _productCode;
        private string _productId;
        private string _collation;

        #endregion Fields

        #region Constructors (9)

        /// <summary>
        /// Creates a new instance of the ServerInstanceInfo class with the specified server name.
        /// </summary>
        /// <param name="serverNameInstanceName">A String that represents the name of the SQL Server and optional instance.</param>
        /// <param name="version">A String that represents the version of the SQL Server.</param>
        /// <remarks>
        /// Server name may be in one of the following formats:
        ///     servername\instancename
        ///     servername
        /// </remarks>
        public ServerInstanceInfo(string serverNameInstanceName, string version)
            : this(serverNameInstanceName, new ServerVersion(version), null)
        {
        }

        /// <summary>
        /// Creates a new instance of the ServerInstanceInfo class with the specified server name and instance name.
        /// </summary>
        /// <param name="serverName">A String that represents the name of the SQL Server.</param>
        /// <param name="instanceName">A String that represents the instance name of the SQL Server.</param>
        /// <param name="version">A String that represents the version of the SQL Server.</param>
        public ServerInstanceInfo(string serverName, string instanceName, string version)
            : this(serverName, instanceName, new ServerVersion(version))
        {
        }

        /// <summary>
        /// Creates a new instance of the ServerInstanceInfo class with the specified server name and instance name.
        /// </summary>
        /// <param name="serverName">A String that represents the name of the SQL Server.</param>
        /// <param name="instanceName">A String that represents the instance name of the SQL Server.</param>
        /// <param name="version">A ServerVersion that represents the version of the SQL Server.</param>
        public ServerInstanceInfo(string serverName, string instanceName, ServerVersion version)
            : this((string.IsNullOrEmpty(instanceName) ? serverName : serverName + "\\" + instanceName), version, null)
        {
        }

        /// <summary>
        /// Creates a new instance of the ServerInstanceInfo class with the specified server name and instance name.
        /// </summary>
        /// <param name="connection">A connection to a SQL Server.</param>
        public ServerInstanceInfo(DbConnection connection)
            : this(connection.DataSource, new ServerVersion(connection == null ? "" : connection.ServerVersion), null)
        {
        }

        /// <summary>
        /// Creates a new instance of the ServerInstanceInfo class with the specified server name and instance name.
        /// </summary>
        /// <param name="connectionStringBuilder">A ConnectionStringBuilder that represents a connection to a SQL Server.</param>
        public ServerInstanceInfo(SqlConnectionStringBuilder connectionStringBuilder)
            : this(connectionStringBuilder.DataSource, new ServerVersion(""), null)
        {
        }

        /// <summary>
        /// Creates a new instance of the ServerInstanceInfo class with the specified name.
        /// </summary>
        /// <param name="serverNameInstanceName">A String that represents the name of the SQL Server and optional instance.</param>
        /// <param name="version">A String that represents the version of the SQL Server.</param>
        /// <param name="isLocal">A Boolean to use when the server is already known.  If this value is null, a remote call will be done to check if it is known.</param>
        /// <remarks>
        /// Server name may be in one of the following formats:
        ///     servername\instancename
        ///     servername
        /// </remarks>
        internal ServerInstanceInfo(string serverNameInstanceName, string version, bool? isLocal)
            : this(serverNameInstanceName, new ServerVersion(version), isLocal)
        {
        }

        /// <summary>
        /// Creates a new instance of the ServerInstanceInfo class with the specified server name and instance name.
        /// </summary>
        /// <param name="serverName">A String that represents the name of the SQL Server.</param>
        /// <param name="instanceName">A String that represents the instance name of the SQL Server.</param>
        /// <param name="version">A String that represents the version of the SQL Server.</param>
        /// <param name="isLocal">A Boolean to use when the server is already known.  If this value is null, a remote call will be done to check if it is known.</param>
        internal ServerInstanceInfo(string serverName, string instanceName, string version, bool? isLocal)
            : this(serverName, instanceName, new ServerVersion(version), isLocal)
        {
        }

        /// <summary>
        /// Creates a new instance of the ServerInstanceInfo class with the specified server name and instance name.
        /// </summary>
        /// <param name="serverName">A String that represents the name of the SQL Server.</param>
        /// <param name="instanceName">A String that represents the instance name of the SQL Server.</param>
        /// <param name="version">A ServerVersion that represents the version of the SQL Server.</param>
        /// <param name="isLocal">A Boolean to use when the server is already known.  If this value is null, a remote call will be done to check if it is known.</param>
        internal ServerInstanceInfo(string serverName, string instanceName, ServerVersion version, bool? isLocal)
            : this((string.IsNullOrEmpty(instanceName) ? serverName : serverName + "\\" + instanceName), version, isLocal)
        {
        }

        /// <summary>
        /// Creates a new instance of the ServerInstanceInfo class with the specified server name and instance name.
        /// </summary>
        /// <param name="serverNameInstanceName">A String that represents the name of the SQL Server and optional instance.</param>
        /// <param name="version">A String that represents the version of the SQL Server.</param>
        /// <param name="isLocal">A Boolean to use when the server is already known.  If this value is null, a remote call will be done to check if it is known.</param>
        /// <remarks>
        /// Server name may be in one of the following formats:
        ///     servername\instancename
        ///     servername
        /// </remarks>
        internal ServerInstanceInfo(string serverNameInstanceName, ServerVersion version, bool? isLocal)
        {
            string[] split = serverNameInstanceName.Split(@"\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (split.Length == 1)
            {
                ServerName = split[0];
                InstanceName ="";
            }
            else if (split.Length == 2)
            {
                ServerName = split[0];
                InstanceName = split[1];
            }
            else
            {
                ServerName = serverNameInstanceName;
                InstanceName = "";
            }
            
            Version = version;
            _isLocal = isLocal;


            if (Version.Major < 1 && IsLocal)
            {
                string vstring = "";
                if (IsDefaultInstanceName)
                {
                    vstring = GetVersion(ServerName);
                }
                else
                {
                    vstring = GetVersion(InstanceName);
                }
                if (!string.IsNullOrEmpty(vstring))
                {
                    Version = new ServerVersion(vstring);
                }
            }
        }

        #endregion Constructors

        #region Methods (9)

        /// <summary>
        /// Returns a list of local server instance's names from the registry.
        /// </summary>
        /// <returns>Names of local SQL Server Instances.</returns>
        private static string[] GetLocalInstances()
        {
            string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server";
            string key       = @"InstalledInstances";
            return (string[])RegistryEx.GetRegistryValue(parentKey, key, new string[0], true) ?? new string[0];
        }

        private static string GetVersion(string localInstanceName)
        {
            string parentKey = "";
            if (NormalizeName(localInstanceName).ToLower() == Environment.MachineName.ToLower())
            {
                parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\MSSQLServer\MSSQLServer\CurrentVersion";
            }
            else
            {
                parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + localInstanceName + @"\MSSQLServer\CurrentVersion";
            }
            return (string)RegistryEx.GetRegistryValue(parentKey, "CurrentVersion", null, true);
        }

        /// <summary>
        /// Returns a list of local server instances.
        /// </summary>
        /// <returns>SQL Server Instances.</returns>
        public static ServerInstanceInfo[] GetLocalServers()
        {
            string svrVersion = "";
            string svrNameInstanceName = null;
            ServerInstanceInfo svrToAdd = null;
            List<ServerInstanceInfo> servers = new List<ServerInstanceInfo>();
            foreach (string item in GetLocalInstances())
            {
                if (NormalizeName(item).ToLower() == Environment.MachineName.ToLower())
                {
                    svrNameInstanceName = item;
                }
                else
                {
                    svrNameInstanceName = string.Format("{0}\\{1}", Environment.MachineName, item);
                }
                if (!servers.Exists(delegate(ServerInstanceInfo item2)
                    {
                        return NamesMeanTheSame(item2.ServerNameInstanceName, svrNameInstanceName);
                    }))
                {
                    svrVersion = GetVersion(item);
                    svrToAdd = new ServerInstanceInfo(svrNameInstanceName, svrVersion, true);
                    servers.Add(svrToAdd);
                }
            }

            servers.Sort(new Sorter<ServerInstanceInfo>("ServerNameInstanceName", SortOrder.Ascending));
            return servers.ToArray();
        }

        /// <summary>
        /// Returns a list of network visible server instances.
        /// </summary>
        /// <returns>SQL Server Instances.</returns>
        public static ServerInstanceInfo[] GetNetworkServers()
        {
            string tmpServer = "";
            string tmpInstance = "";
            string tmpVersion = "";
            bool? tmpIsLocal = false;
            string svrNameInstanceName = null;
            ServerInstanceInfo svrToAdd = null;
            List<ServerInstanceInfo> servers = new List<ServerInstanceInfo>();
            DataTable dt = SmoInfo.EnumAvailableSqlServers(false);
            foreach (DataRow dr in dt.Rows)
            {
                for (int index = 0; index < dt.Columns.Count; index++)
                {
                    switch (dt.Columns[index].ColumnName.ToLowerInvariant())
                    {
                        case "servername":
                        case "server":
                            tmpServer = ObjectEx.IsNull(dr[index]) ? "" : dr[index].ToString();
                            break;
                        case "instancename":
                        case "instance":
                            tmpInstance = ObjectEx.IsNull(dr[index]) ? "" : dr[index].ToString();
                            break;
                        case "version":
                            tmpVersion = ObjectEx.IsNull(dr[index]) ? "" : dr[index].ToString();
                            break;
                        case "islocal":
                            tmpIsLocal = ObjectEx.IsNull(dr[index]) ? null : (bool?)Convert.ToBoolean(dr[index]);
                            break;
                    }
                }
                if (!tmpIsLocal.GetValueOrDefault(false))
                {
                    if (string.IsNullOrEmpty(tmpInstance))
                    {
                        svrNameInstanceName = tmpServer;
                    }
                    else
                    {
                        svrNameInstanceName = string.Format("{0}\\{1}", tmpServer, tmpInstance);
                    }
                    if (!servers.Exists(delegate(ServerInstanceInfo item2)
                    {
                        return NamesMeanTheSame(item2.ServerNameInstanceName, svrNameInstanceName);
                    }))
                    {
                        svrToAdd = new ServerInstanceInfo(tmpServer, tmpInstance, tmpVersion, tmpIsLocal);
                        servers.Add(svrToAdd);
                    }
                }
            }

            servers.Sort(new Sorter<ServerInstanceInfo>("ServerNameInstanceName", SortOrder.Ascending));
            return servers.ToArray();
        }

        /// <summary>
        /// Returns a list of visible server instances.
        /// </summary>
        ///<param name="localOnly">Flag to search local servers only.</param>
        /// <returns>SQL Server Instances.</returns>
        public static ServerInstanceInfo[] GetServers(bool localOnly)
        {
            List<ServerInstanceInfo> servers = new List<ServerInstanceInfo>();

            servers.AddRange(GetLocalServers());
            if (!localOnly)
            {
                ServerInstanceInfo[] ns = GetNetworkServers();
                foreach (ServerInstanceInfo server in ns)
                {
                    if (!servers.Exists(delegate(ServerInstanceInfo item2)
                    {
                        return NamesMeanTheSame(item2.ServerNameInstanceName, server.ServerNameInstanceName);
                    }))
                    {
                        servers.Add(server);
                    }
                }
            }
            
            servers.Sort(new Sorter<ServerInstanceInfo>("ServerNameInstanceName", SortOrder.Ascending));
            return servers.ToArray();
        }

        /// <summary>
        /// Normalizes a SQL Server instance name.
        /// </summary>
        /// <param name="serverName">Name to normalize.</param>
        /// <returns>Normalized name.</returns>
        public static string NormalizeName(string serverName)
        {
            if (serverName == "."
                || serverName == "127.0.0.1"
                || serverName.ToLower() == "(local)"
                || serverName.ToLower() == "localhost"
                || serverName.ToLower() == "mssqlserver")
            {
                return Environment.MachineName;
            }
            return serverName;
        }

        /// <summary>
        /// Normalizes a SQL Server instance name.
        /// </summary>
        /// <param name="name">Name to normalize.</param>
        /// <remarks>
        /// Expected format is servername[\instancename].  If an instance name is not passed, default instance is used.
        /// </remarks>
        /// <returns>Normalized name.</returns>
        public static string NormalizeServerName(string name)
        {
            string[] split = name.Split(@"\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (split.Length == 1 || split.Length == 2)
            {
                name = NormalizeName(split[0]);
            }
            return name;
        }

        /// <summary>
        /// Normalizes a SQL Server instance name.
        /// </summary>
        /// <param name="name">Name to normalize.</param>
        /// <remarks>
        /// Expected format is servername[\instancename].  If an instance name is not passed, default instance is used.
        /// </remarks>
        /// <returns>Normalized name.</returns>
        public static string NormalizeServerNameInstanceName(string name)
        {
            string[] split = name.Split(@"\".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (split.Length == 1)
            {
                name = NormalizeName(split[0]);
            }
            else if (split.Length == 2)
            {
                name = NormalizeName(split[0]);
                name = name + @"\" + split[1];
            }
            return name;
        }

        /// <summary>
        /// Returns whether or not the passed names mean the same server/instance combination.
        /// </summary>
        /// <param name="name1">Name #1.</param>
        /// <param name="name2">Name #2.</param>
        /// <remarks>
        /// Must be in the format of servername[\instancename], if no instancename, default is assumed.
        /// (local) and others will also be checked against default instance of local machine.
        /// </remarks>
        /// <returns>Returns whether or not the passed names mean the same server/instance combination.</returns>
        public static bool NamesMeanTheSame(string name1, string name2)
        {
            name1 = NormalizeServerNameInstanceName(name1);
            name2 = NormalizeServerNameInstanceName(name2);

            return name1.ToLower() == name2.ToLower();
        }

        #endregion Methods

        #region Properties (26)

        /// <summary>
        /// Gets the name of the server.
        /// </summary>
        public string ServerName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the name of the instance.
        /// </summary>
        public string InstanceName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the Server Version of the server.
        /// </summary>
        public ServerVersion Version
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the fully qualified name of the server.
        /// </summary>
        public string ServerNameInstanceName
        {
            get
            {
                if ((ServerName == "."                       && string.IsNullOrEmpty(InstanceName)) ||
                    (ServerName == "127.0.0.1"               && string.IsNullOrEmpty(InstanceName)) ||
                    (ServerName.ToLower() == "(local)"       && string.IsNullOrEmpty(InstanceName)) ||
                    (ServerName.ToLower() == "localhost"     && string.IsNullOrEmpty(InstanceName)) ||
                    (ServerName.ToLower() == Environment.MachineName.ToLower() && string.IsNullOrEmpty(InstanceName)))
                {
                    return ServerName;
                }
                else if (ServerName.ToLower() == "mssqlserver" && string.IsNullOrEmpty(InstanceName))
                {
                    return Environment.MachineName;
                }
                else if (InstanceName.Length > 0)
                    return ServerName + @"\" + InstanceName;
                else
                    return ServerName;
            }
        }

        /// <summary>
        /// Gets the normalized name of the server.
        /// </summary>
        public string ServerNameNormalized
        {
            get { return NormalizeServerName(ServerName); }
        }

        /// <summary>
        /// Gets the normalized fully qualified name of the server.
        /// </summary>
        public string ServerNameInstanceNameNormalized
        {
            get { return NormalizeServerNameInstanceName(ServerNameInstanceName); }
        }

        /// <summary>
        /// Determines whether or not it is a default instance name.
        /// </summary>
        public bool IsDefaultInstanceName
        {
            get
            {
                if ((ServerName == "." && string.IsNullOrEmpty(InstanceName)) ||
                    (ServerName == "127.0.0.1" && string.IsNullOrEmpty(InstanceName)) ||
                    (ServerName.ToLower() == "(local)" && string.IsNullOrEmpty(InstanceName)) ||
                    (ServerName.ToLower() == "localhost" && string.IsNullOrEmpty(InstanceName)) ||
                    (ServerName.ToLower() == Environment.MachineName.ToLower() && string.IsNullOrEmpty(InstanceName)) ||
                    (ServerName.ToLower() == "mssqlserver" && string.IsNullOrEmpty(InstanceName)))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Determines whether or not it is a local server / instance.
        /// </summary>
        public bool IsLocal
        {
            get
            {
                if (!_isLocal.HasValue)
                {
                    _isLocal = false;
                    string tmpName = null;
                    foreach (string item in GetLocalInstances())
                    {
                        tmpName = NormalizeName(item).ToLower() == Environment.MachineName.ToLower() ? item : string.Format("{0}\\{1}", Environment.MachineName, item);
                        if (NamesMeanTheSame(ServerNameInstanceName, tmpName)) 
                        {
                            _isLocal = true;
                            break;
                        }
                    }
                }
                return _isLocal.Value;
            }
        }

        /// <summary>
        /// Gets the value of the instance as stored in the local registry.
        /// </summary>
        public string InstanceValue
        {
            get
            {
                if (_instanceValue == null)
                {
                    _instanceValue = "";
                    if (IsLocal)
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";
                        string key = "";
                        if (IsDefaultInstanceName)
                        {
                            key = "MSSQLSERVER";
                        }
                        else
                        {
                            key = InstanceName;
                        }

                        _instanceValue = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _instanceValue;
            }
        }

        /// <summary>
        /// Gets the SqlProgramDir of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string SqlProgramDir
        {
            get
            {
                if (_sqlProgramDir == null)
                {
                    _sqlProgramDir = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "SqlProgramDir";

                        _sqlProgramDir = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _sqlProgramDir;
            }
        }

        /// <summary>
        /// Gets the SQLPath of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string SQLPath
        {
            get
            {
                if (_sqlPath == null)
                {
                    _sqlPath = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "SQLPath";

                        _sqlPath = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _sqlPath;
            }
        }

        /// <summary>
        /// Gets the SQLDataRoot of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string SQLDataRoot
        {
            get
            {
                if (_sqlDataRoot == null)
                {
                    _sqlDataRoot = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "SQLDataRoot";

                        _sqlDataRoot = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _sqlDataRoot;
            }
        }

        /// <summary>
        /// Gets the SQLBinRoot of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string SQLBinRoot
        {
            get
            {
                if (_sqlBinRoot == null)
                {
                    _sqlBinRoot = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "SQLBinRoot";

                        _sqlBinRoot = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _sqlBinRoot;
            }
        }

        /// <summary>
        /// Gets the FullTextDefaultPath of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string FullTextDefaultPath
        {
            get
            {
                if (_fullTextDefaultPath == null)
                {
                    _fullTextDefaultPath = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "FullTextDefaultPath";

                        _fullTextDefaultPath = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _fullTextDefaultPath;
            }
        }

        /// <summary>
        /// Gets the ErrorDumpDir of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string ErrorDumpDir
        {
            get
            {
                if (_errorDumpDir == null)
                {
                    _errorDumpDir = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\CPE";
                        string key = "ErrorDumpDir";

                        _errorDumpDir = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _errorDumpDir;
            }
        }

        /// <summary>
        /// Gets the BackupDirectory of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string BackupDirectory
        {
            get
            {
                if (_backupDirectory == null)
                {
                    _backupDirectory = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\MSSQLServer";
                        string key = "BackupDirectory";

                        _backupDirectory = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _backupDirectory;
            }
        }

        /// <summary>
        /// Gets the ReplicationWorkingDirectory of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string ReplicationWorkingDirectory
        {
            get
            {
                if (_replicationWorkingDirectory == null)
                {
                    _replicationWorkingDirectory = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Replication";
                        string key = "WorkingDirectory";

                        _replicationWorkingDirectory = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _replicationWorkingDirectory;
            }
        }

        /// <summary>
        /// Gets the AgentErrorLogFile of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string AgentErrorLogFile
        {
            get
            {
                if (_agentErrorLogFile == null)
                {
                    _agentErrorLogFile = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\SQLServerAgent";
                        string key = "ErrorLogFile";

                        _agentErrorLogFile = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _agentErrorLogFile;
            }
        }

        /// <summary>
        /// Gets the WorkingDirectory of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string AgentWorkingDirectory
        {
            get
            {
                if (_agentWorkingDirectory == null)
                {
                    _agentWorkingDirectory = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\SQLServerAgent";
                        string key = "WorkingDirectory";

                        _agentWorkingDirectory = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _agentWorkingDirectory;
            }
        }

        /// <summary>
        /// Gets the Edition of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string Edition
        {
            get
            {
                if (_edition == null)
                {
                    _edition = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "Edition";

                        _edition = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _edition;
            }
        }

        /// <summary>
        /// Gets the EditionType of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string EditionType
        {
            get
            {
                if (_editionType == null)
                {
                    _editionType = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "EditionType";

                        _editionType = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _editionType;
            }
        }

        /// <summary>
        /// Gets the Language of the instance as stored in the registry.  Will return 0 if server is not local.
        /// </summary>
        public int Language
        {
            get
            {
                if (_language == -1)
                {
                    _language = 0;
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "Language";

                        _language = (int)RegistryEx.GetRegistryValue(parentKey, key, 0, true);
                    }
                }
                return _language;
            }
        }

        /// <summary>
        /// Gets the PatchLevel of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string PatchLevel
        {
            get
            {
                if (_patchLevel == null)
                {
                    _patchLevel = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "PatchLevel";

                        _patchLevel = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _patchLevel;
            }
        }

        /// <summary>
        /// Gets the ProductCode of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string ProductCode
        {
            get
            {
                if (_productCode == null)
                {
                    _productCode = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "ProductCode";

                        _productCode = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _productCode;
            }
        }

        /// <summary>
        /// Gets the ProductID of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string ProductId
        {
            get
            {
                if (_productId == null)
                {
                    _productId = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "ProductID";

                        _productId = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _productId;
            }
        }

        /// <summary>
        /// Gets the Collation of the instance as stored in the registry.  Will return an empty string if server is not local.
        /// </summary>
        public string Collation
        {
            get
            {
                if (_collation == null)
                {
                    _collation = "";
                    if (IsLocal && !string.IsNullOrEmpty(InstanceValue))
                    {
                        string parentKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Microsoft SQL Server\" + InstanceValue + @"\Setup";
                        string key = "Collation";

                        _collation = (string)RegistryEx.GetRegistryValue(parentKey, key, "", true);
                    }
                }
                return _collation;
            }
        }

        #endregion Properties
    }
}
