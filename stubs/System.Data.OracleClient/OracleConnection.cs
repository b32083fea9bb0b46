// Replacement of System.Data.OracleClient for this machine, handing on to MySqlConnector:
// OracleConnection over a MySqlConnection to MariaDB in sql_mode=ORACLE, and the
// OracleConnectionStringBuilder the core uses. The Oracle-style connection string it is given
// ("Data Source=host[:port][/database];User ID=..;Password=..") is turned into a MySqlConnector one;
// without /database the user's own schema (the user name) is the database, as in Oracle.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();
        private string connectionString = string.Empty;

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            // The getter returns the string as it was set, password included, even after Open.
            // System.Data.OracleClient leaves the password out of ConnectionString once the
            // connection is open, unless Persist Security Info is true.
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                Inner.ConnectionString = ToMySql(connectionString);
            }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }

        public override void Open()
        {
            try { Inner.Open(); }
            catch (MySqlException ex) { throw new OracleException(ex); }
        }

        public override void Close() { Inner.Close(); }

        public new OracleTransaction BeginTransaction()
        {
            return new OracleTransaction(this, Inner.BeginTransaction());
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new OracleTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return new OracleCommand(string.Empty, this); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }

        internal static string ToMySql(string oracle)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = oracle };
            var target = new MySqlConnectionStringBuilder { SslMode = MySqlSslMode.None };
            foreach (string key in source.Keys)
            {
                string value = Convert.ToString(source[key]);
                switch (key.Replace(" ", string.Empty).ToLowerInvariant())
                {
                    case "datasource":
                        // EZConnect: [//]host[:port][/service]
                        string ds = value.Trim().TrimStart('/');
                        int slash = ds.IndexOf('/');
                        if (slash >= 0)
                        {
                            target.Database = ds.Substring(slash + 1);
                            ds = ds.Substring(0, slash);
                        }
                        int colon = ds.LastIndexOf(':');
                        if (colon >= 0)
                        {
                            target.Port = uint.Parse(ds.Substring(colon + 1));
                            ds = ds.Substring(0, colon);
                        }
                        target.Server = ds;
                        break;
                    case "userid": case "uid": case "user": target.UserID = value; break;
                    case "password": case "pwd": target.Password = value; break;
                    case "persistsecurityinfo": target.PersistSecurityInfo = Convert.ToBoolean(value); break;
                    case "pooling": target.Pooling = Convert.ToBoolean(value); break;
                    case "minpoolsize": target.MinimumPoolSize = uint.Parse(value); break;
                    case "maxpoolsize": target.MaximumPoolSize = uint.Parse(value); break;
                    // Unicode, Integrated Security, Omit Oracle Connection Name, ...: no meaning here.
                }
            }
            if (string.IsNullOrEmpty(target.Database)) target.Database = target.UserID;
            return target.ConnectionString;
        }
    }

    public sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource { get { return Get("Data Source"); } set { this["Data Source"] = value; } }
        public string UserID { get { return Get("User ID"); } set { this["User ID"] = value; } }
        public string Password { get { return Get("Password"); } set { this["Password"] = value; } }

        public bool PersistSecurityInfo
        {
            get { return ContainsKey("Persist Security Info") && Convert.ToBoolean(this["Persist Security Info"]); }
            set { this["Persist Security Info"] = value; }
        }

        private string Get(string key)
        {
            object value;
            return TryGetValue(key, out value) ? Convert.ToString(value) : string.Empty;
        }
    }
}
