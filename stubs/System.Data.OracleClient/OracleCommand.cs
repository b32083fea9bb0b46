// Replacement of System.Data.OracleClient for this machine, handing on to MySqlConnector:
// OracleCommand runs its text on MariaDB (sql_mode=ORACLE) after turning what MariaDB lacks into
// what it runs:
//   :name binds of the command's parameters  -> @name (MySqlConnector parameters)
//   SYSTIMESTAMP                              -> CURRENT_TIMESTAMP(6)
//   ... RETURNING col INTO :p                 -> ... RETURNING col, whose row fills the output :p
//   SELECT x INTO :NEW.col FROM DUAL; (trigger body) -> :NEW.col := x;
// Quoted text and comments are left as they are.
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OracleClient
{
    public sealed class OracleCommand : DbCommand
    {
        private static readonly Regex Returning = new Regex(@"\s+RETURNING\s+(.+?)\s+INTO\s+(@\w+(?:\s*,\s*@\w+)*)\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex TriggerSelectInto = new Regex(@"SELECT\s+(.+?)\s+INTO\s+(:NEW\.\w+)\s+FROM\s+DUAL\s*;",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public OracleCommand() { }

        public OracleCommand(string commandText)
        {
            CommandText = commandText;
        }

        public OracleCommand(string commandText, OracleConnection connection) : this(commandText)
        {
            Connection = connection;
        }

        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OracleConnection Connection { get; set; }
        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OracleConnection)value; }
        }

        public new OracleTransaction Transaction { get; set; }
        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (OracleTransaction)value; }
        }

        public new OracleParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        /// <summary>
        /// Cancel does nothing in this stub, unlike System.Data.OracleClient, where it tries to
        /// cancel the command that is running.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }

        public new OracleParameter CreateParameter() { return new OracleParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        public override int ExecuteNonQuery()
        {
            List<OracleParameter> into;
            using (MySqlCommand command = Build(out into))
            {
                try
                {
                    if (into == null)
                    {
                        return command.ExecuteNonQuery();
                    }
                    int rows = 0;
                    using (MySqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            for (int i = 0; i < into.Count; i++) into[i].Value = reader.GetValue(i);
                            rows++;
                        }
                    }
                    return rows;
                }
                catch (MySqlException ex) { throw new OracleException(ex); }
            }
        }

        public override object ExecuteScalar()
        {
            List<OracleParameter> into;
            using (MySqlCommand command = Build(out into))
            {
                try { return command.ExecuteScalar(); }
                catch (MySqlException ex) { throw new OracleException(ex); }
            }
        }

        public new OracleDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        public new OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            List<OracleParameter> into;
            MySqlCommand command = Build(out into);
            try { return new OracleDataReader(command.ExecuteReader(behavior)); }
            catch (MySqlException ex) { throw new OracleException(ex); }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        private MySqlCommand Build(out List<OracleParameter> into)
        {
            if (Connection == null) throw new InvalidOperationException("Connection property has not been initialized.");
            string sql = Translate(CommandText ?? string.Empty, parameters);
            into = null;
            Match m = Returning.Match(sql);
            if (m.Success)
            {
                into = new List<OracleParameter>();
                foreach (string name in m.Groups[2].Value.Split(','))
                {
                    into.Add(parameters[name.Trim().TrimStart('@')]);
                }
                sql = sql.Substring(0, m.Index) + " RETURNING " + m.Groups[1].Value;
            }
            var command = new MySqlCommand(sql, Connection.Inner) { CommandType = CommandType, CommandTimeout = CommandTimeout };
            // A finished transaction counts as none, as in Oracle's client.
            if (Transaction != null && Transaction.Connection != null) command.Transaction = Transaction.Inner;
            // Parameters whose Direction is Output or ReturnValue are never sent. Apart from the
            // targets of a RETURNING ... INTO, none of them receives a value after execution in
            // this stub. System.Data.OracleClient fills output parameters once the command has
            // run.
            foreach (OracleParameter p in parameters.Items)
            {
                if (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)
                    command.Parameters.Add(p.ToMySql());
            }
            return command;
        }

        internal static string Translate(string sql, OracleParameterCollection parameters)
        {
            sql = TriggerSelectInto.Replace(sql, "$2 := $1;");
            var sb = new StringBuilder(sql.Length + 16);
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int j = i + 1;
                if (c == '\'' || c == '"' || c == '`')
                {
                    while (j < n && sql[j] != c) j++;
                    j = Math.Min(j + 1, n);
                    sb.Append(sql, i, j - i);
                }
                else if (c == '-' && j < n && sql[j] == '-')
                {
                    while (j < n && sql[j] != '\n') j++;
                    sb.Append(sql, i, j - i);
                }
                else if (c == '/' && j < n && sql[j] == '*')
                {
                    int end = sql.IndexOf("*/", j + 1, StringComparison.Ordinal);
                    j = end < 0 ? n : end + 2;
                    sb.Append(sql, i, j - i);
                }
                else if (c == ':' && j < n && IsIdentStart(sql[j]) && (i == 0 || !IsIdentPart(sql[i - 1])))
                {
                    while (j < n && IsIdentPart(sql[j])) j++;
                    int k = parameters.IndexOf(sql.Substring(i + 1, j - i - 1));
                    if (k >= 0) sb.Append('@').Append(parameters[k].BareName);
                    else sb.Append(sql, i, j - i);
                }
                else if (IsIdentStart(c) && (i == 0 || !IsIdentPart(sql[i - 1])))
                {
                    while (j < n && IsIdentPart(sql[j])) j++;
                    string word = sql.Substring(i, j - i);
                    sb.Append(string.Equals(word, "SYSTIMESTAMP", StringComparison.OrdinalIgnoreCase) ? "CURRENT_TIMESTAMP(6)" : word);
                }
                else
                {
                    sb.Append(c);
                }
                i = j;
            }
            return sb.ToString();
        }

        private static bool IsIdentStart(char c) { return char.IsLetter(c) || c == '_'; }
        private static bool IsIdentPart(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#'; }
    }
}
