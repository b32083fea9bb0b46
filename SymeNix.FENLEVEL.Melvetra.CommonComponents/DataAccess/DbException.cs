using System.Data.OracleClient;
using System.Data.SqlClient;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess
{
    /// <summary>
    /// Enumerazione SQL degli exceptions i dati sono rappresentati nel rispettivo FW MSSql
    /// </summary>
    public enum SqlDbException
    {
        /// <summary>
        /// These are SQL Server error numbers, compared against SqlException.Number. 2627 is a
        /// duplicate key on a constraint. 2601 is a duplicate row in a unique index. Both mean a
        /// duplicate insert.
        /// </summary>
        DUPLICATE_KEY = 2627,
        UNIQUE_INDEX_VIOLATION = 2601,
    }

    /// <summary>
    /// Enumerazione Oracle degli exceptions i dati sono rappresentati nel rispettivo FW
    /// </summary>
    public enum OracleDbException
    {
        /// <summary>
        /// This is Oracle ORA-00001 (unique constraint violated), matched against
        /// OracleException.Code.
        /// </summary>
        DUPLICATE_KEY = 1,
    }
}
