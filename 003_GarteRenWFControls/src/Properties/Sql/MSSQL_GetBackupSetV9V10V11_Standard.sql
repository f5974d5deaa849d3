-- Backup sets of the msdb history (BackupSet.Fill): all (@All = 1) or the one with the GUID
-- @BackupSetUuid.
SELECT
    b.backup_set_id, b.backup_set_uuid, b.media_set_id, b.[name], b.[description], b.[user_name],
    b.first_family_number, b.first_media_number, b.last_family_number, b.last_media_number,
    b.catalog_family_number, b.catalog_media_number, b.position, b.expiration_date,
    b.software_vendor_id, b.software_major_version, b.software_minor_version, b.software_build_version,
    b.time_zone, b.mtf_minor_version, b.first_lsn, b.last_lsn, b.checkpoint_lsn, b.database_backup_lsn,
    b.database_creation_date, b.backup_start_date, b.backup_finish_date, b.[type], b.sort_order,
    b.code_page, b.compatibility_level, b.database_version, b.backup_size, b.database_name,
    b.server_name, b.machine_name, b.flags, b.unicode_locale, b.unicode_compare_style,
    b.collation_name, b.is_password_protected, b.recovery_model, b.has_bulk_logged_data,
    b.is_snapshot, b.is_readonly, b.is_single_user, b.has_backup_checksums, b.is_damaged,
    b.begins_log_chain, b.has_incomplete_metadata, b.is_force_offline, b.is_copy_only,
    b.first_recovery_fork_guid, b.last_recovery_fork_guid, b.fork_point_lsn, b.database_guid,
    b.family_guid, b.differential_base_lsn, b.differential_base_guid
FROM msdb.dbo.backupset AS b
WHERE @All = 1 OR b.backup_set_uuid = @BackupSetUuid
ORDER BY b.backup_start_date
