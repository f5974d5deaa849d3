-- The credentials of the login @LoginName with identity and provider (Credential.Fill); MapType 0:
-- mapped WITH CREDENTIAL, 1: added with ALTER LOGIN ... ADD CREDENTIAL.
SELECT
    x.credential_id AS [credential_id],
    c.[name] AS [name],
    c.credential_identity AS [credential_identity],
    c.create_date AS [create_date],
    c.modify_date AS [modify_date],
    c.target_type AS [target_type],
    c.target_id AS [target_id],
    cp.[name] AS [provider_name],
    x.map_type AS [map_type]
FROM (
    SELECT p.credential_id, CAST(0 AS tinyint) AS map_type
    FROM sys.server_principals AS p
    WHERE p.[name] = @LoginName AND p.credential_id IS NOT NULL
    UNION ALL
    SELECT pc.credential_id, CAST(1 AS tinyint)
    FROM sys.server_principal_credentials AS pc
    INNER JOIN sys.server_principals AS p ON p.principal_id = pc.principal_id
    WHERE p.[name] = @LoginName) AS x
INNER JOIN sys.credentials AS c ON c.credential_id = x.credential_id
LEFT JOIN sys.cryptographic_providers AS cp ON c.target_type = N'CRYPTOGRAPHIC PROVIDER' AND cp.provider_id = c.target_id
