-- The server roles that the login @LoginName holds, directly, through roles that are members of
-- roles, or through a Windows group (ServerRole.Fill): with @All = 1 every role, IsLoginMember
-- telling whether it holds it; else only those it holds.
WITH member_of (role_principal_id) AS (
    SELECT m.role_principal_id
    FROM sys.server_role_members AS m
    INNER JOIN sys.server_principals AS l ON l.principal_id = m.member_principal_id
    WHERE l.[name] = @LoginName
    UNION ALL
    SELECT m.role_principal_id
    FROM sys.server_role_members AS m
    INNER JOIN member_of AS o ON o.role_principal_id = m.member_principal_id
)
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
        CASE WHEN p.[name] = N'public'
            OR IS_SRVROLEMEMBER(p.[name], @LoginName) = 1
            OR EXISTS (SELECT * FROM member_of AS mo WHERE mo.role_principal_id = p.principal_id) THEN 1 ELSE 0 END AS is_member
    FROM sys.server_principals AS p
    WHERE p.[type] = 'R') AS r
LEFT JOIN sys.server_principals AS o ON o.principal_id = r.owning_principal_id
WHERE @All = 1 OR r.is_member = 1
