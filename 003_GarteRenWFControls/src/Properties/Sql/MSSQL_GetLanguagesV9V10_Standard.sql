-- Languages with their date settings (Language.Fill): all (@All = 1) or the one with the alias @Alias.
SELECT
    l.[name] AS [Name],
    l.[alias] AS [Alias],
    l.[langid] AS [LangId],
    l.[dateformat] AS [DateFormat],
    l.[datefirst] AS [DateFirst],
    l.[upgrade] AS [Upgrade],
    l.[months] AS [Months],
    l.[shortmonths] AS [ShortMonths],
    l.[days] AS [Days],
    l.[lcid] AS [LCID],
    l.[msglangid] AS [MsgLangId]
FROM sys.syslanguages AS l
WHERE @All = 1 OR l.[alias] = @Alias
