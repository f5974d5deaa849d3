-- Logins (Login.Fill): all (@All = 1) or the one named @Name. LoginType: 0 Windows user,
-- 1 Windows group, 2 SQL Server login, 3 certificate, 4 asymmetric key. WindowsLoginAccessType:
-- 0 none, 1 grant, 2 deny (Windows logins), 99 not a Windows login.
SELECT
    p.[name] AS [Name],
    p.principal_id AS [ID],
    p.[sid] AS [Sid],
    CASE p.[type] WHEN 'U' THEN 0 WHEN 'G' THEN 1 WHEN 'S' THEN 2 WHEN 'C' THEN 3 ELSE 4 END AS [LoginType],
    p.default_database_name AS [DefaultDatabase],
    p.default_language_name AS [Language],
    lang.[alias] AS [LanguageAlias],
    CAST(CASE WHEN cs.[state] = 'D' THEN 1 ELSE 0 END AS bit) AS [DenyWindowsLogin],
    CAST(CASE WHEN cs.[state] IN ('G', 'W') THEN 1 ELSE 0 END AS bit) AS [HasAccess],
    CASE WHEN p.[type] IN ('U', 'G') THEN CASE cs.[state] WHEN 'D' THEN 2 WHEN 'G' THEN 1 WHEN 'W' THEN 1 ELSE 0 END ELSE 99 END AS [WindowsLoginAccessType],
    sl.is_policy_checked AS [EnforcePasswordPolicy],
    sl.is_expiration_checked AS [EnforcePasswordExpiration],
    CAST(LOGINPROPERTY(p.[name], 'IsLocked') AS bit) AS [IsLocked],
    CAST(LOGINPROPERTY(p.[name], 'IsExpired') AS bit) AS [IsPasswordExpired],
    CAST(LOGINPROPERTY(p.[name], 'IsMustChange') AS bit) AS [MustChangePassword],
    c.[name] AS [Credential],
    cert.[name] AS [Certificate],
    ak.[name] AS [AsymmetricKey],
    p.is_disabled AS [IsDisabled],
    CAST(CASE WHEN p.[name] = N'sa' OR p.[name] LIKE N'##%' OR p.[name] LIKE N'NT SERVICE\%' OR p.[name] LIKE N'NT AUTHORITY\%' THEN 1 ELSE 0 END AS bit) AS [IsSystemObject],
    p.create_date AS [CreateDate],
    p.modify_date AS [DateLastModified]
FROM sys.server_principals AS p
LEFT JOIN sys.sql_logins AS sl ON sl.principal_id = p.principal_id
LEFT JOIN sys.syslanguages AS lang ON lang.[name] = p.default_language_name
LEFT JOIN sys.server_permissions AS cs ON cs.grantee_principal_id = p.principal_id AND cs.class = 100 AND cs.[type] = 'COSQ'
LEFT JOIN sys.credentials AS c ON c.credential_id = p.credential_id
LEFT JOIN master.sys.certificates AS cert ON p.[type] = 'C' AND cert.[sid] = p.[sid]
LEFT JOIN master.sys.asymmetric_keys AS ak ON p.[type] = 'K' AND ak.[sid] = p.[sid]
WHERE p.[type] IN ('U', 'G', 'S', 'C', 'K') AND (@All = 1 OR p.[name] = @Name)
