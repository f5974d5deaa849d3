-- Backup media sets of the msdb history (BackupMediaSet.Fill): all (@All = 1) or the one with the id
-- @MediaSetId.
SELECT
    m.media_set_id,
    m.media_uuid,
    m.media_family_count,
    m.mirror_count,
    m.[name],
    m.[description],
    m.software_name,
    m.is_password_protected
FROM msdb.dbo.backupmediaset AS m
WHERE @All = 1 OR m.media_set_id = @MediaSetId
