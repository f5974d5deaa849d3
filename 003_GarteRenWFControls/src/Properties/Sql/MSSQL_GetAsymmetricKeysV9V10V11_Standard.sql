-- Asymmetric keys of the current database with their details (AsymmetricKey.Fill): all (@All = 1) or
-- the one named @Name.
SELECT
    k.[name] AS [Name],
    k.asymmetric_key_id AS [ID],
    k.principal_id AS [PrincipalID],
    k.pvt_key_encryption_type AS [PrivateKeyEncryptionType],
    k.pvt_key_encryption_type_desc AS [PrivateKeyEncryptionTypeDescription],
    k.thumbprint AS [Thumbprint],
    k.algorithm AS [KeyEncryptionAlgorithm],
    k.algorithm_desc AS [KeyEncryptionAlgorithmDescription],
    k.key_length AS [KeyLength],
    k.[sid] AS [Sid],
    k.string_sid AS [SidString],
    k.public_key AS [PublicKey],
    k.attested_by AS [AttestedBy]
FROM sys.asymmetric_keys AS k
WHERE @All = 1 OR k.[name] = @Name
