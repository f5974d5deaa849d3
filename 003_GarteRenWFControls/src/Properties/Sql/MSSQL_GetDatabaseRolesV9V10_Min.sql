-- Roles of the current database (DatabaseRole.Fill): all (@All = 1) or the one named @Name.
SELECT
    r.[name] AS [Name],
    r.principal_id AS [ID]
FROM sys.database_principals AS r
WHERE r.[type] = 'R' AND (@All = 1 OR r.[name] = @Name)
