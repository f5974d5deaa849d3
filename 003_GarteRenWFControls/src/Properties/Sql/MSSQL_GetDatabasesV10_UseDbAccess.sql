-- The online databases that the connected login can enter (Database.Fill). No parameters.
SELECT
    d.[name] AS [Name],
    d.database_id AS [ID],
    CAST(CASE WHEN d.database_id <= 4 OR d.is_distributor = 1 THEN 1 ELSE 0 END AS bit) AS [IsSystemObject],
    CAST(1 AS bit) AS [IsAccessible]
FROM sys.databases AS d
WHERE d.[state] = 0 AND HAS_DBACCESS(d.[name]) = 1
ORDER BY d.[name]
