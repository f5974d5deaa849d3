-- Whether the file {0} exists on the server: one row, File_Exists, File_is_a_Directory and
-- Parent_Directory_Exists as bit.
DECLARE @result TABLE (File_Exists int, File_is_a_Directory int, Parent_Directory_Exists int)
INSERT INTO @result EXEC master.dbo.xp_fileexist N'{0}'
SELECT
    CAST(File_Exists AS bit) AS File_Exists,
    CAST(File_is_a_Directory AS bit) AS File_is_a_Directory,
    CAST(Parent_Directory_Exists AS bit) AS Parent_Directory_Exists
FROM @result
