-- The server with its settings (Server.Fill). No parameters. Properties that an older version
-- does not know come back as NULL.
SELECT
    CAST(SERVERPROPERTY(N'ServerName') AS nvarchar(256)) AS [ServerName],
    CAST(SERVERPROPERTY(N'InstanceName') AS nvarchar(128)) AS [InstanceName],
    CAST(SERVERPROPERTY(N'MachineName') AS nvarchar(128)) AS [NetName],
    CAST(SERVERPROPERTY(N'ComputerNamePhysicalNetBIOS') AS nvarchar(128)) AS [ComputerNamePhysicalNetBIOS],
    CAST(SERVERPROPERTY(N'Edition') AS nvarchar(128)) AS [Edition],
    CAST(SERVERPROPERTY(N'EditionID') AS int) AS [EditionID],
    CAST(SERVERPROPERTY(N'EngineEdition') AS int) AS [EngineEdition],
    CAST(SERVERPROPERTY(N'ProductVersion') AS nvarchar(128)) AS [ProductVersion],
    CAST(SERVERPROPERTY(N'ProductLevel') AS nvarchar(128)) AS [ProductLevel],
    CAST(SERVERPROPERTY(N'ResourceVersion') AS nvarchar(128)) AS [ResourceVersion],
    CAST(SERVERPROPERTY(N'ResourceLastUpdateDateTime') AS datetime) AS [ResourceLastUpdateDateTime],
    CAST(SERVERPROPERTY(N'BuildClrVersion') AS nvarchar(128)) AS [BuildClrVersionString],
    CAST(SERVERPROPERTY(N'IsClustered') AS bit) AS [IsClustered],
    CAST(SERVERPROPERTY(N'IsFullTextInstalled') AS bit) AS [IsFullTextInstalled],
    CAST(SERVERPROPERTY(N'IsIntegratedSecurityOnly') AS bit) AS [IsIntegratedSecurityOnly],
    CAST(SERVERPROPERTY(N'IsSingleUser') AS bit) AS [IsSingleUser],
    CAST(SERVERPROPERTY(N'IsHadrEnabled') AS bit) AS [IsHadrEnabled],
    CAST(SERVERPROPERTY(N'LicenseType') AS nvarchar(128)) AS [LicenseType],
    CAST(SERVERPROPERTY(N'NumLicenses') AS int) AS [NumLicenses],
    CAST(SERVERPROPERTY(N'ProcessID') AS int) AS [ProcessID],
    CAST(SERVERPROPERTY(N'Collation') AS nvarchar(128)) AS [Collation],
    CAST(SERVERPROPERTY(N'CollationID') AS int) AS [CollationID],
    CAST(SERVERPROPERTY(N'ComparisonStyle') AS int) AS [ComparisonStyle],
    CAST(SERVERPROPERTY(N'LCID') AS int) AS [LCID],
    CAST(SERVERPROPERTY(N'SqlCharSet') AS tinyint) AS [SqlCharSet],
    CAST(SERVERPROPERTY(N'SqlCharSetName') AS nvarchar(128)) AS [SqlCharSetName],
    CAST(SERVERPROPERTY(N'SqlSortOrder') AS tinyint) AS [SqlSortOrder],
    CAST(SERVERPROPERTY(N'SqlSortOrderName') AS nvarchar(128)) AS [SqlSortOrderName],
    CAST(SERVERPROPERTY(N'FilestreamShareName') AS nvarchar(128)) AS [FilestreamShareName],
    CAST(SERVERPROPERTY(N'FilestreamConfiguredLevel') AS int) AS [FilestreamConfiguredLevel],
    CAST(SERVERPROPERTY(N'FilestreamEffectiveLevel') AS int) AS [FilestreamEffectiveLevel],
    CAST(SERVERPROPERTY(N'InstanceDefaultDataPath') AS nvarchar(260)) AS [DirectoryDatabaseData],
    CAST(SERVERPROPERTY(N'InstanceDefaultLogPath') AS nvarchar(260)) AS [DirectoryDatabaseLog],
    (SELECT LEFT(d.folder, LEN(d.folder) - CHARINDEX(N'\', REVERSE(d.folder)))
        FROM (SELECT LEFT(f.physical_name, LEN(f.physical_name) - CHARINDEX(N'\', REVERSE(f.physical_name))) AS folder
            FROM sys.master_files AS f WHERE f.database_id = 1 AND f.file_id = 1) AS d) AS [DirectoryRoot],
    l.[name] AS [DefaultLanguageName],
    l.[alias] AS [DefaultLanguageAlias],
    CAST(@@LANGUAGE AS nvarchar(128)) AS [Language]
FROM sys.configurations AS c
LEFT JOIN sys.syslanguages AS l ON l.langid = CAST(c.value_in_use AS int)
WHERE c.[name] = N'default language'
