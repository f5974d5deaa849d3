DECLARE @sql nvarchar(max)
SET @sql = N''
SELECT @sql = @sql + N'ALTER LOGIN ' + QUOTENAME(p.[name]) + N' WITH NO CREDENTIAL;'
FROM sys.server_principals AS p
INNER JOIN sys.credentials AS c ON c.credential_id = p.credential_id
WHERE p.[name] = N'{0}' AND ({1} = 1 OR c.[name] = {2})
SELECT @sql = @sql + N'ALTER LOGIN ' + QUOTENAME(p.[name]) + N' DROP CREDENTIAL ' + QUOTENAME(c.[name]) + N';'
FROM sys.server_principal_credentials AS pc
INNER JOIN sys.server_principals AS p ON p.principal_id = pc.principal_id
INNER JOIN sys.credentials AS c ON c.credential_id = pc.credential_id
WHERE p.[name] = N'{0}' AND ({1} = 1 OR c.[name] = {2})
IF @sql <> N'' EXEC (@sql)
