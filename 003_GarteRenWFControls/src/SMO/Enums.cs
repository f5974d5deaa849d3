/*
 * The enumerations of the SMO classes. Where a value comes from the server (LoginTypes, UserTypes,
 * AuthenticationTypes, CredentialMapType), its number is the one that the queries in
 * Properties/Sql return for it.
 */
using System;

namespace GarteRen.WF.Controls.SMO
{
    /// <summary>
    /// How many columns a query returns: each level is a text of its own in Properties/Sql.
    /// </summary>
    internal enum ScriptLevels
    {
        Minimum,
        Simple,
        Standard,
        Advanced,
        UseDbAccess
    }

    /// <summary>
    /// The kind of object a query reads; HelperCommand picks the text by it.
    /// </summary>
    internal enum ScriptTypes
    {
        Server,
        Language,
        ServerRole,
        Login,
        LoginServerRole,
        LoginServerRoleEffective,
        LoginCredential,
        Credential,
        CredentialLogin,
        Database,
        DatabaseRole,
        User,
        UserDatabaseRole,
        UserDatabaseRoleEffective,
        UserSecurable,
        UserPermission,
        Certificate,
        AsymmetricKey,
        BackupMediaSet,
        BackupMediaFamily,
        BackupSet,
        FileExists
    }

    /// <summary>
    /// How CommandBase.FormatScript shapes one statement.
    /// </summary>
    [Flags]
    internal enum ScriptFormatOptions
    {
        None = 0,
        TrimStart = 1,
        TrimEnd = 2,
        AppendGo = 4,
        AppendNewLineAfterGo = 8
    }

    /// <summary>
    /// sys.server_principals.type: U, G, S, C, K.
    /// </summary>
    internal enum LoginTypes
    {
        WindowsUser = 0,
        WindowsGroup = 1,
        SqlLogin = 2,
        Certificate = 3,
        AsymmetricKey = 4
    }

    /// <summary>
    /// What a database user is mapped to.
    /// </summary>
    internal enum UserTypes
    {
        WinUserWinGroupSqlLogin = 0,
        Certificate = 1,
        AsymmetricKey = 2,
        NoLogin = 3
    }

    /// <summary>
    /// Where a database user is authenticated (sys.database_principals.authentication_type).
    /// </summary>
    internal enum AuthenticationTypes
    {
        None = 0,
        Instance = 1,
        Database = 2,
        Windows = 3
    }

    /// <summary>
    /// Password options of CREATE/ALTER LOGIN.
    /// </summary>
    [Flags]
    internal enum LoginCreateOptions
    {
        None = 0,
        IsHashed = 1,
        MustChange = 2
    }

    /// <summary>
    /// How a credential is tied to a login: WITH CREDENTIAL (None) or ADD CREDENTIAL (Add).
    /// </summary>
    internal enum CredentialMapType
    {
        None = 0,
        Add = 1
    }

    /// <summary>
    /// What a credential is created for.
    /// </summary>
    internal enum MappedClassType
    {
        None = 0,
        CryptographicProvider = 1
    }

    /// <summary>
    /// The device a backup medium lives on.
    /// </summary>
    internal enum DeviceType
    {
        Unknown,
        File,
        Tape,
        VirtualDevice,
        Url,
        LogicalDevice
    }

    /// <summary>
    /// msdb.dbo.backupset.type: D, I, L, F, G.
    /// </summary>
    internal enum BackupSetType
    {
        Database,
        Differential,
        Log,
        FileOrFileGroup,
        FileOrFileGroupDifferential
    }

    /// <summary>
    /// The kind of engine the connection reaches.
    /// </summary>
    internal enum DatabaseEngineType
    {
        Unknown,
        Standalone,
        SqlAzureDatabase,
        SqlDw
    }
}
