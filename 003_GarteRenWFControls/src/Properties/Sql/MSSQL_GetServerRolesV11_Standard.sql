-- Server roles, fixed and user-defined, with their owners (ServerRole.Fill): all (@All = 1) or the
-- one named @Name.
SELECT
    r.[name] AS [Name],
    r.principal_id AS [ID],
    r.[sid] AS [Sid],
    r.create_date AS [CreateDate],
    r.modify_date AS [DateLastModified],
    r.owning_principal_id AS [IdOwner],
    o.[name] AS [Owner],
    r.is_fixed_role AS [IsFixed]
FROM sys.server_principals AS r
LEFT JOIN sys.server_principals AS o ON o.principal_id = r.owning_principal_id
WHERE r.[type] = 'R' AND (@All = 1 OR r.[name] = @Name)
