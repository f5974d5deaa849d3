-- The server roles that the login @LoginName holds, directly or through a Windows group
-- (ServerRole.Fill): with @All = 1 every role, IsLoginMember telling whether it holds it; else only
-- those it holds.
SELECT
    r.[name] AS [Name],
    r.principal_id AS [ID],
    r.[sid] AS [Sid],
    r.create_date AS [CreateDate],
    r.modify_date AS [DateLastModified],
    CAST(CASE WHEN r.[name] = N'public' THEN 0 ELSE 1 END AS bit) AS [IsFixed],
    CAST(r.is_member AS bit) AS [IsLoginMember]
FROM (
    SELECT p.[name], p.principal_id, p.[sid], p.create_date, p.modify_date,
        CASE WHEN p.[name] = N'public'
            OR IS_SRVROLEMEMBER(p.[name], @LoginName) = 1
            OR EXISTS (
                SELECT * FROM sys.server_role_members AS m
                INNER JOIN sys.server_principals AS l ON l.principal_id = m.member_principal_id
                WHERE m.role_principal_id = p.principal_id AND l.[name] = @LoginName) THEN 1 ELSE 0 END AS is_member
    FROM sys.server_principals AS p
    WHERE p.[type] = 'R') AS r
WHERE @All = 1 OR r.is_member = 1
