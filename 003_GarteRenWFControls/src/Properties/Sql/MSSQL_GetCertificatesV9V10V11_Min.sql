-- Certificates of the current database (Certificate.Fill): all (@All = 1) or the one named @Name;
-- @WithoutSystemObjects = 1 leaves out the ## certificates of the server.
SELECT
    c.[name] AS [Name],
    c.certificate_id AS [ID]
FROM sys.certificates AS c
WHERE (@All = 1 OR c.[name] = @Name)
    AND (@WithoutSystemObjects = 0 OR c.[name] NOT LIKE N'##%')
