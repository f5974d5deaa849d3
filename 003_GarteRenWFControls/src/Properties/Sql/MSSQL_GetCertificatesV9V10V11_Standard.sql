-- Certificates of the current database with their details (Certificate.Fill): all (@All = 1) or the
-- one named @Name; @WithoutSystemObjects = 1 leaves out the ## certificates of the server.
SELECT
    c.[name] AS [Name],
    c.certificate_id AS [ID],
    c.principal_id AS [PrincipalID],
    c.pvt_key_encryption_type AS [PrivateKeyEncryptionType],
    c.pvt_key_encryption_type_desc AS [PrivateKeyEncryptionTypeDescription],
    c.is_active_for_begin_dialog AS [ActiveForServiceBrokerDialog],
    c.issuer_name AS [Issuer],
    c.cert_serial_number AS [Serial],
    c.[sid] AS [Sid],
    c.string_sid AS [SidString],
    c.[subject] AS [Subject],
    c.expiry_date AS [ExpirationDate],
    c.[start_date] AS [StartDate],
    c.thumbprint AS [Thumbprint],
    c.attested_by AS [AttestedBy]
FROM sys.certificates AS c
WHERE (@All = 1 OR c.[name] = @Name)
    AND (@WithoutSystemObjects = 0 OR c.[name] NOT LIKE N'##%')
