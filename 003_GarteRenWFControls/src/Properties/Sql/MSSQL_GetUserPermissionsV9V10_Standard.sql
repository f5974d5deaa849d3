-- The permissions on the current database itself of all users (@All = 1) or of the user @Name.
SELECT
    u.[name] AS [UserName],
    p.permission_name AS [Permission],
    p.state_desc AS [State],
    USER_NAME(p.grantor_principal_id) AS [Grantor]
FROM sys.database_permissions AS p
INNER JOIN sys.database_principals AS u ON u.principal_id = p.grantee_principal_id
WHERE p.class = 0 AND (@All = 1 OR u.[name] = @Name)
ORDER BY u.[name], p.permission_name
