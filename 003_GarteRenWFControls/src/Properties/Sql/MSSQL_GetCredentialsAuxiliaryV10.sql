-- The MapType of the credential c in MSSQL_GetCredentialsV10_Standard: 1 when a login holds it
-- through ALTER LOGIN ... ADD CREDENTIAL (it can be added to one login only), else 0.
CAST(CASE WHEN EXISTS (SELECT * FROM sys.server_principal_credentials AS pc WHERE pc.credential_id = c.credential_id) THEN 1 ELSE 0 END AS tinyint)
