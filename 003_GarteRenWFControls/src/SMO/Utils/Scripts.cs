namespace GarteRen.WF.Controls.SMO.Utils
{
    /// <summary>
    /// Statement templates of the SMO classes. INCLUDE_EXISTS_*: {0} is "NOT" or "", {1} the name
    /// as a string literal; the statement the condition guards follows on the next line.
    /// </summary>
    internal static class Scripts
    {
        internal const string USEMASTER = "USE [master]";
        /// <summary>{0} the database, bracketed (MakeSqlBraket).</summary>
        internal const string USEDB = "USE {0}";

        internal const string INCLUDE_EXISTS_LOGIN80 = "IF {0} EXISTS (SELECT * FROM master.dbo.syslogins WHERE loginname = {1})";
        internal const string INCLUDE_EXISTS_LOGIN90 = "IF {0} EXISTS (SELECT * FROM sys.server_principals WHERE name = {1})";
        internal const string INCLUDE_EXISTS_USER80 = "IF {0} EXISTS (SELECT * FROM dbo.sysusers WHERE name = {1})";
        internal const string INCLUDE_EXISTS_USER90 = "IF {0} EXISTS (SELECT * FROM sys.database_principals WHERE name = {1})";
        internal const string INCLUDE_EXISTS_DATABASE80 = "IF {0} EXISTS (SELECT * FROM master.dbo.sysdatabases WHERE name = {1})";
        internal const string INCLUDE_EXISTS_DATABASE90 = "IF {0} EXISTS (SELECT * FROM sys.databases WHERE name = {1})";
        internal const string INCLUDE_EXISTS_CREDENTIAL_NAME = "IF {0} EXISTS (SELECT * FROM sys.credentials WHERE name = {1})";
        internal const string INCLUDE_EXISTS_CERTIFICATE_NAME = "IF {0} EXISTS (SELECT * FROM sys.certificates WHERE name = {1})";
        internal const string INCLUDE_EXISTS_ASYMMETRIC_KEY_NAME = "IF {0} EXISTS (SELECT * FROM sys.asymmetric_keys WHERE name = {1})";

        /// <summary>{0} login, {1} server role, both string literals.</summary>
        internal const string ADD_SERVER_ROLE_MEMBER = "EXEC master.dbo.sp_addsrvrolemember @loginame = {0}, @rolename = {1}";
        internal const string DROP_SERVER_ROLE_MEMBER = "EXEC master.dbo.sp_dropsrvrolemember @loginame = {0}, @rolename = {1}";

        /// <summary>{0} database role, {1} user, both quoted inside (SqlString).</summary>
        internal const string SP_ADDDBROLEMEMBER = "EXEC dbo.sp_addrolemember N'{0}', N'{1}'";
        internal const string SP_DROPDBROLEMEMBER = "EXEC dbo.sp_droprolemember N'{0}', N'{1}'";

        /// <summary>{0} the login as a string literal.</summary>
        internal const string LOGIN_DEFAULT_DATABASE_NAME = "SELECT dbname FROM master.dbo.syslogins WHERE loginname = {0}";
        internal const string LOGIN_DEFAULT_DATABASE_NAME_FROM_CONNECTION = "SELECT dbname FROM master.dbo.syslogins WHERE sid = SUSER_SID()";
    }
}
