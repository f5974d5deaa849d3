-- The logins mapped to the credential @CredentialName (Login.Fill).
SELECT
    p.[name] AS [Name],
    p.principal_id AS [ID],
    CASE p.[type] WHEN 'U' THEN 0 WHEN 'G' THEN 1 WHEN 'S' THEN 2 WHEN 'C' THEN 3 ELSE 4 END AS [LoginType]
FROM sys.server_principals AS p
INNER JOIN sys.credentials AS c ON c.credential_id = p.credential_id
WHERE c.[name] = @CredentialName
