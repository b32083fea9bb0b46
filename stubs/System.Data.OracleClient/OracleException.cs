// Replacement of System.Data.OracleClient for this machine, handing on to MySqlConnector:
// OracleException made from a MySqlException. Code is the ORA number for the MariaDB errors the
// project tests for (unique key, missing table/column, check and foreign-key constraints) and a
// few more; other errors keep MariaDB's number.
using System.Data.Common;
using MySqlConnector;

namespace System.Data.OracleClient
{
    public sealed class OracleException : DbException
    {
        internal OracleException(MySqlException inner)
            : base(string.Format("ORA-{0:D5}: {1}", OracleCode(inner.Number), inner.Message), inner)
        {
            Code = OracleCode(inner.Number);
        }

        public int Code { get; private set; }

        private static int OracleCode(int mariaDbNumber)
        {
            switch (mariaDbNumber)
            {
                case 1062: return 1;      // duplicate key: ORA-00001 unique constraint violated
                case 1054: return 904;    // unknown column: ORA-00904 invalid identifier
                case 1146: case 1051: return 942;   // no such table: ORA-00942 table or view does not exist
                case 4025: return 2290;   // CHECK failed: ORA-02290
                case 1452: return 2291;   // parent key not found: ORA-02291
                case 1451: return 2292;   // child record found: ORA-02292
                case 1048: case 1364: return 1400;   // NULL into NOT NULL: ORA-01400
                case 1406: return 12899;  // value too large for column: ORA-12899
                default: return mariaDbNumber;
            }
        }
    }
}
