SELECT DISTINCT l.req_spid AS spid FROM master.dbo.syslockinfo AS l WHERE l.rsc_type = 2 AND l.rsc_dbid = DB_ID(N'{0}') AND l.req_spid <> @@SPID
