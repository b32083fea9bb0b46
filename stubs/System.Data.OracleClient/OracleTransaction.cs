// Replacement of System.Data.OracleClient for this machine, handing on to MySqlConnector:
// OracleTransaction over a MySqlTransaction.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OracleClient
{
    public sealed class OracleTransaction : DbTransaction
    {
        internal readonly MySqlTransaction Inner;
        private OracleConnection connection;

        internal OracleTransaction(OracleConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        /// <summary>Null once committed or rolled back, as in Oracle's client.</summary>
        public new OracleConnection Connection { get { return connection; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        public override void Commit()
        {
            try { Inner.Commit(); }
            catch (MySqlException ex) { throw new OracleException(ex); }
            connection = null;
        }

        public override void Rollback()
        {
            try { Inner.Rollback(); }
            catch (MySqlException ex) { throw new OracleException(ex); }
            connection = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
                connection = null;
            }
            base.Dispose(disposing);
        }
    }
}
