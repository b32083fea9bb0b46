/*
 * Wraps one ADO.NET connection, command and reader for SQL Server or Oracle. The engine is chosen
 * in the constructor, and the class builds parameters, runs commands and maps reader rows onto
 * objects by reflection. A typical sequence is to set Query (or load it with
 * LoadQueryFromContent), add parameters, then call an Execute method or
 * GetAllEntities/GetSingleEntity, which open the connection when it is needed. CheckCommand runs
 * before each command use and attaches the current Transaction, so a transaction begun here covers
 * every later command on the same instance. The copy constructor shares another instance's
 * connection, command and transaction and sets keepConnectionOpen, which stops CloseConnection and
 * Dispose from closing or committing them. GetColumnsToRead pairs writable properties with result
 * columns, and GetEntity converts each column value to its property's type.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.IO;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess
{
    /// <summary>
    /// Holds a single command object that is reused for every query, so its text, type and
    /// parameter list carry over from one call to the next until they are changed or cleared.
    /// Dispose closes the last reader. For an instance that owns its connection, Dispose also
    /// commits a pending transaction and closes the connection.
    /// </summary>
    public class BaseDataAccess : IDisposable
    {
        #region Handles
        /// <summary>
        /// Provider-specific objects stored under their common base types. The SQL or Oracle casts
        /// elsewhere in the class depend on DBEngineType matching the concrete types created in the
        /// constructor.
        /// </summary>
        private DbConnection m_Connection;
        private DbCommand m_Command;
        /// <summary>
        /// Only the most recent reader from ExecuteReader is kept. ExecuteReader, CloseOpenReader
        /// and Dispose close this one.
        /// </summary>
        private DbDataReader m_Reader;

        /// <summary>
        /// False for instances built from a connection string and true for instances built from
        /// another BaseDataAccess. Because it is readonly, ownership of the connection cannot
        /// change after construction.
        /// </summary>
        private readonly bool keepConnectionOpen;

        /// <summary>
        /// Reads and writes the connection string of the connection created by the constructor, so
        /// a connection must already exist when this property is used.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return m_Connection.ConnectionString;
            }
            set
            {
                m_Connection.ConnectionString = value;

                if (Connection != null)
                {
                    Connection.ConnectionString = value;
                }
            }
        }

        /// <summary>
        /// Maps straight to CommandText on the shared command. Setting a new query does not remove
        /// earlier parameters, so call ClearCommandParameters between queries that use different
        /// parameter sets.
        /// </summary>
        public string Query
        {
            get
            {
                return m_Command.CommandText;
            }
            set
            {
                m_Command.CommandText = value;
            }
        }

        /// <summary>
        /// Both constructors set Text. Set StoredProcedure before executing if Query holds a
        /// procedure name instead of a statement.
        /// </summary>
        public CommandType CommandType
        {
            get
            {
                return m_Command.CommandType;
            }
            set
            {
                m_Command.CommandType = value;
            }
        }

        /// <summary>
        /// Reports Broken instead of throwing when no connection exists, which lets callers test
        /// the state before calling OpenConnection.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get
            {
                return (m_Connection == null) ? ConnectionState.Broken : m_Connection.State;
            }
        }

        /// <summary>
        /// These accessors replace the stored handles directly. Setting one does not close or
        /// dispose the object it replaces.
        /// </summary>
        public DbConnection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        public DbCommand Command
        {
            get { return m_Command; }
            set { m_Command = value; }
        }

        public DbDataReader Reader
        {
            get { return m_Reader; }
            set { m_Reader = value; }
        }

        private DbTransaction m_Transaction;
        /// <summary>
        /// When set, CheckCommand copies this transaction onto Command before each execution or
        /// parameter change.
        /// </summary>
        public DbTransaction Transaction
        {
            get { return m_Transaction; }
            set { m_Transaction = value; }
        }

        /// <summary>
        /// Fixed at construction. It selects the parameter prefix, the data adapter type, the
        /// provider casts and the folder segment used by LoadQueryFromContent.
        /// </summary>
        public DBEngineType DBEngineType { get; private set; }
        /// <summary>
        /// "@" for SQL and ":" for ORACLE. For any other engine value it stays empty, because
        /// neither constructor switch assigns it.
        /// </summary>
        private string m_ParameterPrefix = string.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a provider connection and a text command bound to it, but does not open the
        /// connection. Any DBEngineType other than SQL or ORACLE (ORACLE_ODPNET is one) matches no
        /// case and leaves Connection and Command null, so later calls fail in the null checks of
        /// OpenConnection and CheckCommand.
        /// </summary>
        public BaseDataAccess(string ConnectionString, DBEngineType DbType)
        {
            DBEngineType = DbType;
            keepConnectionOpen = false;
            try
            {
                switch (DBEngineType)
                {
                    case DBEngineType.SQL:
                        {
                            m_ParameterPrefix = "@";
                            Connection = new SqlConnection(ConnectionString);
                            Command = new SqlCommand(string.Empty, (SqlConnection)Connection);
                            Command.CommandType = CommandType.Text;
                        }
                        break;
                    case DBEngineType.ORACLE:
                        {
                            m_ParameterPrefix = ":";
                            Connection = new OracleConnection(ConnectionString);
                            Command = new OracleCommand(string.Empty, (OracleConnection)Connection);
                            Command.CommandType = CommandType.Text;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Like the other catch blocks that use a bare throw, this one rethrows the same
                // exception with its original stack trace and adds nothing.
                throw;
            }
        }

        /// <summary>
        /// Shares the other instance's connection, transaction and command objects instead of
        /// copying them. Query text and parameters set through either instance are therefore
        /// visible to both.
        /// </summary>
        public BaseDataAccess(BaseDataAccess bda)
        {
            try
            {
                DBEngineType = bda.DBEngineType;
                Connection = bda.Connection;
                Transaction = bda.Transaction;
                Command = bda.Command;
                // This changes the shared command, so the source instance's CommandType also
                // becomes Text.
                Command.CommandType = CommandType.Text;
                // Marks this instance as a borrower, so its CloseConnection and Dispose leave the
                // shared connection and transaction to the owning instance.
                keepConnectionOpen = true;

                switch (DBEngineType)
                {
                    case DBEngineType.SQL:
                        {
                            m_ParameterPrefix = "@";
                        }
                        break;
                    case DBEngineType.ORACLE:
                        {
                            m_ParameterPrefix = ":";
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Transaction management
        /// <summary>
        /// Requires an already open connection. The Execute methods open the connection on demand,
        /// but this method does not, so call OpenConnection first. The new transaction is stored in
        /// Transaction, and CheckCommand attaches it to every later command. For engines other than
        /// SQL and ORACLE it returns null and no transaction is set.
        /// </summary>
        public DbTransaction BeginTransaction()
        {
            try
            {
                if (Connection == null)
                {
                    throw new Exception("La connessione al database non è stata inizializzata");
                }

                if (Connection.State != ConnectionState.Open)
                {
                    throw new Exception("Non è possibile aprire una transazione con una connessione chiusa");
                }

                switch (DBEngineType)
                {
                    case DBEngineType.SQL:
                        {
                            Transaction = ((SqlConnection)m_Connection).BeginTransaction();
                            return Transaction;
                        }
                    case DBEngineType.ORACLE:
                        {
                            Transaction = ((OracleConnection)m_Connection).BeginTransaction();
                            return Transaction;
                        }
                }

                return null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Throws if there is no connection, if the connection is closed or if no transaction is
        /// pending. After committing, it disposes the transaction and clears Transaction, so
        /// CheckCommand stops attaching it to new commands.
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                if (Connection == null)
                {
                    throw new Exception("La connessione al database non è stata inizializzata");
                }

                if (Connection.State != ConnectionState.Open)
                {
                    throw new Exception("Non è possibile fare il commit con la connessione chiusa");
                }

                if (Transaction == null)
                {
                    throw new Exception("Non è possibile fare il commit perché la transazione è nulla");
                }

                Transaction.Commit();
                Transaction.Dispose();
                Transaction = null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike CommitTransaction, it returns silently when there is no connection, the
        /// connection is closed or no transaction is pending. This lets it run on error paths
        /// without checking state first.
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                if (Connection == null)
                {
                    return;
                }

                if (Connection.State != ConnectionState.Open)
                {
                    return;
                }

                if (Transaction == null)
                {
                    return;
                }

                Transaction.Rollback();
                Transaction.Dispose();
                Transaction = null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Execute Methods
        /// <summary>
        /// Returns a reader that is left open. The caller reads it and then closes it directly,
        /// through CloseOpenReader (called by the entity methods) or through Dispose. The
        /// connection stays open afterwards.
        /// </summary>
        public DbDataReader ExecuteReader()
        {
            try
            {
                CheckCommand();
                OpenConnection();

                // Closes the reader from a previous call before m_Reader is replaced by the new
                // one.
                if (m_Reader != null)
                {
                    m_Reader.Close();
                }

                // Rebinds the command when its connection has been cleared, for example after
                // Command was replaced through the setter.
                if (Command.Connection == null)
                {
                    Command.Connection = Connection;
                }

                try
                {
                    m_Reader = Command.ExecuteReader();
                }
                catch (DbException dbEx)
                {
                    throw dbEx;
                }
                catch (Exception ex)
                {
                    throw;
                }

                return m_Reader;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills a new DataSet through a provider adapter that wraps the shared command, so the
        /// current Query, parameters and transaction all apply. Any engine other than SQL takes the
        /// Oracle branch, and the cast there needs Command to be an OracleCommand. The method
        /// returns null instead of an empty DataSet when the command produced no result set.
        /// Because the connection was opened beforehand, Fill leaves it open.
        /// </summary>
        public DataSet ExecuteDataSet()
        {
            try
            {
                CheckCommand();
                OpenConnection();
                DbDataAdapter DAdapter = null;
                switch (DBEngineType)
                {
                    case DBEngineType.SQL:
                        {
                            DAdapter = new SqlDataAdapter((SqlCommand)Command);
                        }
                        break;
                    default:
                        {
                            DAdapter = new OracleDataAdapter((OracleCommand)Command);
                        }
                        break;
                }

                DataSet DSet = new DataSet();

                try
                {
                    DAdapter.Fill(DSet);
                }
                catch (DbException dbEx)
                {
                    // GetDbException returns its argument unchanged, so the provider exception
                    // reaches the caller as it was raised.
                    throw GetDbException(dbEx);
                }
                catch (Exception ex)
                {
                    throw;
                }

                if (DSet.Tables.Count > 0)
                {
                    return DSet;
                }

                return null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same as the parameterless overload, except that the first result table is named
        /// srcTable. The adapter names any further result sets by appending a number, so Fill with
        /// "Orders" and two result sets gives the tables "Orders" and "Orders1".
        /// </summary>
        public DataSet ExecuteDataSet(string srcTable)
        {
            try
            {
                CheckCommand();
                OpenConnection();
                DbDataAdapter DAdapter = null;
                switch (DBEngineType)
                {
                    case DBEngineType.SQL:
                        {
                            DAdapter = new SqlDataAdapter((SqlCommand)Command);
                        }
                        break;
                    default:
                        {
                            DAdapter = new OracleDataAdapter((OracleCommand)Command);
                        }
                        break;
                }

                DataSet DSet = new DataSet();

                try
                {
                    DAdapter.Fill(DSet, srcTable);
                }
                catch (DbException dbEx)
                {
                    throw GetDbException(dbEx);
                }
                catch (Exception ex)
                {
                    throw;
                }

                if (DSet.Tables.Count > 0)
                {
                    return DSet;
                }

                return null;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the count of affected rows reported by the provider for the current Query. The
        /// connection is opened if needed and left open.
        /// </summary>
        public int ExecuteNoQuery()
        {
            try
            {
                CheckCommand();
                OpenConnection();

                int results;

                try
                {
                    results = Command.ExecuteNonQuery();
                }
                catch (DbException dbEx)
                {
                    throw GetDbException(dbEx);
                }
                catch (Exception ex)
                {
                    throw;
                }

                return results;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the first column of the first row. The result is null when there are no rows and
        /// DBNull.Value when that cell holds a database NULL.
        /// </summary>
        public object ExecuteScalar()
        {
            try
            {
                CheckCommand();
                OpenConnection();

                Object results;

                try
                {
                    results = Command.ExecuteScalar();
                }
                catch (DbException dbEx)
                {
                    throw GetDbException(dbEx);
                }
                catch (Exception ex)
                {
                    throw;
                }

                return results;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses as instead of a cast, so a DBNull result or a value of another type gives null
        /// instead of an exception. For example, T = string with a numeric result returns null.
        /// </summary>
        public T ExecuteScalar<T>() where T : class
        {
            return ExecuteScalar() as T;
        }
        #endregion

        #region Manage Connection Methods
        /// <summary>
        /// Calls Open whenever the state is anything other than Open, including Closed and Broken.
        /// Calling it on an open connection does nothing.
        /// </summary>
        public void OpenConnection()
        {
            if (Connection == null)
            {
                throw new Exception("La connessione al database non è stata inizializzata");
            }

            try
            {
                if (Connection.State != ConnectionState.Open)
                {
                    Connection.Open();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Does nothing for instances built by the copy constructor, because the owning instance
        /// closes the shared connection. Close failures are wrapped in a new exception whose inner
        /// exception is the original error.
        /// </summary>
        public void CloseConnection()
        {
            if (Connection == null)
            {
                throw new Exception("La connessione al database non è stata inizializzata");
            }

            try
            {
                if (m_Connection.State != ConnectionState.Closed && !keepConnectionOpen)
                {
                    m_Connection.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Errore durante la chiusura della connessione al database", ex);
            }
        }
        #endregion

        #region Manage Parameters Methods
        private string GetParameterName(string Name)
        {
            return string.Format("{0}{1}", m_ParameterPrefix, Name);
        }

        public void ClearCommandParameters()
        {
            try
            {
                CheckCommand();
                Command.Parameters.Clear();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Finds an existing parameter by its prefixed name, so it must have been added before
        /// under the same Name. A null Value is stored as DBNull.Value.
        /// </summary>
        public void SetParameterValue(string Name, object Value)
        {
            try
            {
                CheckCommand();
                Command.Parameters[GetParameterName(Name)].Value = ((Value != null) ? Value : DBNull.Value);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds a SqlParameter to the shared command. Size applies to every type except Text and
        /// NText, which always get Int32.MaxValue whatever Size is passed. A null Value becomes
        /// DBNull.Value.
        /// </summary>
        public void AddParameter(string Name, SqlDbType Type, int Size, object Value)
        {
            try
            {
                CheckCommand();
                SqlParameter param = new SqlParameter();
                param.ParameterName = GetParameterName(Name);
                param.SqlDbType = Type;

                if (Type != SqlDbType.Text && Type != SqlDbType.NText)
                {
                    param.Size = Size;
                }
                else //SQLDBType.Text/NText = nvarchar(max)
                {
                    param.Size = Int32.MaxValue; //Se non setta la size il valore da inserire va in errore
                }

                param.Value = Value;

                if (Value == null)
                {
                    param.Value = DBNull.Value;
                }

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same as the four-argument SQL overload, plus SourceColumn, which tells a data adapter
        /// which DataRow column supplies the parameter value during an update.
        /// </summary>
        public void AddParameter(string Name, SqlDbType Type, int Size, string SourceColumn, object Value)
        {
            try
            {
                CheckCommand();
                SqlParameter param = new SqlParameter();
                param.ParameterName = GetParameterName(Name);
                param.SqlDbType = Type;

                if (Type != SqlDbType.Text && Type != SqlDbType.NText)
                {
                    param.Size = Size;
                }
                else //SQLDBType.Text/NText = nvarchar(max)
                {
                    param.Size = Int32.MaxValue; //Se non setta la size il valore da inserire va in errore
                }

                param.SourceColumn = SourceColumn;
                param.Value = Value;

                if (Value == null)
                {
                    param.Value = DBNull.Value;
                }

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Oracle counterpart of the sized SQL overload. Clob and NClob ignore Size and get
        /// Int32.MaxValue. Null, empty and whitespace-only strings are sent as DBNull.Value, so "
        /// " is stored as NULL.
        /// </summary>
        public void AddParameter(string Name, OracleType Type, int Size, object Value)
        {
            try
            {
                CheckCommand();
                OracleParameter param = new OracleParameter();
                param.ParameterName = GetParameterName(Name);
                param.OracleType = Type;

                switch (Type)
                {
                    case OracleType.Clob:
                    case OracleType.NClob:
                        {
                            param.Size = Int32.MaxValue;
                        }
                        break;
                    default:
                        {
                            param.Size = Size;
                        }
                        break;
                }

                param.Value = Value;

                if (Value == null)
                {
                    param.Value = DBNull.Value;
                }
                else if (Value is string && string.IsNullOrWhiteSpace(Value.ToString()))
                {
                    param.Value = DBNull.Value;
                }

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// No size is set, so the provider works it out from the value. A null Value becomes
        /// DBNull.Value.
        /// </summary>
        public void AddParameter(string Name, SqlDbType Type, object Value)
        {
            try
            {
                CheckCommand();
                SqlParameter param = new SqlParameter();
                param.ParameterName = GetParameterName(Name);
                param.SqlDbType = Type;
                param.Value = Value;

                if (Value == null)
                {
                    param.Value = DBNull.Value;
                }

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Like the sized Oracle overload without a size. Null and blank strings become
        /// DBNull.Value.
        /// </summary>
        public void AddParameter(string Name, OracleType Type, object Value)
        {
            try
            {
                CheckCommand();
                OracleParameter param = new OracleParameter();
                param.ParameterName = GetParameterName(Name);
                param.OracleType = Type;
                param.Value = Value;

                if (Value == null)
                {
                    param.Value = DBNull.Value;
                }
                else if (Value is string && string.IsNullOrWhiteSpace(Value.ToString()))
                {
                    param.Value = DBNull.Value;
                }

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Declares the parameter without a value, so it can be filled later with SetParameterValue
        /// before execution.
        /// </summary>
        public void AddParameter(string Name, SqlDbType Type)
        {
            try
            {
                CheckCommand();
                SqlParameter param = new SqlParameter();
                param.ParameterName = GetParameterName(Name);
                param.SqlDbType = Type;
                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Oracle counterpart: declares a prefixed parameter whose value is filled later with
        /// SetParameterValue.
        /// </summary>
        public void AddParameter(string Name, OracleType Type)
        {
            try
            {
                CheckCommand();
                OracleParameter param = new OracleParameter();
                param.ParameterName = GetParameterName(Name);
                param.OracleType = Type;
                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// For decimal and numeric columns. Precision 10 with Scale 2 allows values up to
        /// 99999999.99. Unlike the sized overload, Size is applied as given for every type,
        /// including Text and NText.
        /// </summary>
        public void AddParameter(string Name, SqlDbType Type, int Size, Byte Precision, Byte Scale, object Value)
        {
            try
            {
                CheckCommand();
                SqlParameter param = new SqlParameter();
                param.ParameterName = GetParameterName(Name);
                param.SqlDbType = Type;
                param.Size = Size;
                param.Value = Value;

                if (Value == null)
                {
                    param.Value = DBNull.Value;
                }

                param.Precision = Precision;
                param.Scale = Scale;

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Oracle precision and scale overload. Blank strings become DBNull.Value. Size is applied
        /// as given, including for Clob types.
        /// </summary>
        public void AddParameter(string Name, OracleType Type, int Size, Byte Precision, Byte Scale, object Value)
        {
            try
            {
                CheckCommand();
                OracleParameter param = new OracleParameter();
                param.ParameterName = GetParameterName(Name);
                param.OracleType = Type;
                param.Size = Size;
                param.Value = Value;

                if (Value == null)
                {
                    param.Value = DBNull.Value;
                }
                else if (Value is string && string.IsNullOrWhiteSpace(Value.ToString()))
                {
                    param.Value = DBNull.Value;
                }

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses Name exactly as given, without the engine prefix. For example, "P_ID" stays "P_ID"
        /// instead of becoming ":P_ID". This suits names the caller has already formatted. Null and
        /// blank string values become DBNull.Value.
        /// </summary>
        public void AddParameterNoChangeName(string Name, OracleType Type, int Size, string SourceColumn, object Value)
        {
            try
            {
                CheckCommand();
                OracleParameter param = new OracleParameter();
                param.ParameterName = Name;
                param.OracleType = Type;
                param.Size = Size;
                param.SourceColumn = SourceColumn;
                param.Value = Value;

                if (Value == null)
                {
                    param.Value = DBNull.Value;
                }
                else if (Value is string && string.IsNullOrWhiteSpace(Value.ToString()))
                {
                    param.Value = DBNull.Value;
                }

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Unprefixed version of the sized Oracle overload. Clob and NClob get Int32.MaxValue, and
        /// other types get Size.
        /// </summary>
        public void AddParameterNoChangeName(string Name, OracleType Type, int Size, object Value)
        {
            try
            {
                CheckCommand();
                OracleParameter param = new OracleParameter();
                param.ParameterName = Name;
                param.OracleType = Type;

                switch (Type)
                {
                    case OracleType.Clob:
                    case OracleType.NClob:
                        {
                            param.Size = Int32.MaxValue;
                        }
                        break;
                    default:
                        {
                            param.Size = Size;
                        }
                        break;
                }

                param.Value = Value;

                if (Value == null)
                {
                    param.Value = DBNull.Value;
                }
                else if (Value is string && string.IsNullOrWhiteSpace(Value.ToString()))
                {
                    param.Value = DBNull.Value;
                }

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Unprefixed Oracle parameter with an explicit direction, such as Output or InputOutput.
        /// The value is DBNull.Value when Value is null or a blank string.
        /// </summary>
        public void AddParameterNoChangeName(string Name, OracleType Type, ParameterDirection Direction, object Value)
        {
            try
            {
                CheckCommand();
                OracleParameter param = new OracleParameter();
                param.ParameterName = Name;
                param.OracleType = Type;
                param.Direction = Direction;

                if (Value == null || (Value is string && string.IsNullOrWhiteSpace(Value.ToString())))
                {
                    param.Value = DBNull.Value;
                }
                else
                {
                    param.Value = Value;
                }

                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Passes null, so the parameter starts as DBNull.Value. This fits Output and ReturnValue
        /// parameters whose value is read after execution.
        /// </summary>
        public void AddParameterNoChangeName(string Name, OracleType Type, ParameterDirection Direction)
        {
            AddParameterNoChangeName(Name, Type, Direction, null);
        }

        /// <summary>
        /// Declares a prefixed Oracle output parameter. After an Execute call, the returned value
        /// is read from Command.Parameters under the prefixed name.
        /// </summary>
        public void AddParameterOutput(string Name, OracleType Type)
        {
            try
            {
                CheckCommand();
                OracleParameter param = new OracleParameter();
                param.ParameterName = GetParameterName(Name);
                param.OracleType = Type;
                param.Direction = ParameterDirection.Output;
                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// SQL counterpart: a prefixed output parameter whose Value is filled in by the provider
        /// when the command runs.
        /// </summary>
        public void AddParameterOutput(string Name, SqlDbType Type)
        {
            try
            {
                CheckCommand();
                SqlParameter param = new SqlParameter();
                param.ParameterName = GetParameterName(Name);
                param.SqlDbType = Type;
                param.Direction = ParameterDirection.Output;
                Command.Parameters.Add(param);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Supporting Methods
        /// <summary>
        /// Returns the exception as it is. It is the single point through which database errors
        /// pass before the Execute methods rethrow them.
        /// </summary>
        private Exception GetDbException(DbException ex)
        {
            return ex;
        }

        /// <summary>
        /// Called at the start of every command operation. It throws if Command is missing and
        /// attaches the pending transaction when there is one. When Transaction is null, the
        /// command's current transaction is left unchanged.
        /// </summary>
        private void CheckCommand()
        {
            if (Command == null)
            {
                throw new Exception("L'oggetto Command non è stato inizializzato");
            }

            if (Transaction != null)
            {
                Command.Transaction = Transaction;
            }
        }

        /// <summary>
        /// Closes m_Reader only. A reader passed in from elsewhere is closed here only when it is
        /// the same object ExecuteReader returned.
        /// </summary>
        private void CloseOpenReader()
        {
            if (m_Reader != null && !m_Reader.IsClosed)
            {
                m_Reader.Close();
            }
        }

        /// <summary>
        /// Builds a map from writable properties to result column names by reading the reader's
        /// schema once. The mapping can then be reused for every row. For example, properties Id,
        /// Name and a read-only Code, with columns ID, NAME and EXTRA, give {Id: "ID", Name:
        /// "NAME"}. Properties with no matching column are left out and keep their default values.
        /// </summary>
        private Dictionary<PropertyInfo, string> GetColumnsToRead(List<PropertyInfo> properties, DbDataReader reader)
        {
            Dictionary<PropertyInfo, string> PropertiesToRead = new Dictionary<PropertyInfo, string>();

            // Read-only properties are dropped here, so a column that matches only a getter-only
            // property is never read.
            var PropertyResults = properties.FindAll(p => p.CanWrite);

            // The reader's schema table has one row per result column, and its ColumnName field
            // holds the name that Reader[name] uses.
            List<string> columnsToRead = reader.GetSchemaTable().Rows.Cast<DataRow>().Select(c => c["ColumnName"].ToString()).ToList();

            PropertyResults.ForEach(p =>
            {
                // The name comparison ignores case. If two columns differ only in case, Find
                // returns the first in result order.
                string FoundColumn = columnsToRead.Find(c => c.Equals(p.Name, StringComparison.OrdinalIgnoreCase));

                if (!string.IsNullOrEmpty(FoundColumn))
                {
                    PropertiesToRead.Add(p, FoundColumn);
                }
            });

            return PropertiesToRead;
        }
        #endregion

        #region Manage Queries
        /// <summary>
        /// Reads an embedded .sql resource named NameSpace.ENGINE.QueryName.sql, where ENGINE is
        /// DBEngineType in upper case. For example, ("App.Queries", "GetAll") on SQL loads
        /// "App.Queries.SQL.GetAll.sql", so the same query name can hold different SQL for each
        /// engine. The text is returned without being assigned to Query.
        /// </summary>
        public string LoadQueryFromContent(string NameSpace, string QueryName)
        {
            try
            {
                // Looks in the assembly of the method that called this one, so the .sql files must
                // be embedded in that assembly and not in this library.
                Assembly assembly = Assembly.GetCallingAssembly();
                string ResourcePath = string.Format("{0}.{1}.{2}.sql", NameSpace, DBEngineType.ToString().ToUpper(), QueryName);
                string Query = string.Empty;

                using (Stream stream = assembly.GetManifestResourceStream(ResourcePath))
                {
                    if (stream == null)
                    {
                        // GetManifestResourceStream returns null when no resource matches the
                        // composed name exactly, including its case and its namespace segments.
                        throw new Exception(string.Format("La query {0} non è stata trovata", QueryName));
                    }

                    using (StreamReader sReader = new StreamReader(stream))
                    {
                        Query = sReader.ReadToEnd();
                    }
                }

                return Query;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Entities management
        /// <summary>
        /// Copies the current row into Destination, computing the column map if the caller did not
        /// supply one. Database NULLs leave the property unchanged. Strings are trimmed, so a
        /// padded "ABC  " becomes "ABC". Nullable&lt;X&gt; properties are converted to X. For
        /// example, a decimal 5 read from an Oracle NUMBER column becomes 5 for an int? property.
        /// Nullable&lt;enum&gt; properties are built with Enum.ToObject. The caller must already
        /// have called Reader.Read().
        /// </summary>
        public T GetEntity<T>(DbDataReader Reader, T Destination, List<PropertyInfo> Properties, Dictionary<PropertyInfo, string> PropertiesToRead = null)
        {
            try
            {
                if (PropertiesToRead == null)
                {
                    PropertiesToRead = GetColumnsToRead(Properties, Reader);
                }

                PropertiesToRead.Keys.ToList().ForEach(prop =>
                {
                    try
                    {
                        string ColumnName = PropertiesToRead[prop];

                        // The value is looked up by the mapped column name, so column order in the
                        // query does not matter.
                        object data = Reader[ColumnName];

                        if (data != DBNull.Value)
                        {
                            object enumValue = null;

                            Type type = prop.PropertyType;

                            // Unwraps Nullable<X> to X, because Convert.ChangeType cannot target a
                            // Nullable type.
                            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                            {
                                type = prop.PropertyType.GetGenericArguments()[0];

                                if (type.IsEnum)
                                {
                                    // Converts to Int32 first, so a stored 2 becomes the enum
                                    // value 2 whether or not a member with that value is declared.
                                    enumValue = Enum.ToObject(type, Convert.ToInt32(data));
                                }
                            }
                            else if (type.IsEnum)
                            {
                                // For a plain enum property, the value is converted to the enum's
                                // underlying type, for example int.
                                type = Enum.GetUnderlyingType(type);
                            }

                            if (type == typeof(string))
                            {
                                data = data.ToString().Trim();
                            }

                            if (enumValue != null)
                            {
                                prop.SetValue(Destination, enumValue, null);
                            }
                            else
                            {
                                // Converts between provider and property types, for example a
                                // decimal from an Oracle NUMBER into an int or long property. The
                                // call throws if the value cannot be converted.
                                prop.SetValue(Destination, Convert.ChangeType(data, type), null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                });

                return Destination;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Used for value-type results: it reads only the first column of the current row. When the
        /// value is not NULL, the conversion path depends on the global
        /// Constants.CurrentDBEngineType, not on this instance's DBEngineType. On ORACLE and
        /// ORACLE_ODPNET it converts with Convert.ChangeType. Otherwise it unboxes directly, which
        /// needs the exact type; for example, T = int with a bigint column throws
        /// InvalidCastException. A NULL returns Destination unchanged.
        /// </summary>
        public T GetEntity<T>(DbDataReader Reader, T Destination, Type type)
        {
            try
            {
                try
                {
                    object data = Reader[0]; //x sempre imposto la primnera colonna x avere il dato giusto.

                    if (data != DBNull.Value)
                    {
                        if (Constants.CurrentDBEngineType == DBEngineType.ORACLE || Constants.CurrentDBEngineType == DBEngineType.ORACLE_ODPNET)
                        {
                            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                            {
                                // Unwraps Nullable<X> so that ChangeType converts to X. The cast
                                // to T then boxes the result back into the nullable form.
                                type = type.GetGenericArguments()[0];
                            }
                            Destination = (T)Convert.ChangeType(data, type);
                        }
                        else
                        {
                            Destination = (T)data;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }

                return Destination;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Non-generic version of GetEntity. As in the generic one, Nullable&lt;enum&gt;
        /// properties get their value through Enum.ToObject.
        /// </summary>
        public object GetEntity(DbDataReader Reader, object Destination, List<PropertyInfo> Properties, Dictionary<PropertyInfo, string> PropertiesToRead = null)
        {
            try
            {
                // Uses the same mapping and NULL handling as the generic overload, but Destination
                // is an object, so it works with types known only at run time.
                if (PropertiesToRead == null)
                {
                    PropertiesToRead = GetColumnsToRead(Properties, Reader);
                }

                PropertiesToRead.Keys.ToList().ForEach(prop =>
                {
                    try
                    {
                        string ColumnName = PropertiesToRead[prop];

                        // A NULL column leaves the property at the value set by its constructor or
                        // initializer.
                        if (Reader[ColumnName] != DBNull.Value)
                        {
                            Type type = prop.PropertyType;
                            object data = Reader[ColumnName];


                            // For Nullable<enum>, type becomes the enum itself, so the IsEnum test
                            // below selects Enum.ToObject.
                            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
                            {
                                type = prop.PropertyType.GetGenericArguments()[0];
                            }
                            else if (type.IsEnum)
                            {
                                type = Enum.GetUnderlyingType(type);
                            }

                            if (type == typeof(string))
                            {
                                data = data.ToString().Trim();
                            }

                            // Enum types, reached only through a Nullable<enum> property, go
                            // through Convert.ToInt32 and Enum.ToObject. Every other type goes
                            // through Convert.ChangeType. A plain enum property arrives here
                            // already unwrapped to its underlying type.
                            prop.SetValue(Destination, type.IsEnum ? Enum.ToObject(type, Convert.ToInt32(data)) : Convert.ChangeType(data, type), null);
                        }
                    }
                    catch (Exception ex)
                    {
                        throw;
                    }
                });

                return Destination;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads every remaining row of Reader into a new list. An empty result gives an empty
        /// list. Reference types are filled property by property, with the column map built once
        /// and reused for all rows. Value types take the first column of each row. T needs a public
        /// parameterless constructor because each row creates an instance with
        /// Activator.CreateInstance&lt;T&gt;.
        /// </summary>
        public List<T> GetAllEntities<T>(DbDataReader Reader)
        {
            try
            {
                if (Reader == null)
                {
                    throw new Exception("L'oggetto Reader non è stato inizializzato");
                }
                List<T> Entities = new List<T>();
                Type type = typeof(T);
                if (!type.IsValueType)
                {
                    List<PropertyInfo> Properties = type.GetProperties().ToList();
                    Dictionary<PropertyInfo, string> PropertiesToRead = GetColumnsToRead(Properties, Reader);

                    ConstructorInfo constructorInfo = type.GetConstructor(Type.EmptyTypes);

                    while (Reader.Read())
                    {
                        Entities.Add(GetEntity<T>(Reader, Activator.CreateInstance<T>(), Properties, PropertiesToRead));
                    }
                }
                else
                {
                    while (Reader.Read())
                    {
                        // The value-type path passes typeof(T) so the first-column overload can
                        // unwrap Nullable<X> before converting.
                        Entities.Add(GetEntity<T>(Reader, Activator.CreateInstance<T>(), type));
                    }
                }

                // Closes m_Reader after the loop. A reader from ExecuteReader is therefore closed
                // here, and the connection stays open for further commands.
                CloseOpenReader();

                return Entities;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Sets Query and runs it as a non-query. Parameters already on the command are kept and
        /// sent with it. Any failure is wrapped in an exception whose inner exception is the
        /// original error.
        /// </summary>
        public void ExecuteQuery(string Query)
        {
            try
            {
                this.Query = Query;
                this.ExecuteNoQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("Errore durante l'ExecuteQuery", ex);
            }
        }

        /// <summary>
        /// Runs Query through ExecuteReader and maps every row onto new instances of EntityType.
        /// EntityType needs a public parameterless constructor. Any failure, including a failed
        /// conversion, is wrapped in a new exception.
        /// </summary>
        public List<object> GetAllEntities(Type EntityType, string Query)
        {
            try
            {
                this.Query = Query;
                DbDataReader Reader = this.ExecuteReader();

                if (Reader == null)
                {
                    throw new Exception("L'oggetto Reader non è stato inizializzato");
                }

                List<object> Entities = new List<object>();

                List<PropertyInfo> Properties = EntityType.GetProperties().ToList();
                Dictionary<PropertyInfo, string> PropertiesToRead = GetColumnsToRead(Properties, Reader);

                while (Reader.Read())
                {
                    Entities.Add(GetEntity(Reader, Activator.CreateInstance(EntityType), Properties, PropertiesToRead));
                }

                CloseOpenReader();

                return Entities;
            }
            catch (Exception ex)
            {
                throw new Exception("Errore durante il GetAllEntities", ex);
            }
        }

        /// <summary>
        /// Runs Query with the current parameters and passes the reader to the reader-based
        /// overload, which reads every row and closes the reader.
        /// </summary>
        public List<T> GetAllEntities<T>(String Query)
        {
            try
            {
                this.Query = Query;
                DbDataReader Reader = this.ExecuteReader();

                if (Reader == null)
                {
                    throw new Exception("L'oggetto Reader non è stato inizializzato");
                }

                return GetAllEntities<T>(Reader);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps only the first row and ignores any rows after it. With no rows it returns
        /// default(T): null for classes and 0 for int. In that case the reader is not closed here;
        /// the string overload closes it in its finally block.
        /// </summary>
        public T GetSingleEntity<T>(DbDataReader Reader)
        {
            try
            {
                if (Reader == null)
                {
                    throw new Exception("L'oggetto Reader non è stato inizializzato");
                }

                object Entity = null;

                if (Reader.HasRows)
                {
                    Type type = typeof(T);

                    // Reference types are created first and then filled from the mapped columns.
                    // Value types take the first column, as in GetAllEntities.
                    if (type.IsValueType == false)
                    {
                        Entity = Activator.CreateInstance<T>();
                        List<PropertyInfo> Properties = type.GetProperties().ToList();
                        Dictionary<PropertyInfo, string> PropertiesToRead = GetColumnsToRead(Properties, Reader);

                        type.GetConstructor(Type.EmptyTypes);
                        Reader.Read();
                        GetEntity<T>(Reader, (T)Entity, Properties, PropertiesToRead);

                        CloseOpenReader();
                    }
                    else
                    {
                        Reader.Read();
                        Entity = GetEntity<T>(Reader, Activator.CreateInstance<T>(), type);
                        CloseOpenReader();
                    }
                }

                // Entity holds a boxed value for value types, so the cast unboxes it. When there
                // were no rows, Entity is null and default(T) is returned.
                if (Entity != null)
                {
                    return (T)Entity;
                }

                return default(T);

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs Query and reads the first row through the reader overload. The finally block closes
        /// the reader in every case, including when no rows came back.
        /// </summary>
        public T GetSingleEntity<T>(string Query)
        {
            try
            {
                this.Query = Query;
                DbDataReader Reader = this.ExecuteReader();

                if (Reader == null)
                {
                    throw new Exception("L'oggetto Reader non è stato inizializzato");
                }

                return GetSingleEntity<T>(Reader);
            }
            catch (Exception ex)
            {
                throw new Exception("Errore durante il GetSingleEntity", ex);
            }
            finally
            {
                CloseOpenReader();
            }
        }

        /// <summary>
        /// Runtime-type version: creates and fills an EntityType instance from the first row. It
        /// returns null when the query gives no rows.
        /// </summary>
        public object GetSingleEntity(Type EntityType, string Query)
        {
            try
            {
                this.Query = Query;
                DbDataReader Reader = this.ExecuteReader();

                if (Reader == null)
                {
                    throw new Exception("L'oggetto Reader non è stato inizializzato");
                }

                object Entity = null;

                if (Reader.HasRows)
                {
                    Entity = Activator.CreateInstance(EntityType);
                    List<PropertyInfo> Properties = EntityType.GetProperties().ToList();
                    Dictionary<PropertyInfo, string> PropertiesToRead = GetColumnsToRead(Properties, Reader);

                    Reader.Read();
                    GetEntity(Reader, Entity, Properties, PropertiesToRead);

                    CloseOpenReader();
                }

                return Entity;
            }
            catch (Exception ex)
            {
                throw new Exception("Errore durante il GetAllEntities", ex);
            }
        }

        /// <summary>
        /// Restituisce un nuovo IdXDB. 
        /// </summary>
        /// <typeparam name="T">Tipo Command che devo utilizzare.</typeparam>
        /// <param name="tableName">Nome della tabella di cui cercare l'Id successivo.</param>
        /// <param name="fieldId">Nome del campo ID o XDB.</param>
        /// <param name="idAna">Id analitico a cui far riferimenti</param>
        /// <returns>
        /// Restituisce -1 o maggiore di 0 se ci sono valori per la chiave nella tabella specificata.
        /// Restituisce 1 se non ci sono valori compatibili nella tabella specificata.
        /// </returns>
        protected int GetNewId<T>(string tableName, string fieldId, int? idAna = null, bool minId = false) where T : IDbCommand, new()
        {
            // T is the concrete command type, such as SqlCommand, created here instead of reusing
            // Command so that the shared query text and parameters are left untouched. The command
            // joins the shared connection and transaction, so rows inserted earlier in the same
            // transaction are counted. The connection must already be open, because this method
            // does not call OpenConnection.
            try
            {
                using (T command = new T())
                {
                    command.CommandType = CommandType.Text;
                    command.Connection = (IDbConnection)Connection;
                    if (Transaction != null)
                    {
                        command.Transaction = (IDbTransaction)Transaction;
                    }

                    // With minId the new id is placed below the current minimum, which yields
                    // negative ids. Otherwise it is placed above the current maximum.
                    if (minId)
                    {
                        command.CommandText = "SELECT MIN(" + fieldId + ") FROM " + tableName;
                    }
                    else
                    {
                        command.CommandText = "SELECT MAX(" + fieldId + ") FROM " + tableName;
                    }

                    // Only the IdAna value is sent as a parameter, with the engine prefix, for
                    // example "@IdAna" on SQL. tableName and fieldId are inserted into the SQL
                    // text as written.
                    if (idAna != null)
                    {
                        DbParameter param = (DbParameter)command.CreateParameter();
                        param.ParameterName = m_ParameterPrefix + "IdAna";
                        param.Value = idAna;
                        command.Parameters.Add(param);
                        command.CommandText += " WHERE (IdAna=" + param.ParameterName + ")";
                    }

                    object result = command.ExecuteScalar();

                    if (result != null && result != DBNull.Value)
                    {
                        if (minId)
                        {
                            // Gives the minimum minus one, capped at -1. For example, MIN 5 gives
                            // -1 and MIN -7 gives -8.
                            return Math.Min(Convert.ToInt32(result) - 1, -1);
                        }
                        else
                        {
                            // Gives the maximum plus one, floored at 1. For example, MAX 41 gives
                            // 42 and MAX -3 gives 1.
                            return Math.Max(Convert.ToInt32(result) + 1, 1);
                        }
                    }
                }


                // Reached when no row matches or the aggregate is NULL. It returns 1 even when
                // minId is true.
                return 1;
            }
            catch (Exception ex)
            {
                throw new Exception("Errore durante il GetNewId", ex);
            }

        }

        protected int GetNewIdFromTable<T>(string tableName, string fieldId, int? idAna = null, int? idPrescr = null) where T : IDbCommand, new()
        {
            // Same command setup as GetNewId: a new T on the shared connection and transaction,
            // which must already be open. It always takes MAX plus one, with no lower bound, so
            // MAX 9 gives 10 and MAX -5 gives -4.
            try
            {
                using (T command = new T())
                {
                    command.CommandType = CommandType.Text;
                    command.Connection = (IDbConnection)Connection;
                    if (Transaction != null)
                    {
                        command.Transaction = (IDbTransaction)Transaction;
                    }

                    command.CommandText = "SELECT MAX(" + fieldId + ") FROM " + tableName;

                    // Both filters are applied only when both ids are given. If either is null,
                    // the maximum is taken over the whole table.
                    if (idAna != null && idPrescr != null)
                    {
                        DbParameter param = (DbParameter)command.CreateParameter();
                        param.ParameterName = m_ParameterPrefix + "IdAna";
                        param.Value = idAna;
                        command.Parameters.Add(param);
                        command.CommandText += " WHERE (IdAna=" + param.ParameterName + ")";

                        DbParameter param1 = (DbParameter)command.CreateParameter();
                        param1.ParameterName = m_ParameterPrefix + "IdPrescr";
                        param1.Value = idPrescr;
                        command.Parameters.Add(param1);
                        command.CommandText += " AND (IdPrescr=" + param1.ParameterName + ")";
                    }

                    object result = command.ExecuteScalar();

                    if (result != null && result != DBNull.Value)
                    {
                        return Convert.ToInt32(result) + 1;
                    }

                }

                // An empty table, or no rows matching both filters, gives 1.
                return 1;
            }
            catch (Exception ex)
            {
                throw new Exception("Errore durante il GetNewId", ex);
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Always closes the last reader. For an owning instance, a pending transaction is
        /// committed, not rolled back, before the connection is closed. An instance built by the
        /// copy constructor leaves the shared transaction and connection as they are.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_Reader != null)
                {
                    m_Reader.Close();
                }

                // The transaction is committed only while the connection is not closed. After
                // CommitTransaction or RollbackTransaction, Transaction is null and this step is
                // skipped.
                if (!keepConnectionOpen && Transaction != null && Connection.State != ConnectionState.Closed)
                {
                    Transaction.Commit();
                }

                if (!keepConnectionOpen && Connection != null && Connection.State != ConnectionState.Closed)
                {
                    Connection.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
