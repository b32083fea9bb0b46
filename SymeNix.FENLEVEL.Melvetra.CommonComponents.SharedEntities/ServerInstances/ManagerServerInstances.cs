using System;
using System.Configuration;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;

namespace SymeNix.FENLEVEL.Melvetra.ServerComponents.ServerInstances
{
    /// <summary>
    /// Reads the installation's settings (table ImpostazioniGenerali, one row) for the client (Local mode)
    /// and the server managers, and keeps them in DatiStaticiServer. Without an engine the program's
    /// Tipodb setting gives it (2 Oracle, else SQL Server), as for the client's other in-process managers.
    /// </summary>
    public class ManagerServerInstances
    {
        private const string QuerySettings = "SELECT DbUmMmol, PrimaVolta, MesiValiditaPassword, Language, CountryAllowDS, FirstDayOfWeek, " +
            "SalvaContenutoAllegatiSuFile, PercorsoContenutoAllegati, DimensioneMaxAllegatiMB, PasswordSalt FROM ImpostazioniGenerali";

        private readonly DBEngineType m_DBEngineType;

        public ManagerServerInstances(string connectionString)
            : this(connectionString, ConfigurationManager.AppSettings["Tipodb"] == "2" ? DBEngineType.ORACLE : DBEngineType.SQL)
        { }

        public ManagerServerInstances(string connectionString, DBEngineType dbType)
        {
            m_DBEngineType = dbType;
        }

        public ServiceResult<DbSettings> GetSettings(string connectionString)
        {
            ServiceResult<DbSettings> serviceResult = new ServiceResult<DbSettings>();
            try
            {
                using (BaseDataAccess dataAccess = new BaseDataAccess(connectionString, m_DBEngineType))
                {
                    serviceResult.Result = dataAccess.GetSingleEntity<DbSettings>(QuerySettings);
                }
                DatiStaticiServer.Instance.Settings = serviceResult.Result;
                serviceResult.Status = Status.Ok;
            }
            catch (Exception ex)
            {
                serviceResult.Status = Status.Error;
                serviceResult.StatusMessage = "Errore nella lettura delle impostazioni.";
                serviceResult.ThrownException = new ThrownException("Errore nella lettura delle impostazioni.", ex);
            }
            return serviceResult;
        }
    }
}
