-- Users of the current database (User.Fill): all (@All = 1), the one named @Name or the one mapped
-- to the login @LoginName; @WithoutSystemObjects = 1 leaves out dbo, guest, sys, INFORMATION_SCHEMA
-- and the ## users. LoginType as in MSSQL_GetLoginsV9V10_Standard; UserType: 0 login, 1 certificate,
-- 2 asymmetric key, 3 without login; AuthenticationType: 0 none, 1 instance (a login), 3 Windows.
SELECT
    u.[name] AS [Name],
    u.principal_id AS [ID],
    l.[name] AS [LoginName],
    CASE u.[type] WHEN 'U' THEN 0 WHEN 'G' THEN 1 WHEN 'S' THEN 2 WHEN 'C' THEN 3 ELSE 4 END AS [LoginType],
    CASE WHEN u.[type] = 'C' THEN 1 WHEN u.[type] = 'K' THEN 2 WHEN l.[sid] IS NULL AND u.[type] = 'S' THEN 3 ELSE 0 END AS [UserType],
    CASE WHEN u.[type] IN ('U', 'G') THEN 3 WHEN l.[sid] IS NOT NULL THEN 1 ELSE 0 END AS [AuthenticationType],
    CAST(CASE WHEN l.[sid] IS NULL THEN 0 ELSE 1 END AS bit) AS [IsUserMapped],
    CAST(CASE WHEN EXISTS (
        SELECT * FROM sys.database_permissions AS dp
        WHERE dp.grantee_principal_id = u.principal_id AND dp.class = 0 AND dp.[type] = 'CO' AND dp.[state] IN ('G', 'W')) THEN 1 ELSE 0 END AS bit) AS [HasDBAccess],
    CAST(CASE WHEN u.principal_id < 5 OR u.[name] LIKE N'##%' THEN 1 ELSE 0 END AS bit) AS [IsSystemObject],
    u.default_schema_name AS [DefaultSchema],
    DB_ID() AS [IdDatabase],
    DB_NAME() AS [DatabaseName]
FROM sys.database_principals AS u
LEFT JOIN sys.server_principals AS l ON l.[sid] = u.[sid] AND l.[type] IN ('U', 'G', 'S', 'C', 'K')
WHERE u.[type] IN ('U', 'G', 'S', 'C', 'K')
    AND (@All = 1 OR u.[name] = @Name OR l.[name] = @LoginName)
    AND (@WithoutSystemObjects = 0 OR NOT (u.principal_id < 5 OR u.[name] LIKE N'##%'))
