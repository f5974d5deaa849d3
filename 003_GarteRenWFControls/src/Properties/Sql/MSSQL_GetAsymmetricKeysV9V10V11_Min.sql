-- Asymmetric keys of the current database (AsymmetricKey.Fill): all (@All = 1) or the one named @Name.
SELECT
    k.[name] AS [Name],
    k.asymmetric_key_id AS [ID]
FROM sys.asymmetric_keys AS k
WHERE @All = 1 OR k.[name] = @Name
