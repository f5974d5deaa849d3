-- Credentials with their identities (Credential.Fill): all (@All = 1) or the one named
-- @CredentialName.
SELECT
    c.credential_id AS [credential_id],
    c.[name] AS [name],
    c.credential_identity AS [credential_identity],
    c.create_date AS [create_date],
    c.modify_date AS [modify_date]
FROM sys.credentials AS c
WHERE @All = 1 OR c.[name] = @CredentialName
