-- The roles of the current database for the user @UserName (DatabaseRole.Fill): with @All = 1 every
-- role, IsUserMember telling whether the user is a direct member; else only its roles. Every user
-- is a member of public.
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
        CASE WHEN p.[name] = N'public' OR EXISTS (
            SELECT * FROM sys.database_role_members AS m
            INNER JOIN sys.database_principals AS u ON u.principal_id = m.member_principal_id
            WHERE m.role_principal_id = p.principal_id AND u.[name] = @UserName) THEN 1 ELSE 0 END AS is_member
    FROM sys.database_principals AS p
    WHERE p.[type] = 'R') AS r
LEFT JOIN sys.database_principals AS o ON o.principal_id = r.owning_principal_id
WHERE @All = 1 OR r.is_member = 1
