SELECT DISTINCT l.request_session_id AS spid FROM sys.dm_tran_locks AS l WHERE l.resource_type = N'DATABASE' AND l.resource_database_id = DB_ID(N'{0}') AND l.request_session_id <> @@SPID
