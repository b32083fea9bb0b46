// Stand-in for the OLE DB provider of Access (see OleDbConnection.cs): the command runs its text on
// the SQLite file. The @name parameters are bound by name, which for the provider's SQL, each name
// once and in the order of the text, is what OLE DB's binding by position gives.
using System.Collections.ObjectModel;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal sealed class OleDbCommand : IDisposable
    {
        private readonly SqliteCommand inner = new SqliteCommand();

        public OleDbConnection Connection { get; set; }

        public CommandType CommandType { get; set; }

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public DbDataReader ExecuteReader()
        {
            inner.Connection = Connection.Inner;
            inner.CommandType = CommandType;
            inner.CommandText = CommandText;
            foreach (OleDbParameter p in Parameters)
                inner.Parameters.Add(new SqliteParameter(p.ParameterName, p.Value));
            return inner.ExecuteReader();
        }

        public void Dispose() { inner.Dispose(); }
    }

    internal sealed class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
        }

        public string ParameterName { get; }

        public object Value { get; set; }
    }

    internal sealed class OleDbParameterCollection : KeyedCollection<string, OleDbParameter>
    {
        protected override string GetKeyForItem(OleDbParameter item) { return item.ParameterName; }
    }

    internal enum OleDbType
    {
        Integer = 3,
        Date = 7
    }
}
