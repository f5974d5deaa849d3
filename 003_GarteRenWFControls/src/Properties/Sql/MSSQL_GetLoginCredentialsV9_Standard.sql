-- The credential of the login @LoginName with its identity (Credential.Fill); MapType 0: mapped
-- WITH CREDENTIAL.
SELECT
    c.credential_id AS [credential_id],
    c.[name] AS [name],
    c.credential_identity AS [credential_identity],
    c.create_date AS [create_date],
    c.modify_date AS [modify_date],
    CAST(0 AS tinyint) AS [map_type]
FROM sys.server_principals AS p
INNER JOIN sys.credentials AS c ON c.credential_id = p.credential_id
WHERE p.[name] = @LoginName
