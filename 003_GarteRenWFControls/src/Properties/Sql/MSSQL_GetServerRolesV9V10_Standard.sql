-- Server roles (ServerRole.Fill): all (@All = 1) or the one named @Name. Before SQL Server 2012
-- every server role but public is a fixed role.
SELECT
    r.[name] AS [Name],
    r.principal_id AS [ID],
    r.[sid] AS [Sid],
    r.create_date AS [CreateDate],
    r.modify_date AS [DateLastModified],
    CAST(CASE WHEN r.[name] = N'public' THEN 0 ELSE 1 END AS bit) AS [IsFixed]
FROM sys.server_principals AS r
WHERE r.[type] = 'R' AND (@All = 1 OR r.[name] = @Name)
