-- Databases with owner, state and recovery model (Database.Fill): all (@All = 1) or the one named
-- @Name; @WithoutSystemObjects = 1 leaves out the system databases.
SELECT
    d.[name] AS [Name],
    d.database_id AS [ID],
    CAST(CASE WHEN d.database_id <= 4 OR d.is_distributor = 1 THEN 1 ELSE 0 END AS bit) AS [IsSystemObject],
    SUSER_SNAME(d.owner_sid) AS [Owner],
    d.create_date AS [CreateDate],
    d.compatibility_level AS [CompatibilityLevel],
    d.collation_name AS [Collation],
    d.state_desc AS [Status],
    d.user_access_desc AS [UserAccess],
    d.is_read_only AS [ReadOnly],
    d.recovery_model AS [RecoveryModel],
    d.recovery_model_desc AS [Recovery],
    CAST(HAS_DBACCESS(d.[name]) AS bit) AS [IsAccessible]
FROM sys.databases AS d
WHERE (@All = 1 OR d.[name] = @Name)
    AND (@WithoutSystemObjects = 0 OR (d.database_id > 4 AND d.is_distributor = 0))
