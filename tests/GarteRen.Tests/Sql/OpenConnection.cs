using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace GarteRen.Tests.Sql
{
    /// <summary>
    /// An open connection to a server of the given version that runs nothing: the SMO classes
    /// build their commands and scripts on it without a round trip.
    /// </summary>
    internal sealed class OpenConnection : DbConnection
    {
        private string _database = "master";
        private readonly string _serverVersion;

        internal OpenConnection(string serverVersion = "11.00.2100")
        {
            _serverVersion = serverVersion;
        }

        public override string ConnectionString { get; set; }
        public override string Database { get { return _database; } }
        public override string DataSource { get { return "server"; } }
        public override string ServerVersion { get { return _serverVersion; } }
        public override ConnectionState State { get { return ConnectionState.Open; } }
        public override void ChangeDatabase(string databaseName) { _database = databaseName; }
        public override void Close() { }
        public override void Open() { }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new System.NotSupportedException(); }
        protected override DbCommand CreateDbCommand() { return new SqlCommand(); }
    }
}
