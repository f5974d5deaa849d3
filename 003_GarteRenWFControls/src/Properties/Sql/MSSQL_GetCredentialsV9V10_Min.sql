-- Credentials (Credential.Fill): all (@All = 1) or the one named @CredentialName.
SELECT
    c.credential_id AS [credential_id],
    c.[name] AS [name]
FROM sys.credentials AS c
WHERE @All = 1 OR c.[name] = @CredentialName
