-- The credentials of the login @LoginName (Credential.Fill); MapType 0: mapped WITH CREDENTIAL,
-- 1: added with ALTER LOGIN ... ADD CREDENTIAL.
SELECT
    c.credential_id AS [credential_id],
    c.[name] AS [name],
    CAST(0 AS tinyint) AS [map_type]
FROM sys.server_principals AS p
INNER JOIN sys.credentials AS c ON c.credential_id = p.credential_id
WHERE p.[name] = @LoginName
UNION ALL
SELECT
    c.credential_id,
    c.[name],
    CAST(1 AS tinyint)
FROM sys.server_principal_credentials AS pc
INNER JOIN sys.server_principals AS p ON p.principal_id = pc.principal_id
INNER JOIN sys.credentials AS c ON c.credential_id = pc.credential_id
WHERE p.[name] = @LoginName
