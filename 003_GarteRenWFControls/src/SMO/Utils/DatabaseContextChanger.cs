/*
 * Switches a connection to another database as soon as it is constructed, and switches it back
 * when the base class's cleanup hook runs. The starting database is recorded first so that Revert
 * can return to it. Change does nothing when the target is null or already matches the start.
 */
using System.Data.Common;
using GarteRen.WF.Controls.SMO.Base;

namespace GarteRen.WF.Controls.SMO.Utils
{
    internal class DatabaseContextChanger : ClassBase
    {
        private DbConnection _connection;

        internal DatabaseContextChanger(CommandBase commandBase, string databaseName)
            : this(commandBase.Connection, databaseName)
        {

        }

        internal DatabaseContextChanger(DbConnection connection, string databaseName)
        {
            _connection = connection;

            // Must be read before Change runs, because ChangeDatabase alters connection.Database.
            FromDatabaseName = connection.Database;
            ToDatabaseName = databaseName;

            Change();
        }

        protected override void Cleaner()
        {
            Revert();

            _connection = null;
        }

        //methods

        internal void Change()
        {
            if (ToDatabaseName != null && FromDatabaseName != ToDatabaseName)
            {
                _connection.ChangeDatabase(ToDatabaseName);
            }
        }

        internal void Revert()
        {
            if (UseChanged)
            {
                _connection.ChangeDatabase(FromDatabaseName);
            }
        }

        //properties

        internal bool UseChanged
        {
            get
            {
                // Compares against the connection's current database rather than ToDatabaseName,
                // so any move away from the start counts. For example, starting on A and now on B
                // gives true.
                return FromDatabaseName != UseDatabaseName;
            }
        }

        internal string UseDatabaseName
        {
            get
            {
                return _connection.Database;
            }
        }

        internal string FromDatabaseName { get; private set; }
        internal string ToDatabaseName { get; private set; }
    }
}
