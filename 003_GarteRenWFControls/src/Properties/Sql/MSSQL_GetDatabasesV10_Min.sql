-- Databases (Database.Fill): all (@All = 1) or the one named @Name; @WithoutSystemObjects = 1 leaves
-- out master, tempdb, model, msdb and the distribution database.
SELECT
    d.[name] AS [Name],
    d.database_id AS [ID],
    CAST(CASE WHEN d.database_id <= 4 OR d.is_distributor = 1 THEN 1 ELSE 0 END AS bit) AS [IsSystemObject]
FROM sys.databases AS d
WHERE (@All = 1 OR d.[name] = @Name)
    AND (@WithoutSystemObjects = 0 OR (d.database_id > 4 AND d.is_distributor = 0))
