-- Deletes the backup and restore history of msdb older than the date {0} (ISO 8601).
EXEC msdb.dbo.sp_delete_backuphistory @oldest_date = N'{0}'
