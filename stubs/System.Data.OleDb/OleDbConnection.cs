// Stand-in for the OLE DB provider of Access (ACE/Jet), which this machine lacks. Compiled into the
// drug-update plug-in where UseStubClients is true (off Windows): only the members AccessDataProvider calls, handing on
// to SQLite through Mono's Mono.Data.Sqlite. The connection string's Data Source is the SQLite file;
// Provider and the Jet password are ignored.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbConnection
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString };
            Inner = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = Convert.ToString(source["Data Source"]),
                FailIfMissing = true
            }.ConnectionString);
        }

        public ConnectionState State { get { return Inner.State; } }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }
    }
}
