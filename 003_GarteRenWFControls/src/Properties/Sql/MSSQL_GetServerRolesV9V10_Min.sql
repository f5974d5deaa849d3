-- Server roles (ServerRole.Fill): all (@All = 1) or the one named @Name.
SELECT
    r.[name] AS [Name],
    r.principal_id AS [ID]
FROM sys.server_principals AS r
WHERE r.[type] = 'R' AND (@All = 1 OR r.[name] = @Name)
