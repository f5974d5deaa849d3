-- Languages (Language.Fill): all (@All = 1) or the one with the alias @Alias.
SELECT
    l.[name] AS [Name],
    l.[alias] AS [Alias],
    l.[langid] AS [LangId]
FROM sys.syslanguages AS l
WHERE @All = 1 OR l.[alias] = @Alias
