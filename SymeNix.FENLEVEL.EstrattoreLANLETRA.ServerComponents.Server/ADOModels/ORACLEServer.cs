/*
 * Runs the extractor's read and write queries, with every query going through one path. Prepare
 * clears the shared Command's parameters, loads the named script into Query and binds (name,
 * value) pairs. Read then maps the reader to a list of entities, Scalar returns one value with
 * DBNull turned into null, and Execute runs a non-query. Command and Query belong to the base
 * class and are rewritten by each call, so every call rebinds from scratch. GetMaxId and
 * CreaCampoImpostazioni also format an identifier into the script text, where it cannot be bound.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EstrattoreLANLETRA;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;
using CodificaAnagrafica = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.CodificaAnagrafica;
using ImpostazioniAnagrafica = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica.ImpostazioniAnagrafica;
using Ipoglicemia = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze.Ipoglicemia;
using IpoglicemiaGrave = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze.IpoglicemiaGrave;
using PiedeDato = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze.PiedeDato;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.ADOModels
{
    /// <summary>
    /// The extractor's queries for Oracle. Every query is an embedded script
    /// ADOModels/ORACLE/&lt;Query&gt;.sql, loaded through LoadQueryFromContent, so SQLServer runs this
    /// same code on its twins in ADOModels/SQL. Parameters are named without prefix here and carry
    /// the engine's prefix (":" or "@") in the scripts.
    /// </summary>
    public class ORACLEServer : ADOServer
    {
        /// <summary>
        /// Passed with the query name to LoadQueryFromContent for every script lookup, so a script
        /// moved out of this namespace is no longer found.
        /// </summary>
        private const string QueryNamespace = "SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.ADOModels";

        /// <summary>
        /// Survey columns, each bound from the LANLETRASurvay property of the same name.
        /// </summary>
        private static readonly string[] SurvayColumns =
        {
            "Id", "IdCentro", "DiabActHours", "DiabActWeeklyDays", "PeopleNumbInTheTerritory", "StructureType", "OtherStructureType",
            "LocationNumb", "IsDayHospital", "DiabBedsNumb", "DiabBedsNumbOtherStructures", "ConsultsOtherDepartments",
            "FullTimeDoctorNumb", "PartTimeDoctorNumb", "DoctorNumbWithDiffContract", "DoctorsSpecTerritorialNumb",
            "DiabActHoursOfDoctors", "Type1DiabetesGroups", "Type2DiabetesGroups", "CountingCarbohydrates", "DiabNursesNumb",
            "DiabNursesNumbPartial", "DiabActHoursOfNurses", "IsThereDietitian", "DietitiansNumb", "DiabHoursOfDietitians",
            "IsTherePodiatrist", "PodiatristsNumb", "DiabHoursOfPodiatrists", "IsTherePsychologist", "PsychologistsNumb",
            "DiabHoursOfPsychologists", "IsThereOther", "Other", "Type1Diabetes", "Foot", "ErectileDysfunction",
            "DiabetesPregnancy", "Neuropathy", "Retinopathy", "Nephropathy", "UsageYearsOfCompRecords", "IdLoginInput", "DataInput"
        };

        /// <summary>
        /// Fixes the engine to Oracle, which makes AddParam and GetValoriNumRangeLab use the ':'
        /// prefix.
        /// </summary>
        public ORACLEServer(string ConnectionString) : base(ConnectionString, DBEngineType.ORACLE)
        { }

        /// <summary>
        /// Lets SQLServer reuse every query method with DBEngineType.SQL, which switches the
        /// parameter prefix to '@'.
        /// </summary>
        protected ORACLEServer(string ConnectionString, DBEngineType DbType) : base(ConnectionString, DbType)
        { }

        #region Helpers
        /// <summary>
        /// Loads the script of the current engine and binds the (name, value) pairs.
        /// </summary>
        private void Prepare(string queryName, params object[] nameValues)
        {
            // Command is reused by every query of this object, so the parameters of the previous
            // call are dropped first; otherwise they would travel with the new script.
            ClearCommandParameters();
            // Query is replaced on each call, so any method that formats the script text, such as
            // GetValoriNumRangeLab, must do so after Prepare.
            Query = LoadQueryFromContent(QueryNamespace, queryName);
            // nameValues alternates name and value, so its length must be even and every even slot
            // a string: ("IdAna", 7) binds one parameter, and an odd length throws
            // IndexOutOfRangeException on the missing value. An object[] built by Period is taken
            // as the params array itself.
            for (int i = 0; i < nameValues.Length; i += 2)
                AddParam((string)nameValues[i], nameValues[i + 1]);
        }

        private void AddParam(string name, object value)
        {
            // CreateParameter yields the provider's own parameter type, so the same code binds for
            // either engine.
            DbParameter param = Command.CreateParameter();
            // For name "IdAna" this gives "@IdAna" on SQL Server and ":IdAna" on Oracle, matching
            // the placeholders in the scripts.
            param.ParameterName = (DBEngineType == DBEngineType.SQL ? "@" : ":") + name;
            // Neither engine has a boolean or enum column type: both are stored as numbers.
            if (value is bool)
                value = (bool)value ? 1 : 0;
            else if (value is Enum)
                value = Convert.ToInt32(value);
            // A null value, such as an open DateTime? bound of a period, is sent as DBNull.Value,
            // because ADO.NET providers need DBNull.Value to pass SQL NULL.
            param.Value = value ?? DBNull.Value;
            Command.Parameters.Add(param);
        }

        /// <summary>
        /// Prepares the script and maps every row of the reader to a T through GetAllEntities.
        /// </summary>
        private List<T> Read<T>(string queryName, params object[] nameValues)
        {
            Prepare(queryName, nameValues);
            return GetAllEntities<T>(ExecuteReader());
        }

        /// <summary>
        /// Same preparation as Read, but only the first column of the first row is kept.
        /// </summary>
        private object Scalar(string queryName, params object[] nameValues)
        {
            Prepare(queryName, nameValues);
            return ScalarOfQuery();
        }

        private object ScalarOfQuery()
        {
            // ExecuteScalar needs an open connection, so this runs before the command.
            OpenConnection();
            // Enlists the command in the current transaction, if any, so the read sees rows
            // written earlier in it; a provider rejects a command outside a local transaction
            // pending on its connection.
            Command.Transaction = Transaction;
            object value = Command.ExecuteScalar();
            // ExecuteScalar gives null when no row comes back and DBNull.Value when the column is
            // NULL; both become null here, and callers that pass the result to Convert.ToInt32
            // then get 0.
            return value == DBNull.Value ? null : value;
        }

        /// <summary>
        /// Write path: the same Prepare, then the script is run as a non-query.
        /// </summary>
        private int Execute(string queryName, params object[] nameValues)
        {
            Prepare(queryName, nameValues);
            return ExecuteNoQuery();
        }

        private static object[] Period(int idAna, DateTime? dataDa, DateTime? dataA)
        {
            // Period(7, null, d) binds IdAna=7, DataDa=DBNull and DataA=d, so an open start or end
            // reaches the script as NULL.
            return new object[] { "IdAna", idAna, "DataDa", dataDa, "DataA", dataA };
        }
        #endregion

        #region Anagrafica
        internal override List<ImpostazioniAnagrafica> GetImpostazioniAnagrafica()
        {
            // Takes no parameters, yet Prepare still clears those of the previous call.
            return Read<ImpostazioniAnagrafica>("GetImpostazioniAnagrafica");
        }

        internal override List<Anagrafica> GetPazientiAttivi(int IdCentro, int protocollo, DateTime? DataDa, bool FieldTipoSpecialistica)
        {
            // The flag picks the script: true reads GetPazientiAttiviSpecialistica and false reads
            // GetPazientiAttivi. Both get the same three parameters, with protocollo bound under
            // the name IdProtocollo.
            return Read<Anagrafica>(FieldTipoSpecialistica ? "GetPazientiAttiviSpecialistica" : "GetPazientiAttivi",
                "IdCentro", IdCentro, "IdProtocollo", protocollo, "DataDa", DataDa);
        }

        internal override List<Anagrafica> GetPazientiAttiviAnonym(int IdCentro, int protocollo, DateTime? DataDa, bool FieldTipoSpecialistica)
        {
            // Same choice as GetPazientiAttivi, made between the two Anonym scripts.
            return Read<Anagrafica>(FieldTipoSpecialistica ? "GetPazientiAttiviAnonymSpecialistica" : "GetPazientiAttiviAnonym",
                "IdCentro", IdCentro, "IdProtocollo", protocollo, "DataDa", DataDa);
        }

        internal override int IsTipoDiabeteOld()
        {
            // No row or a NULL value gives 0 through the ?? 0 default.
            return Convert.ToInt32(Scalar("IsTipoDiabeteOld") ?? 0);
        }

        internal override int? IsDiabetico(int idAna)
        {
            object value = Scalar("IsDiabetico", "IdAna", idAna);
            // Keeps "no value" (null) apart from a stored number, where IsTipoDiabeteOld would
            // fold it into 0.
            return value == null ? (int?)null : Convert.ToInt32(value);
        }

        internal override DbDataReader GetTipoDataDiabete(int idAna)
        {
            // Hands back the reader itself, unread, so the caller reads the rows and disposes of
            // it.
            Prepare("GetTipoDataDiabete", "IdAna", idAna);
            return ExecuteReader();
        }

        internal override List<AnamnesiDiabetologica> GetAnamnesiDiabetologica(int IdAna)
        {
            return Read<AnamnesiDiabetologica>("GetAnamnesiDiabetologica", "IdAna", IdAna);
        }

        internal override bool IsFamiliareDiabeticoTipo2(int idAna)
        {
            // Convert.ToInt32(null) is 0, so no row reads as false, and any count above zero is
            // true.
            return Convert.ToInt32(Scalar("IsFamiliareDiabeticoTipo2", "IdAna", idAna)) > 0;
        }

        internal override bool FieldTipoSpecialistica()
        {
            // A value above zero turns the setting on, while NULL or no row leaves it off.
            return Convert.ToInt32(Scalar("FieldTipoSpecialistica")) > 0;
        }

        internal override bool chkGlucometriche()
        {
            return Convert.ToInt32(Scalar("chkGlucometriche")) > 0;
        }

        internal override IEnumerable<CodificaAnagrafica> GetProtocolli()
        {
            return Read<CodificaAnagrafica>("GetProtocolli");
        }
        #endregion

        #region Anamnesi e stili di vita
        internal override List<StileDiVita> GetStiliDiVita(int IdAna)
        {
            return Read<StileDiVita>("GetStiliDiVita", "IdAna", IdAna);
        }

        internal override List<AnamnesiGravidanza> GetAnamnesiGravidanza(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<AnamnesiGravidanza>("GetAnamnesiGravidanza", Period(IdAna, DataDa, DataA));
        }

        internal override List<QualitaVita> GetQualitaVita(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<QualitaVita>("GetQualitaVita", Period(IdAna, DataDa, DataA));
        }

        internal override List<QuestionariRisultato> GetQuestionari(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<QuestionariRisultato>("GetQuestionari", Period(IdAna, DataDa, DataA));
        }

        internal override List<UsoTecnologie> GetUsoTecnologie(int idAna)
        {
            return Read<UsoTecnologie>("GetUsoTecnologie", "IdAna", idAna);
        }

        internal override bool IsTelemedicina(int IdAna, DateTime? DataDa, DateTime? DataA, int idCentro, ADOServer adoserver)
        {
            // Binds patient, period and centre, and any count above zero means true.
            return Convert.ToInt32(Scalar("IsTelemedicina", "IdAna", IdAna, "DataDa", DataDa, "DataA", DataA, "IdCentro", idCentro)) > 0;
        }

        internal override bool IsAssistenzaDomiciliare(int IdAna, DateTime? DataDa, DateTime? DataA, int idCentro, ADOServer adoserver)
        {
            return Convert.ToInt32(Scalar("IsAssistenzaDomiciliare", "IdAna", IdAna)) > 0;
        }

        internal override List<ImpostazioneModulo> GetImpostazioniModulo(int idCentro, int idFunzione)
        {
            return Read<ImpostazioneModulo>("GetImpostazioniModulo", "IdCentro", idCentro, "IdFunzione", idFunzione);
        }
        #endregion

        #region Terapie
        internal override List<Prescrizione> GetPrescrizioni(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<Prescrizione>("GetPrescrizioni", Period(IdAna, DataDa, DataA));
        }

        internal override DateTime CercaUltimaData(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            object value = Scalar("CercaUltimaData", Period(IdAna, DataDa, DataA));
            // No date in the period gives DateTime.MinValue, so callers test against that value,
            // not null.
            return value == null ? DateTime.MinValue : Convert.ToDateTime(value);
        }

        internal override List<Farmaci> GetFarmaciDiabete(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<Farmaci>("GetFarmaciDiabete", Period(IdAna, DataDa, DataA));
        }

        internal override List<Farmaci> GetFarmaciDiabetePrecedenti(int IdAna, int IDdPrescr)
        {
            // IDdPrescr is bound under the name IdPrescr.
            return Read<Farmaci>("GetFarmaciDiabetePrecedenti", "IdAna", IdAna, "IdPrescr", IDdPrescr);
        }

        internal override List<Farmaci> GetAltriFarmaci(int idAna, DateTime? dataDa, DateTime? dataA)
        {
            return Read<Farmaci>("GetAltriFarmaci", Period(idAna, dataDa, dataA));
        }

        internal override List<Farmaci> GetAltriFarmaciPrecedenti(int idAna, int idPRescr)
        {
            return Read<Farmaci>("GetAltriFarmaciPrecedenti", "IdAna", idAna, "IdPrescr", idPRescr);
        }

        internal override List<CodificheFarmaci> GetCodificheFarmaci(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<CodificheFarmaci>("GetCodificheFarmaci", Period(IdAna, DataDa, DataA));
        }

        internal override List<PrescrizionePresidio> GetPresidi(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<PrescrizionePresidio>("GetPresidi", Period(IdAna, DataDa, DataA));
        }
        #endregion

        #region Esami
        internal override List<Esami> GetEsami(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<Esami>("GetEsami", Period(IdAna, DataDa, DataA));
        }

        internal override List<Winsor> EsportaIndiceWinsor(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<Winsor>("EsportaIndiceWinsor", Period(IdAna, DataDa, DataA));
        }

        internal override List<ValoriNumRangeLab> GetValoriNumRangeLab(List<int> idValore, int IdCentro)
        {
            // IdCentro comes first, then one pair per id, named IdValore0 to IdValoreN-1.
            List<object> nameValues = new List<object> { "IdCentro", IdCentro };
            for (int i = 0; i < idValore.Count; i++)
            {
                nameValues.Add("IdValore" + i);
                nameValues.Add(idValore[i]);
            }
            // Binds every parameter and loads the raw script; the formatting below has to follow
            // this, since Prepare resets Query.
            Prepare("GetValoriNumRangeLab", nameValues.ToArray());
            // The script holds {0} where the list of the IdValore parameters goes.
            string prefix = DBEngineType == DBEngineType.SQL ? "@" : ":";
            // For ids [5, 9] on Oracle, {0} becomes ":IdValore0, :IdValore1", and Prepare has
            // bound 5 and 9 to those names. An empty list leaves {0} empty, and any other brace in
            // the script makes string.Format throw.
            Query = string.Format(Query, string.Join(", ", idValore.Select((v, i) => prefix + "IdValore" + i)));
            // Runs the reader directly, because Read would call Prepare again and reload the
            // unformatted script.
            return GetAllEntities<ValoriNumRangeLab>(ExecuteReader());
        }

        internal override List<AutocontrolloDato> GetGlicemie(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<AutocontrolloDato>("GetGlicemie", Period(IdAna, DataDa, DataA));
        }

        internal override List<Glucometriche> GetGlucometriche(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<Glucometriche>("GetGlucometriche", Period(IdAna, DataDa, DataA));
        }

        internal override List<Reminder> GetReminders(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<Reminder>("GetReminders", Period(IdAna, DataDa, DataA));
        }

        internal override List<AutoControlloOrarioPasti> GetTargets(int IdAna)
        {
            return Read<AutoControlloOrarioPasti>("GetTargets", "IdAna", IdAna);
        }

        internal override List<StoricoRisultatoAI> GetStoricoRisultatiAI(int IdAna)
        {
            return Read<StoricoRisultatoAI>("GetStoricoRisultatiAI", "IdAna", IdAna);
        }

        internal override List<LogLampeggio> GetLogLampeggi(int IdAna)
        {
            return Read<LogLampeggio>("GetLogLampeggi", "IdAna", IdAna);
        }
        #endregion

        #region Codifiche e complicanze
        internal override List<Codifiche> GetSchedeCodifiche(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<Codifiche>("GetSchedeCodifiche", Period(IdAna, DataDa, DataA));
        }

        internal override List<Codifiche> GetSchedeCodificheICD9(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<Codifiche>("GetSchedeCodificheICD9", Period(IdAna, DataDa, DataA));
        }

        internal override List<Codifiche> GetPrestazioni(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<Codifiche>("GetPrestazioni", Period(IdAna, DataDa, DataA));
        }

        internal override List<Codifiche> GetSchedeCodifichePermanenti(int IdAna)
        {
            return Read<Codifiche>("GetSchedeCodifichePermanenti", "IdAna", IdAna);
        }

        internal override List<Codifiche> GetPrestazioniPermanenti(int IdAna)
        {
            return Read<Codifiche>("GetPrestazioniPermanenti", "IdAna", IdAna);
        }

        internal override List<PiedeDato> GetPiedeDati(int IdAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<PiedeDato>("GetPiedeDati", Period(IdAna, DataDa, DataA));
        }

        internal override List<Ipoglicemia> GetIpoglicemia(int IdAna, short IdScheda)
        {
            return Read<Ipoglicemia>("GetIpoglicemia", "IdAna", IdAna, "IdScheda", IdScheda);
        }

        internal override List<IpoglicemiaGrave> GetIpoglicemiaGrave(int IdAna, short IdScheda)
        {
            return Read<IpoglicemiaGrave>("GetIpoglicemiaGrave", "IdAna", IdAna, "IdScheda", IdScheda);
        }

        internal override List<Scheda> GetSchedeCovid(int idAna, DateTime? dataDa, DateTime? dataA)
        {
            return Read<Scheda>("GetSchedeCovid", Period(idAna, dataDa, dataA));
        }

        internal override List<EsameStrumentale> GetEsamiStrumentaliCovid(int idAna, DateTime? dataDa, DateTime? dataA)
        {
            return Read<EsameStrumentale>("GetEsamiStrumentaliCovid", Period(idAna, dataDa, dataA));
        }

        internal override List<Codifiche> GetClassificazioniCovid(int idAna, DateTime dataDa, DateTime dataA)
        {
            // dataDa and dataA are non-nullable here, so Period never binds DBNull for this query.
            return Read<Codifiche>("GetClassificazioniCovid", Period(idAna, dataDa, dataA));
        }

        internal override List<int> IndMicroalbuminuria(int idAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<int>("IndMicroalbuminuria", Period(idAna, DataDa, DataA));
        }

        internal override List<int> IndRetinopia(int idAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<int>("IndRetinopia", Period(idAna, DataDa, DataA));
        }

        internal override List<int> IndMioCardio(int idAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<int>("IndMioCardio", Period(idAna, DataDa, DataA));
        }

        internal override List<int> IndIctus(int idAna, DateTime? DataDa, DateTime? DataA)
        {
            return Read<int>("IndIctus", Period(idAna, DataDa, DataA));
        }
        #endregion

        #region Questionario e codice LANLETRA del centro
        internal override LANLETRASurvay GetQuestionarioLANLETRA(int centerId)
        {
            Prepare("GetQuestionarioLANLETRA", "IdCentro", centerId);
            // Uses the same Prepare path as Read but maps the reader to one entity instead of a
            // list.
            return GetSingleEntity<LANLETRASurvay>(ExecuteReader());
        }

        internal override int AddQuestionarioLANLETRA(LANLETRASurvay survay)
        {
            // Add and Edit bind the same 44 pairs, Id included, so one array serves both scripts.
            return Execute("AddQuestionarioLANLETRA", SurvayValues(survay));
        }

        internal override int EditQuestionarioLANLETRA(LANLETRASurvay survay)
        {
            return Execute("EditQuestionarioLANLETRA", SurvayValues(survay));
        }

        private static object[] SurvayValues(LANLETRASurvay survay)
        {
            // For each column name, reflection reads the property of that name, giving ("Id",
            // survay.Id, "IdCentro", survay.IdCentro, ...), 88 items for 44 columns. A name with
            // no public property makes GetProperty return null, and the call then throws
            // NullReferenceException.
            return SurvayColumns.SelectMany(c => new object[] { c, typeof(LANLETRASurvay).GetProperty(c).GetValue(survay, null) }).ToArray();
        }

        internal override int SetCodiceLANLETRA(int idCentro, string lanletraCode)
        {
            return Execute("SetCodiceLANLETRA", "IdCentro", idCentro, "CodiceLANLETRA", lanletraCode);
        }

        internal override string GetCodiceLANLETRA(int idCentro)
        {
            object value = Scalar("GetCodiceLANLETRA", "IdCentro", idCentro);
            // No row or a NULL value gives null, not an empty string.
            return value == null ? null : value.ToString();
        }

        internal override IEnumerable<LANLETRADoctorDetails> GetDoctorDetails(int survayId)
        {
            return Read<LANLETRADoctorDetails>("GetDoctorDetails", "SurvayId", survayId);
        }

        internal override int AddDoctorsDetail(LANLETRADoctorDetails doctorDetail)
        {
            // Seven pairs are bound, with Id taken from doctorDetail, so the caller sets it before
            // the insert.
            return Execute("AddDoctorsDetail", "Id", doctorDetail.Id, "SurvayId", doctorDetail.SurvayId, "Name", doctorDetail.Name,
                "DayOfBirth", doctorDetail.DayOfBirth, "Gender", doctorDetail.Gender,
                "IdLoginInput", doctorDetail.IdLoginInput, "DataInput", doctorDetail.DataInput);
        }

        internal override int DeleteDoctorsDetail(int survayId)
        {
            return Execute("DeleteDoctorsDetail", "SurvayId", survayId);
        }
        #endregion

        #region Manutenzione
        internal override int GetMaxId(string tableName)
        {
            // The table name is one of the extractor's own tables, never user input.
            ClearCommandParameters();
            // The table name takes the place of {0} in the script text, because an identifier
            // cannot be a bound parameter.
            Query = string.Format(LoadQueryFromContent(QueryNamespace, "GetMaxId"), tableName);
            // A NULL or missing result becomes null in ScalarOfQuery and then 0 in
            // Convert.ToInt32.
            return Convert.ToInt32(ScalarOfQuery());
        }

        internal override int ExecuteCommand(string cmd)
        {
            // Drops leftover parameters so the command runs with none; cmd is run exactly as
            // given.
            ClearCommandParameters();
            Query = cmd;
            return ExecuteNoQuery();
        }

        internal override int GetVersioneLANLETRA()
        {
            // No row or a NULL value gives version 0.
            return Convert.ToInt32(Scalar("GetVersioneLANLETRA") ?? 0);
        }

        internal override int CreaCampoImpostazioni(string nomecampo)
        {
            // The existence check binds the name upper-cased, and a null name throws
            // NullReferenceException here. When the field already exists, the method returns 0
            // without running anything.
            if (Convert.ToInt32(Scalar("EsisteCampoImpostazioni", "NomeCampo", nomecampo.ToUpper())) > 0)
                return 0;

            // The field name is one of the extractor's own, never user input.
            ClearCommandParameters();
            // The creation script receives the name as passed, not upper-cased, formatted into {0}
            // because a column name cannot be bound.
            Query = string.Format(LoadQueryFromContent(QueryNamespace, "CreaCampoImpostazioni"), nomecampo);
            return ExecuteNoQuery();
        }
        #endregion
    }
}
