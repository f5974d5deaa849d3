-- The server: names, version and edition (Server.Fill). No parameters.
SELECT
    CAST(SERVERPROPERTY(N'ServerName') AS nvarchar(256)) AS [ServerName],
    CAST(SERVERPROPERTY(N'InstanceName') AS nvarchar(128)) AS [InstanceName],
    CAST(SERVERPROPERTY(N'MachineName') AS nvarchar(128)) AS [NetName],
    CAST(SERVERPROPERTY(N'ComputerNamePhysicalNetBIOS') AS nvarchar(128)) AS [ComputerNamePhysicalNetBIOS],
    CAST(SERVERPROPERTY(N'Edition') AS nvarchar(128)) AS [Edition],
    CAST(SERVERPROPERTY(N'EngineEdition') AS int) AS [EngineEdition],
    CAST(SERVERPROPERTY(N'ProductVersion') AS nvarchar(128)) AS [ProductVersion],
    CAST(SERVERPROPERTY(N'ProductLevel') AS nvarchar(128)) AS [ProductLevel],
    CAST(SERVERPROPERTY(N'IsClustered') AS bit) AS [IsClustered],
    CAST(SERVERPROPERTY(N'IsIntegratedSecurityOnly') AS bit) AS [IsIntegratedSecurityOnly],
    CAST(SERVERPROPERTY(N'Collation') AS nvarchar(128)) AS [Collation],
    CAST(@@LANGUAGE AS nvarchar(128)) AS [Language]
