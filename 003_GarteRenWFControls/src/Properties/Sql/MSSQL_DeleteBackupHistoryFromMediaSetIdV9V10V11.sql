-- Deletes the backup and restore history of msdb that belongs to the media set {0}.
BEGIN TRANSACTION
DELETE FROM msdb.dbo.restorefile WHERE restore_history_id IN (
    SELECT rh.restore_history_id FROM msdb.dbo.restorehistory AS rh
    INNER JOIN msdb.dbo.backupset AS b ON b.backup_set_id = rh.backup_set_id WHERE b.media_set_id = {0})
DELETE FROM msdb.dbo.restorefilegroup WHERE restore_history_id IN (
    SELECT rh.restore_history_id FROM msdb.dbo.restorehistory AS rh
    INNER JOIN msdb.dbo.backupset AS b ON b.backup_set_id = rh.backup_set_id WHERE b.media_set_id = {0})
DELETE FROM msdb.dbo.restorehistory WHERE backup_set_id IN (
    SELECT b.backup_set_id FROM msdb.dbo.backupset AS b WHERE b.media_set_id = {0})
DELETE FROM msdb.dbo.backupfile WHERE backup_set_id IN (
    SELECT b.backup_set_id FROM msdb.dbo.backupset AS b WHERE b.media_set_id = {0})
DELETE FROM msdb.dbo.backupfilegroup WHERE backup_set_id IN (
    SELECT b.backup_set_id FROM msdb.dbo.backupset AS b WHERE b.media_set_id = {0})
DELETE FROM msdb.dbo.backupset WHERE media_set_id = {0}
DELETE FROM msdb.dbo.backupmediafamily WHERE media_set_id = {0}
DELETE FROM msdb.dbo.backupmediaset WHERE media_set_id = {0}
COMMIT TRANSACTION
