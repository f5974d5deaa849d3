-- Credentials with identity and provider (Credential.Fill): all (@All = 1) or the one named
-- @CredentialName. {0} is MSSQL_GetCredentialsAuxiliaryV10, the MapType of each credential.
SELECT
    c.credential_id AS [credential_id],
    c.[name] AS [name],
    c.credential_identity AS [credential_identity],
    c.create_date AS [create_date],
    c.modify_date AS [modify_date],
    c.target_type AS [target_type],
    c.target_id AS [target_id],
    cp.[name] AS [provider_name],
    {0} AS [map_type]
FROM sys.credentials AS c
LEFT JOIN sys.cryptographic_providers AS cp ON c.target_type = N'CRYPTOGRAPHIC PROVIDER' AND cp.provider_id = c.target_id
WHERE @All = 1 OR c.[name] = @CredentialName
