-- The roles of the current database that the user @UserName holds, directly or through roles that
-- are members of roles (DatabaseRole.Fill): with @All = 1 every role, IsUserMember telling whether it
-- holds it; else only those it holds.
WITH member_of (role_principal_id) AS (
    SELECT m.role_principal_id
    FROM sys.database_role_members AS m
    INNER JOIN sys.database_principals AS u ON u.principal_id = m.member_principal_id
    WHERE u.[name] = @UserName
    UNION ALL
    SELECT m.role_principal_id
    FROM sys.database_role_members AS m
    INNER JOIN member_of AS mo ON mo.role_principal_id = m.member_principal_id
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
    CAST(r.is_member AS bit) AS [IsUserMember]
FROM (
    SELECT p.[name], p.principal_id, p.[sid], p.create_date, p.modify_date, p.owning_principal_id, p.is_fixed_role,
        CASE WHEN p.[name] = N'public'
            OR EXISTS (SELECT * FROM member_of AS mo WHERE mo.role_principal_id = p.principal_id) THEN 1 ELSE 0 END AS is_member
    FROM sys.database_principals AS p
    WHERE p.[type] = 'R') AS r
LEFT JOIN sys.database_principals AS o ON o.principal_id = r.owning_principal_id
WHERE @All = 1 OR r.is_member = 1
