using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.ADOModels
{
    /// <summary>
    /// The extractor's queries for SQL Server: the same code as ORACLEServer, which loads each
    /// query from the engine's own script folder, here the T-SQL twins in ADOModels/SQL.
    /// </summary>
    public class SQLServer : ORACLEServer
    {
        public SQLServer(string ConnectionString) : base(ConnectionString, DBEngineType.SQL)
        { }
    }
}
