-- The permissions that the user @Name holds in the current database, one row per permission and
-- securable (Securable.Fill).
SELECT
    p.class_desc AS [SecurableClass],
    CASE p.class
        WHEN 1 THEN SCHEMA_NAME(o.[schema_id])
        WHEN 6 THEN SCHEMA_NAME(t.[schema_id])
        WHEN 10 THEN SCHEMA_NAME(x.[schema_id])
    END AS [Schema],
    CASE p.class
        WHEN 0 THEN DB_NAME()
        WHEN 1 THEN o.[name] + ISNULL(N'.' + col.[name], N'')
        WHEN 3 THEN SCHEMA_NAME(p.major_id)
        WHEN 4 THEN USER_NAME(p.major_id)
        WHEN 5 THEN a.[name]
        WHEN 6 THEN t.[name]
        WHEN 10 THEN x.[name]
        WHEN 15 THEN mt.[name]
        WHEN 16 THEN sc.[name]
        WHEN 17 THEN sv.[name]
        WHEN 18 THEN rb.[name]
        WHEN 19 THEN rt.[name]
        WHEN 23 THEN fc.[name]
        WHEN 24 THEN sk.[name]
        WHEN 25 THEN c.[name]
        WHEN 26 THEN ak.[name]
    END AS [Name],
    p.permission_name AS [Permission],
    p.state_desc AS [State],
    USER_NAME(p.grantor_principal_id) AS [Grantor]
FROM sys.database_permissions AS p
INNER JOIN sys.database_principals AS u ON u.principal_id = p.grantee_principal_id
LEFT JOIN sys.all_objects AS o ON p.class = 1 AND o.[object_id] = p.major_id
LEFT JOIN sys.all_columns AS col ON p.class = 1 AND p.minor_id > 0 AND col.[object_id] = p.major_id AND col.column_id = p.minor_id
LEFT JOIN sys.assemblies AS a ON p.class = 5 AND a.assembly_id = p.major_id
LEFT JOIN sys.types AS t ON p.class = 6 AND t.user_type_id = p.major_id
LEFT JOIN sys.xml_schema_collections AS x ON p.class = 10 AND x.xml_collection_id = p.major_id
LEFT JOIN sys.service_message_types AS mt ON p.class = 15 AND mt.message_type_id = p.major_id
LEFT JOIN sys.service_contracts AS sc ON p.class = 16 AND sc.service_contract_id = p.major_id
LEFT JOIN sys.services AS sv ON p.class = 17 AND sv.service_id = p.major_id
LEFT JOIN sys.remote_service_bindings AS rb ON p.class = 18 AND rb.remote_service_binding_id = p.major_id
LEFT JOIN sys.routes AS rt ON p.class = 19 AND rt.route_id = p.major_id
LEFT JOIN sys.fulltext_catalogs AS fc ON p.class = 23 AND fc.fulltext_catalog_id = p.major_id
LEFT JOIN sys.symmetric_keys AS sk ON p.class = 24 AND sk.symmetric_key_id = p.major_id
LEFT JOIN sys.certificates AS c ON p.class = 25 AND c.certificate_id = p.major_id
LEFT JOIN sys.asymmetric_keys AS ak ON p.class = 26 AND ak.asymmetric_key_id = p.major_id
WHERE u.[name] = @Name
ORDER BY p.class, [Schema], [Name], p.permission_name
