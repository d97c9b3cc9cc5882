// Stand-in for the Jet OLE DB provider, compiled in off Windows only: Mono has no OLE DB. It hands
// the work on to SQLite through Mono.Data.Sqlite; a database file that is not there yet is made
// from the schema script beside it (QCDB.mdb from QCDB.sql).
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            var settings = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string file = settings["Data Source"].ToString().Trim().Replace('\\', '/');
            bool isNew = !File.Exists(file);
            Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file }.ToString());
            if (isNew)
            {
                Open();
                new SqliteCommand(File.ReadAllText(Path.ChangeExtension(file, ".sql")), Sqlite).ExecuteNonQuery();
                Close();
            }
        }

        public void Open() => Sqlite.Open();

        public void Close() => Sqlite.Close();
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand command;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            command = new SqliteCommand(commandText, connection.Sqlite);
        }

        public CommandType CommandType
        {
            get { return command.CommandType; }
            set { command.CommandType = value; }
        }

        public int ExecuteNonQuery() => command.ExecuteNonQuery();
    }

    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new SqliteCommand(selectCommandText, selectConnection.Sqlite);
        }
    }
}
