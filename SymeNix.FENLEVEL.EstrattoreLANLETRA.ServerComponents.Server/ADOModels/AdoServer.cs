/*
 * Declares the data-access contract the extractor works through. ADOServer inherits BaseDataAccess
 * and declares its queries and updates only as abstract members, so a concrete subclass must
 * supply every body. Most reads are keyed by a patient id (IdAna), often with a DataDa/DataA
 * window, and return lists of the entity classes in this project or of the shared entities. A
 * smaller group reads or writes centre-level data: module settings, the LANLETRA code, the survey
 * and its doctor details. The constructors only choose the connection string and engine type
 * handed to the base class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Exceptions;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.DataAccess.Configuration;
using Ipoglicemia = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze.Ipoglicemia;
using IpoglicemiaGrave = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze.IpoglicemiaGrave;
using PiedeDato = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze.PiedeDato;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.ADOModels
{
    /// <summary>
    /// Being abstract, it cannot be instantiated; callers work through a derived instance, which
    /// compiles only once it overrides all of the abstract members below.
    /// </summary>
    public abstract class ADOServer : BaseDataAccess
    {
        #region Abstract Members
        /// <summary>
        /// Returns ImpostazioniAnagrafica, the same type WebAPIRequest carries in CampiAnagrafica
        /// and FieldsToSelect.
        /// </summary>
        internal abstract List<ImpostazioniAnagrafica> GetImpostazioniAnagrafica();
        /// <summary>
        /// DataDa is nullable, so a caller can pass null to ask for active patients with no lower
        /// date. The Anonym variant on the next line takes the same arguments and returns the same
        /// type.
        /// </summary>
        internal abstract List<Anagrafica> GetPazientiAttivi(int IdCentro, int protocollo, DateTime? DataDa, bool FieldTipoSpecialistica);
        internal abstract List<Anagrafica> GetPazientiAttiviAnonym(int IdCentro, int protocollo, DateTime? DataDa, bool FieldTipoSpecialistica);
        internal abstract int IsTipoDiabeteOld();
        /// <summary>
        /// The result is a nullable int, so callers must handle null apart from any numeric answer.
        /// </summary>
        internal abstract int? IsDiabetico(int idAna);
        internal abstract List<StileDiVita> GetStiliDiVita(int IdAna);
        internal abstract List<AnamnesiGravidanza> GetAnamnesiGravidanza(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<Prescrizione> GetPrescrizioni(int IdAna, DateTime? DataDa, DateTime? DataA);
        /// <summary>
        /// The result is a non-nullable DateTime, so an empty window cannot be signalled by null.
        /// The caller sees whatever value the implementation chooses for that case.
        /// </summary>
        internal abstract DateTime CercaUltimaData(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<Farmaci> GetFarmaciDiabete(int IdAna, DateTime? DataDa, DateTime? DataA);
        /// <summary>
        /// The Precedenti variants take a prescription id instead of a date window.
        /// </summary>
        internal abstract List<Farmaci> GetFarmaciDiabetePrecedenti(int IdAna, int IDdPrescr);
        internal abstract List<Farmaci> GetAltriFarmaci(int idAna, DateTime? dataDa, DateTime? dataA);
        internal abstract List<Farmaci> GetAltriFarmaciPrecedenti(int idAna, int idPRescr);
        internal abstract List<Esami> GetEsami(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<Winsor> EsportaIndiceWinsor(int IdAna, DateTime? DataDa, DateTime? DataA);
        /// <summary>
        /// Takes several value ids at once plus a centre id. Each returned row exposes IsDefault,
        /// which compares its IdLab with IdLabDefault.
        /// </summary>
        internal abstract List<ValoriNumRangeLab> GetValoriNumRangeLab(List<int> idValore, int IdCentro);
        internal abstract List<Codifiche> GetSchedeCodifiche(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<Codifiche> GetSchedeCodificheICD9(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<Codifiche> GetPrestazioni(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<Codifiche> GetSchedeCodifichePermanenti(int IdAna);
        internal abstract List<Codifiche> GetPrestazioniPermanenti(int IdAna);
        internal abstract List<PiedeDato> GetPiedeDati(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<CodificheFarmaci> GetCodificheFarmaci(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<PrescrizionePresidio> GetPresidi(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<AutocontrolloDato> GetGlicemie(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<QuestionariRisultato> GetQuestionari(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<Reminder> GetReminders(int IdAna, DateTime? DataDa, DateTime? DataA);
        /// <summary>
        /// Unlike the other per-patient queries, this one also receives an ADOServer instance, so
        /// an implementation can make further calls through that object. IsAssistenzaDomiciliare on
        /// the next line has the same shape.
        /// </summary>
        internal abstract bool IsTelemedicina(int IdAna, DateTime? DataDa, DateTime? DataA, int idCentro, ADOServer adoserver);
        internal abstract bool IsAssistenzaDomiciliare(int IdAna, DateTime? DataDa, DateTime? DataA, int idCentro, ADOServer adoserver);
        internal abstract List<ImpostazioneModulo> GetImpostazioniModulo(int idCentro, int idFunzione);
        internal abstract List<QualitaVita> GetQualitaVita(int IdAna, DateTime? DataDa, DateTime? DataA);
        /// <summary>
        /// Keyed by patient and a single short scheda id rather than a date window, like
        /// GetIpoglicemiaGrave below.
        /// </summary>
        internal abstract List<Ipoglicemia> GetIpoglicemia(int IdAna, short IdScheda);
        internal abstract List<IpoglicemiaGrave> GetIpoglicemiaGrave(int IdAna, short IdScheda);
        internal abstract List<AutoControlloOrarioPasti> GetTargets(int IdAna);

        internal abstract List<Scheda> GetSchedeCovid(int idAna, DateTime? dataDa, DateTime? dataA);
        internal abstract List<EsameStrumentale> GetEsamiStrumentaliCovid(int idAna, DateTime? dataDa, DateTime? dataA);
        /// <summary>
        /// Unlike the two Covid queries above, both dates here are non-nullable, so callers must
        /// supply a concrete window.
        /// </summary>
        internal abstract List<Codifiche> GetClassificazioniCovid(int idAna, DateTime dataDa, DateTime dataA);

        internal abstract List<UsoTecnologie> GetUsoTecnologie(int idAna);

        /// <summary>
        /// Unlike its neighbours, this returns a DbDataReader instead of a materialised list, so
        /// reading and disposing it are left to the caller.
        /// </summary>
        internal abstract DbDataReader GetTipoDataDiabete(int idAna);
        internal abstract List<AnamnesiDiabetologica> GetAnamnesiDiabetologica(int IdAna);
        internal abstract List<StoricoRisultatoAI> GetStoricoRisultatiAI(int IdAna);
        internal abstract List<LogLampeggio> GetLogLampeggi(int IdAna);
        internal abstract List<Glucometriche> GetGlucometriche(int IdAna, DateTime? DataDa, DateTime? DataA);
        internal abstract bool IsFamiliareDiabeticoTipo2(int idAna);

        internal abstract bool FieldTipoSpecialistica();
        internal abstract bool chkGlucometriche();
        internal abstract List<int> IndMicroalbuminuria(int idAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<int> IndRetinopia(int idAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<int> IndMioCardio(int idAna, DateTime? DataDa, DateTime? DataA);
        internal abstract List<int> IndIctus(int idAna, DateTime? DataDa, DateTime? DataA);
        internal abstract int GetMaxId(string tableName);

        internal abstract IEnumerable<CodificaAnagrafica> GetProtocolli();

        internal abstract LANLETRASurvay GetQuestionarioLANLETRA(int centerId);
        internal abstract int AddQuestionarioLANLETRA(LANLETRASurvay survay);
        internal abstract int EditQuestionarioLANLETRA(LANLETRASurvay survay);

        /// <summary>
        /// The LANLETRA code is stored and read per centre; the setter returns an int.
        /// </summary>
        internal abstract int SetCodiceLANLETRA(int idCentro, string lanletraCode);
        internal abstract string GetCodiceLANLETRA(int idCentro);

        /// <summary>
        /// Doctor details are addressed through a survey id. DeleteDoctorsDetail takes only that
        /// survey id, with no detail id.
        /// </summary>
        internal abstract IEnumerable<LANLETRADoctorDetails> GetDoctorDetails(int survayId);
        internal abstract int AddDoctorsDetail(LANLETRADoctorDetails doctorDetail);
        internal abstract int DeleteDoctorsDetail(int survayId);
        #endregion


        #region Constructors
        /// <summary>
        /// Reads the connection string registered under Constants.CurrentConnectionName from
        /// ConnectionStringsManager.Instance and pairs it with Constants.CurrentDBEngineType.
        /// </summary>
        protected ADOServer() : base(ConnectionStringsManager.Instance[Constants.CurrentConnectionName], Constants.CurrentDBEngineType)
        { }

        /// <summary>
        /// Uses the same registered connection string as the default constructor, but the engine
        /// type comes from the caller, so the two must describe the same database.
        /// </summary>
        protected ADOServer(DBEngineType DbType) : base(ConnectionStringsManager.Instance[Constants.CurrentConnectionName], DbType)
        { }

        /// <summary>
        /// Bypasses ConnectionStringsManager entirely; both the connection string and the engine
        /// type come from the caller.
        /// </summary>
        protected ADOServer(string ConnectionString, DBEngineType DbType) : base(ConnectionString, DbType)
        { }
        #endregion


        /// <summary>
        /// Takes command text as a plain string and returns an int.
        /// </summary>
        internal abstract int ExecuteCommand(string cmd);
        
        internal abstract int GetVersioneLANLETRA();

        internal abstract int CreaCampoImpostazioni(string nomecampo);        
    }
}
