-- The credential of the login @LoginName (Credential.Fill); MapType 0: mapped WITH CREDENTIAL.
SELECT
    c.credential_id AS [credential_id],
    c.[name] AS [name],
    CAST(0 AS tinyint) AS [map_type]
FROM sys.server_principals AS p
INNER JOIN sys.credentials AS c ON c.credential_id = p.credential_id
WHERE p.[name] = @LoginName
