-- The media of backup media sets of the msdb history, one row per family and mirror
-- (BackupMedia.Fill): of all sets (@All = 1) or of the set @MediaSetId. A backup device (device type
-- above 100) is named by its logical name, any other medium by its path.
SELECT
    f.media_set_id,
    f.family_sequence_number,
    f.mirror,
    f.media_family_id,
    CASE WHEN f.device_type > 100 THEN f.logical_device_name ELSE f.physical_device_name END AS media_name,
    f.device_type
FROM msdb.dbo.backupmediafamily AS f
WHERE @All = 1 OR f.media_set_id = @MediaSetId
ORDER BY f.media_set_id, f.family_sequence_number, f.mirror
