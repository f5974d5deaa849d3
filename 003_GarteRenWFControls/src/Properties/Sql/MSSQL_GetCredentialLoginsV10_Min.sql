-- The logins mapped to the credential @CredentialName, WITH CREDENTIAL or ADD CREDENTIAL
-- (Login.Fill).
SELECT
    p.[name] AS [Name],
    p.principal_id AS [ID],
    CASE p.[type] WHEN 'U' THEN 0 WHEN 'G' THEN 1 WHEN 'S' THEN 2 WHEN 'C' THEN 3 ELSE 4 END AS [LoginType]
FROM sys.server_principals AS p
INNER JOIN sys.credentials AS c ON c.credential_id = p.credential_id
WHERE c.[name] = @CredentialName
UNION
SELECT
    p.[name],
    p.principal_id,
    CASE p.[type] WHEN 'U' THEN 0 WHEN 'G' THEN 1 WHEN 'S' THEN 2 WHEN 'C' THEN 3 ELSE 4 END
FROM sys.server_principal_credentials AS pc
INNER JOIN sys.server_principals AS p ON p.principal_id = pc.principal_id
INNER JOIN sys.credentials AS c ON c.credential_id = pc.credential_id
WHERE c.[name] = @CredentialName
