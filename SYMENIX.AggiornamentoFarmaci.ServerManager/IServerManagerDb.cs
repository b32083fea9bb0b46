using System;
using System.Data.Common;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    /// <summary>
    /// The interface has no access modifier, so it is internal, and only this assembly can
    /// implement or call it. Most members return an int count of affected rows and take plain
    /// strings, so the caller must check zero results itself.
    /// </summary>
    interface IServerManagerDb
    {
        /// <summary>
        /// Elimina Log giacenti più vecchi del periodo massimo di permanenza
        /// se indicato un idLogin lo cancella solo se corrispondente
        /// </summary>
        /// <param name="idLogin">Login Utente</param>
        /// <returns></returns>
        int PulisciLog(int idLogin);
		/// <summary>
		/// Scrive sul log dell'aggiornamento
		/// </summary>
		/// <param name="log">record da inserire</param>
		/// <returns></returns>
		int ScriviLog(FarmaciAggLog log);
		/// <summary>
		/// (Vecchia nota ATC)
		/// Cancella note farmaci
		/// </summary>
		/// <returns></returns>
		int PulisciFarmaciNote2();
		/// <summary>
		/// (Vecchia nota ATC)
		/// Inserisce nuove note
		/// </summary>
		/// <param name="nota">Record da inserire</param>
		/// <returns></returns>
		int InserisciFarmaciNote2(FarmaciNote2 nota);
		/// <summary>
		/// Annulla un farmaco
		/// </summary>
		/// <param name="atc"></param>
		/// <returns></returns>
		int AnnullaFarmaciATC(FarmaciATC atc);
		/// <summary>
		/// Inserisce nuovo farmaco ATC
		/// 
		/// </summary>
		/// <param name="atc"></param>
		/// <returns></returns>
		int InserisciFarmaciATC(FarmaciATC atc);
		/// <summary>
		/// Aggiorna i dati del record
		/// </summary>
		/// <param name="atc">Record da aggiornare</param>
		/// <returns></returns>
		int AggiornaFarmaciATC(FarmaciATC atc);
		/// <summary>
		/// Metodo inserito perché EF non gestisce la PK composta con un valore a 
		/// false, c'era già un errore irrisolvibile per le DELETE che traducono 
		/// bit = true ma la User = false.
		/// Cancella codice ATC
		/// </summary>
		/// <param name="codiceATC"></param>
		/// <returns></returns>
		int EliminaFarmaciATC(string codiceATC);
		/// <summary>
		/// Annulla ditta inserito perché EF non gestisce la PK composta con un valore a false.
		/// </summary>
		/// <param name="ditta"></param>
		/// <returns></returns>
		int AnnullaFarmaciDitte(FarmaciDitte ditta);
		/// <summary>
		/// Inserisce nuova ditta
		/// </summary>
		/// <param name="ditta"></param>
		/// <returns></returns>
		int InserisciFarmaciDitte(FarmaciDitte ditta);
		/// <summary>
		/// Aggiorna i dati di una ditta
		/// </summary>
		/// <param name="ditta"></param>
		/// <returns></returns>
		int AggiornaFarmaciDitte(FarmaciDitte ditta);
		/// <summary>
		/// Restituisce massimo idDitta dalla tabella FarmaciDitta
		/// </summary>
		/// <returns></returns>
		int GetMaxIdDitta();
		/// <summary>
		/// Controlla se una ditta è già presente in tabella FarmaciDitte
		/// </summary>
		/// <param name="codDitta"></param>
		/// <returns></returns>
		int CheckFarmaciDitte(string codDitta);
		/// <summary>
		/// Annulla (cambio di stato da valida a scaduta) una nota.
		/// </summary>
		/// <param name="nota"></param>
		/// <returns></returns>
		int AnnullaFarmaciNote(FarmaciNote nota);
		/// <summary>
		/// Inserisce una nuova nota.
		/// </summary>
		/// <param name="nota"></param>
		/// <returns></returns>
		int InserisciFarmaciNote(FarmaciNote nota);
		/// <summary>
		/// Aggiorna i dati una nota
		/// </summary>
		/// <param name="nota"></param>
		/// <returns></returns>
		int AggiornaFarmaciNote(FarmaciNote nota);
		/// <summary>
		/// Annulla un Principio Attivo
		/// </summary>
		/// <param name="fpa"></param>
		/// <returns></returns>
		int AnnullaFarmaciPA(FarmaciPA fpa);
		/// <summary>
		/// Inserisce un nuovo PA
		/// </summary>
		/// <param name="fpa"></param>
		/// <returns></returns>
		int InserisciFarmaciPA(FarmaciPA fpa);
		/// <summary>
		/// Aggiorna i dati di un PA
		/// </summary>
		/// <param name="fpa"></param>
		/// <returns></returns>
		int AggiornaFarmaciPA(FarmaciPA fpa);
		/// <summary>
		/// Annulla farmaco
		/// </summary>
		/// <param name="farmaco"></param>
		/// <returns></returns>
		int AnnullaFarmaci(Farmaci farmaco);
		/// <summary>
		/// Inserisce nuovo farmaco
		/// </summary>
		/// <param name="farmaco"></param>
		/// <returns></returns>
		int InserisciFarmaci(Farmaci farmaco);
		/// <summary>
		/// Aggiorna i dati di un farmaco
		/// </summary>
		/// <param name="farmaco"></param>
		/// <returns></returns>
		int AggiornaFarmaci(Farmaci farmaco);
		/// <summary>
		/// Inserisce farmaco diabete
		/// </summary>
		/// <param name="farmaco"></param>
		/// <returns></returns>
		int InserisciFarmaciDiabete(FarmaciDiabete farmaco);
		/// <summary>
		/// Aggiorna i dati di un farmaco diabete
		/// </summary>
		/// <param name="farmaco"></param>
		/// <returns></returns>
		int AggiornaFarmaciDiabete(FarmaciDiabete farmaco);
		/// <summary>
		/// Aggiorna dati in storico per farmaci diabete con inclusa la ditta
		/// </summary>
		/// <param name="idFarm"></param>
		/// <param name="descr"></param>
		/// <param name="codFarmaco"></param>
		/// <returns></returns>
		int AggiornaFarmaciDiabete(int idFarm, string descr, string codFarmaco);
		/// <summary>
		/// Aggiorna dati in storico per farmaci diabete senza la ditta
		/// </summary>
		/// <param name="idFarm"></param>
		/// <param name="dataAgg"></param>
		/// <returns></returns>
		int AggiornaFarmaciDiabete(int idFarm, DateTime? dataAgg);
		/// <summary>
		/// Annulla tipo farmaco diabetici
		/// </summary>
		/// <param name="tipo"></param>
		/// <returns></returns>
		int AnnullaFarmaciDiabeteTipi(FarmaciDiabeteTipi tipo);
		/// <summary>
		/// Inserisce nuovo tipo farmaco diabetici
		/// </summary>
		/// <param name="tipo"></param>
		/// <returns></returns>
		int InserisciFarmaciDiabeteTipi(FarmaciDiabeteTipi tipo);
		/// <summary>
		/// Aggiorna indice modificato in tabella FarmaciDiabeteTipi
		/// </summary>
		/// <param name="tipo"></param>
		/// <returns></returns>
		int AggiornaFarmaciDiabeteTipi(FarmaciDiabeteTipi tipo);
		/// <summary>
		/// Annulla presidi
		/// </summary>
		/// <param name="presidio"></param>
		/// <returns></returns>
		int AnnullaPresidiDiabete(PresidiDiabete presidio);
		/// <summary>
		/// Inserisce nuovo presidio
		/// </summary>
		/// <param name="presidio"></param>
		/// <returns></returns>
		int InserisciPresidiDiabete(PresidiDiabete presidio);
		/// <summary>
		/// Aggiorna dati Presidio
		/// </summary>
		/// <param name="presidio"></param>
		/// <returns></returns>
		int AggiornaPresidiDiabete(PresidiDiabete presidio);
		/// <summary>
		/// Restituisce lista insuline non validi
		/// </summary>
		/// <param name="idAggiornamento"></param>
		/// <returns></returns>
		DbDataReader GetInsulineNonInCommercio(int idAggiornamento);
		/// <summary>
		/// Esegue update insulina in non commercio
		/// </summary>
		/// <param name="idFarm"></param>
		/// <param name="idAggiornamento"></param>
		/// <returns></returns>
		int AggiornaInsulinaNonInCommercio(int idFarm, int idAggiornamento);
		/// <summary>
		/// Aggiorna insuline non in commercio
		/// </summary>
		/// <returns></returns>
		int AggiornaInsulineNonInCommercio();
		/// <summary>
		/// Annulla farmaco gruppo equivalenza
		/// </summary>
		/// <param name="farmaco"></param>
		/// <returns></returns>
		int AnnullaFarmaciGE(FarmaciGE farmaco);
		/// <summary>
		/// Inserisce nuovo farmaco gruppo 
		/// </summary>
		/// <param name="farmaco"></param>
		/// <returns></returns>
		int InserisciFarmaciGE(FarmaciGE farmaco);
		/// <summary>
		/// Aggiorna dati farmaco
		/// </summary>
		/// <param name="farmaco"></param>
		/// <returns></returns>
		int AggiornaFarmaciGE(FarmaciGE farmaco);
		/// <summary>
		/// Cancella Gruppi Equivalenza
		/// </summary>
		/// <param name="codGE"></param>
		/// <returns></returns>
		int EliminaFarmaciGE(string codGE);
		/// <summary>
		/// Imposta il codice ATC per il codice PA multiplo indicato
		/// </summary>
		/// <param name="codATC"></param>
		/// <param name="codice"></param>
		/// <returns></returns>
		int AggiornaPA_Atc_Multipli(string codATC, string codice);
		/// <summary>
		/// Aggiorna Codici GE per i Farmaci
		/// </summary>
		/// <param name="codGe"></param>
		/// <param name="codice"></param>
		/// <returns></returns>
		int AggiornaFarmaciConCodGE(string codGe, string codice);
		/// <summary>
		/// Aggiorna Codici GE per i Farmaci Diabetici
		/// </summary>
		/// <param name="codGe"></param>
		/// <param name="codFarmaco"></param>
		/// <returns></returns>
		int AggiornaFarmaciDiabeteConCodGE(string codGe, string codFarmaco);
		/// <summary>
		/// Aggiorna cod ATC farmaco.
		/// </summary>
		/// <param name="codGe"></param>
		/// <param name="codFarmaco"></param>
		/// <param name="codATC"></param>
		/// <returns></returns>
		int AggiornaATC_GE(string codGe, string codFarmaco, string codATC);
		/// <param name="codGe"></param>
		/// <param name="codFarmaco"></param>
		/// <param name="codPA"></param>
		/// <param name="codNote"></param>
		/// <param name="Classe"></param>
		/// <returns></returns>
		int AggiornaPA_GE(string codGe, string codFarmaco, string codPA, string codNote, string Classe);
		/// <summary>
		/// Ricava farmaci farmaci in db che hanno CodiceGruppoEquivalenza impostato, 
		/// ma che non sono presenti in farmaciDiabete.
		/// </summary>
		/// <returns>Farmaci interessati.</returns>
		DbDataReader GetListaFarmaciGEMancantiInFarmaciDiabete();
		/// <summary>
		/// Il metodo restituisce i farmaci che non hanno codice ATC ma che possono recuperarlo a partire dal codice PA.
		/// </summary>
		/// <returns>Farmaci interessati.</returns>
		DbDataReader GetListaFarmaciPASenzaCodiceATC();
		/// <summary>
		/// Tramite il codice PA restituisce il relativo codice ATC.
		/// </summary>
		/// <param name="codPA">Codice PA.</param>
		/// <returns>Codice ATC.</returns>
		string GetCodiceATCFarmaciDaCodPA(string codPA);
		/// <summary>
		/// Ricava elenco farmaci in db che hanno CodiceGruppoEquivalenza impostato, ma che non hanno 
		/// codice ATC.
		/// </summary>
		/// <returns>Farmaci interessati.</returns>
		DbDataReader GetListaFarmaciGESenzaCodiceATC();
		/// <summary>
		/// Restituisce codice ATC dei farmaci corrispondenti al codice GE indicato.
		/// </summary>
		/// <returns></returns>
		string GetCodiceATCFarmaciDaCodGE(string codGE);
		/// <summary>
		/// Aggiorna il codice ATC del farmaco interessato all'aggiornamento.
		/// </summary>
		/// <param name="codiceATC">Codice ATC.</param>
		/// <param name="idFarm">IdFarm del farmaco interessato all'aggiornamento.</param>
		/// <returns></returns>
		int AggiornaCodiceATCFarmaci(string codiceATC, int idFarm);
		/// <summary>
		/// Ricava elenco dei farmaci in db che hanno codice gruppo impostato,
		/// ma che non hanno codice PA.
		/// </summary>
		/// <returns>Farmaci interessati.</returns>
		DbDataReader GetListaFarmaciGESenzaCodPA();
		/// <summary>
		/// Restituisce il codice PA di un farmaco a patire dal relativo 
		/// codice GE.
		/// </summary>
		/// <param name="codGE"></param>
		/// <param name="codPa"></param>
		/// <param name="classe"></param>
		/// <param name="codNote"></param>
		void GetCodPAFarmacoDaCodGE(string codGE, out string codPa, out string classe, out string codNote);
		/// <summary>
		/// Il metodo aggiorna il codice PA del farmaco interessato all'aggiornamento.
		/// </summary>
		/// <param name="codPa">Codice PA.</param>
		/// <param name="idFarm">IdFarm del farmaco interessato all'aggiornamento.</param>
		/// <returns></returns>
		int AggiornaCodPAFarmaci(string codPa, string classe, string codNote, int idFarm);
		/// <summary>
		/// Ricava l'elenco dei farmaci diabete che hanno codice gruppo impostato ma che
		/// non hanno codice PA.
		/// </summary>
		/// <returns>Farmaci interessati.</returns>
		DbDataReader GetListaFarmaciDiabeteGESenzaCodPA();
		/// <summary>
		/// Il metodo restituisce il codice PA di un farmaco diabete a partir dal relativo codice GE.
		/// </summary>
		/// <param name="codGE">Codice GE.</param>
		/// <param name="codPa">Codice PA.</param>
		/// <param name="princAttivo">Principio attivo.</param>
		void GetCodPAFarmacoDiabeteDaCodGE
		(
			string codGE, out string codPa, out string princAttivo
		);
		/// <summary>
		/// Il metodo aggiorna il codice PA del farmaco diabete interessato all'aggiornamento.
		/// </summary>
		/// <param name="codPa">Codice PA.</param>
		/// <param name="idFarm">IdFarm del farmaco interessato all'aggiornamento.</param>
		/// <returns></returns>
		int AggiornaCodPAFarmaciDiabete(string codPa, string princAttivo, int idFarm);
		/// <summary>
		/// Verifica se l'area farmaci è equipaggiata con il modulo 'Distinta Equivalenze Motivate'.
		/// </summary>
		/// <returns></returns>
		bool CheckModuloDema();
        /// <summary>
        /// This clears the equivalence group code in bulk. It takes no arguments, so it acts on
        /// every row, and it has to run before AggiornaCodGruppoEquivalenza sets codes again.
        /// </summary>
        int AnnullaCodGruppoEquivalenza();
        /// <summary>
        /// This sets the group code for one product code. A return of zero means no row matched
        /// codProdotto.
        /// </summary>
        int AggiornaCodGruppoEquivalenza(string codGE, string codProdotto);
        /// <summary>
        /// This empties the equivalence group table, so it must come before
        /// InserisciFarmaciGruppoEquivalenza, or the new rows end up next to the old ones.
        /// </summary>
        int CancellaFarmaciGruppoEquivalenza();
        int InserisciFarmaciGruppoEquivalenza(FarmaciGruppoEquivalenza farmaco);
        /// <summary>
        /// This reports whether the module settings for equivalence groups are enabled. The GE
        /// steps depend on it, as they depend on CheckModuloDema.
        /// </summary>
        bool CheckImpostazioniModuliGE();
		/// <summary>
		/// This returns an open DbDataReader. The caller must close it before it runs another
		/// command on the same connection, and before it commits or rolls back.
		/// </summary>
		DbDataReader GetListaFarmaciPerCheck();
		DbDataReader GetListaFarmaciDiabetePerCheck();
		DbDataReader GetListaTipiInsulinePerCheck();

        /// <summary>
        /// Each Check/Crea pair is meant to run in order: call Crea only when Check returns false,
        /// because creating an object that already exists fails.
        /// </summary>
        bool CheckTabellaFarmaciNote2();
        int CreaTabellaFarmaciNote2();

        bool CheckTabellaFarmaciAggLog();
        int CreaTabellaFarmaciAggLog();

        /// <summary>
        /// Verifica la presenza del campo IdLogin nella tabella Login
        /// </summary>
        /// <returns></returns>
        bool CheckCampoIdLogin();
        /// <summary>
        /// Crea il campo IdLogin nella tabella Login
        /// </summary>
        /// <returns></returns>
        int CreaCampoIdLogin();
        /// <summary>
        /// The table name is passed as a string and is not a parameter, so it must be a fixed table
        /// name known to the tool.
        /// </summary>
        bool CheckCampoDataInputAgg(string tabella);
        int CreaCampoDataInputAgg(string tabella);
        /// <summary>
        /// This works like CheckCampoDataInputAgg: it checks whether the GE code column exists in
        /// the named table, so CreaCampoCodGE runs only when it is missing.
        /// </summary>
        bool CheckCampoCodGE(string tabella);
        int CreaCampoCodGE(string tabella);

        /// <summary>
        /// Verifica l'esistenza della tabella FarmaciAggiornamenti.
        /// </summary>
        /// <returns></returns>
        bool CheckTabellaAggFarmaci();
        /// <summary>
        /// Crea le tabelle per gestire il log dell'aggiornamento.
        /// </summary>
        /// <returns></returns>
        int CreaTabelleLogAggiornamento();
        /// <summary>
        /// This checks the fixed-dose and multi-dose columns together, so
        /// CreaCampiDosaggioFisso_MultiDosaggio adds both columns at once.
        /// </summary>
        bool CheckCampiDosaggioFisso_MultiDosaggio(string tabella);
        int CreaCampiDosaggioFisso_MultiDosaggio(string tabella);
        /// <summary>
        /// The ExtraInfo column follows the same Check-then-Crea rule as the other schema fields.
        /// </summary>
        bool CheckCampoExtraInfo(string tabella);
        int CreaCampoExtraInfo(string tabella);

        /// <summary>
        /// This checks whether the table that records cleanup runs exists; it must exist before
        /// CheckBonificaFarmaci or InserisciBonificaFarmaci are called.
        /// </summary>
        bool CheckTabellaAggFarmaciBonifica();
        int CreaTabellaAggFarmaciBonifica();
        /// <summary>
        /// The value of tipo tells cleanup kinds apart. Checking it before inserting keeps the same
        /// cleanup from being recorded twice.
        /// </summary>
        bool CheckBonificaFarmaci(short tipo);
        int InserisciBonificaFarmaci(short tipo, int idCentro, int idLoginInput);
        
		/// <summary>
		/// There are three overloads, each narrowing the match by fewer fields: idFarm, description
		/// and product code; then idFarm and description; then idFarm alone.
		/// </summary>
		bool CheckFarmacoDiabete(int idFarm, string descr, string codFarmaco);
		bool CheckFarmacoDiabete(int idFarm, string descr);
        bool CheckFarmacoDiabete(int idFarm);
		/// <summary>
		/// These overloads move FarmaciDiabeteDati rows from a wrong idFarm to the correct one.
		/// They must run before CancellaFarmaciDiabete deletes the wrong record, or the data rows
		/// are left pointing at it.
		/// </summary>
		int CorreggiIdFarmFarmaciDiabeteDati(int idFarmCorretto, int idFarmErrato);
		int CorreggiIdFarmFarmaciDiabeteDati(int idFarmCorretto, FarmaciDiabeteDati recordErrato);
		int CancellaFarmaciDiabete(int idFarmErrato);
		/// <summary>
		/// This returns an open reader. Close it before running the correction updates on the same
		/// connection.
		/// </summary>
		DbDataReader GetRecordFarmacoErratoPrescritto(int idFarm);
        int CorreggiIdFarmFarmaciDiabete(int idFarmModificato, int idFarmErrato);
		int CorreggiCodFarmacoFarmaciDiabete(int idFarmErrato, string codFarmaco);
        int CorreggiTipoInsFarmaciDiabete(int idFarmErrato, short tipoIns);
        /// <summary>
        /// This cancels veterinary drugs in one pass and takes no arguments.
        /// </summary>
        int AnnullaFarmaciVeterinaria();
		int CorreggiTipoInsInFarmaciDiabete(string codFarmaco, short tipoIns);

        /// <summary>
        /// Inserisce AggFarmaci
        /// </summary>
        /// <param name="af"></param>
        /// <returns></returns>
        int InserisciAggFarmaci(AggFarmaci af);
        /// <summary>
        /// Inserisce un record famarci in AggFarmaciDati
        /// </summary>
        /// <param name="farmaco"></param>
        /// <returns></returns>
        int InserisciAggFarmaciDati(Farmaci farmaco);
        /// <summary>
        /// Inserisce un record famarci in FarmaciDiabeteDati
        /// </summary>
        /// <param name="farmaco"></param>
        /// <returns></returns>
        int InserisciAggFarmaciDiabeteDati(FarmaciDiabete farmaco);

        /// <summary>
        /// When demaAttivo is true, the read includes the fields of the 'Distinta Equivalenze
        /// Motivate' module; pass the result of CheckModuloDema.
        /// </summary>
        DbDataReader GetFarmaco(int idFarm, bool demaAttivo);
		DbDataReader GetFarmacoDiabete(int idFarm);
		/// <summary>
		/// The table name is a string and is not a parameter, as in the column checks above.
		/// </summary>
		DateTime GetMaxDataAgg(string tabella);
        DateTime GetMaxDataAggFarmaci();
        DateTime GetMaxDataAggFarmaciDiabete();
		/// <summary>
		/// This gives the highest id among records with the given update date. It is usually paired
		/// with the matching GetMaxDataAgg result.
		/// </summary>
		int GetMaxIdFarmaco(DateTime dataAgg);
        int GetMaxIdFarmacoDiabete(DateTime dataAgg);
        /// <summary>
        /// The field and table names are strings and are not parameters. There are string and Int32
        /// variants because the key type depends on the table.
        /// </summary>
        string GetMaxCodiceString(string campo, string tabella, DateTime dataAgg);
        int GetMaxCodiceInt32(string campo, string tabella, DateTime dataAgg);

        /// <summary>
        /// This reads the last update for the centre, and the id it returns feeds the
        /// GetFarmaci...PerLogAggiornamento calls.
        /// </summary>
        DbDataReader GetLastAggiornamento(int idCentro);
        DbDataReader GetFarmaciPerLogAggiornamento(int idAggiornamento);
        DbDataReader GetFarmaciDiabetePerLogAggiornamento(int idAggiornamento);

        /// <summary>
        /// Check that the table exists before calling GetInfoSbloccoAggiornamentoFarmaci, because
        /// reading a missing table fails.
        /// </summary>
        bool CheckTabellaInfoSbloccoAggiornamentoFarmaci();
        DbDataReader GetInfoSbloccoAggiornamentoFarmaci();
        /// <summary>
        /// Call CheckTabellaInfoInstallazione first; if the table is missing,
        /// GetIdInstallazioneDaImpostazioniModuli is the per-centre source of the id.
        /// </summary>
        bool CheckTabellaInfoInstallazione();
        string GetIdInstallazione();
        string GetIdInstallazioneDaImpostazioniModuli(int idCentro);

        /// <summary>
        /// The query text runs as given, with no parameters.
        /// </summary>
        int ExecuteCommand(string query);
        /// <summary>
        /// Call OpenConnection before BeginTransaction. Every commit or rollback is tied to that
        /// one open connection, and CloseConnection comes after it.
        /// </summary>
        void OpenConnection();
        void CloseConnection();
        /// <summary>
        /// Open readers must be closed before CommitTransaction or RollbackTransaction; on any
        /// failure, call RollbackTransaction before CloseConnection.
        /// </summary>
        void BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();
    }
}
