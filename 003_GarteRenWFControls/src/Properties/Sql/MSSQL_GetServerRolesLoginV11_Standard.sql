-- The server roles of the login @LoginName, fixed and user-defined (ServerRole.Fill): with @All = 1
-- every role, IsLoginMember telling whether the login is a direct member; else only its roles.
SELECT
    r.[name] AS [Name],
    r.principal_id AS [ID],
    r.[sid] AS [Sid],
    r.create_date AS [CreateDate],
    r.modify_date AS [DateLastModified],
    r.owning_principal_id AS [IdOwner],
    o.[name] AS [Owner],
    r.is_fixed_role AS [IsFixed],
    CAST(r.is_member AS bit) AS [IsLoginMember]
FROM (
    SELECT p.[name], p.principal_id, p.[sid], p.create_date, p.modify_date, p.owning_principal_id, p.is_fixed_role,
        CASE WHEN p.[name] = N'public' OR EXISTS (
            SELECT * FROM sys.server_role_members AS m
            INNER JOIN sys.server_principals AS l ON l.principal_id = m.member_principal_id
            WHERE m.role_principal_id = p.principal_id AND l.[name] = @LoginName) THEN 1 ELSE 0 END AS is_member
    FROM sys.server_principals AS p
    WHERE p.[type] = 'R') AS r
LEFT JOIN sys.server_principals AS o ON o.principal_id = r.owning_principal_id
WHERE @All = 1 OR r.is_member = 1
