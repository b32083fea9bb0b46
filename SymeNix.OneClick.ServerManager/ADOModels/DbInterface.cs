/*
 * Declares the database operations the server manager relies on. They cover connection and
 * transaction control, reads of registry settings, lists of enrollable patients, latest clinical
 * values, drug and diagnosis-code checks, and writes of protocols and patient-protocol links. Each
 * method works on a patient key (idAna), a centre or a prescription.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using SymeNix.OneClick.ServerManager.Componenti;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;

namespace SymeNix.OneClick.ServerManager.ADOModels
{
    /// <summary>
    /// Accesso al database del ServerManager: Oracle (tipoDb 2) e SqlServer (tipoDb 0) lo implementano.
    /// </summary>
    public interface DbInterface
    {
        /// <summary>
        /// In SqlServer these open and close one shared connection and run at most one current
        /// transaction on it. OpenConnection must run before any query or write method.
        /// </summary>
        void OpenConnection();
        void CloseConnection();
        void BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();

        AnagCampiDinamici GetCampoProtocollo();
        List<ImpostazioniAnagrafica> GetImpostazioniAnagrafica();

        List<AnagraficaOneClick> GetListaAnagraficaArruolabili(int idCentro);
        List<AnagraficaOneClick> GetListaAnagraficaArruolabiliAnonym(int idCentro);
        /// <summary>
        /// Returns null when no prescription falls within the last mesi months.
        /// </summary>
        int? GetIdPrescrUltimiMesi(int idAna, int mesi);
        ValoriNumDati GetUltimoPeso(int idAna);
        ValoriNumDati GetUltimaAltezza(int idAna);
        ValoriNumDati GetUltimoHbA1c(int idAna);
        /// <summary>
        /// Methods returning DbDataReader hand back an open reader. The caller must dispose it
        /// before the connection runs its next command.
        /// </summary>
        DbDataReader GetListaUltimaTerapiaDiab(int idAna, int idPrescr);

        int GetIdProtocolloOneClick(string codice);
        int CreaProtocolloOneClick(AnagProtocolli protocollo);
        DbDataReader GetPazientiConProtocolloOneClick(int idProtocollo);
        int AnnullaProtocolloOneClick(int idProtocollo);
        DbDataReader GetDescrizioneProtocolliAttivi(int idAna);
        int AggiornaProtocolliDesc(int idAna, string descrizione, int idLogin);
        int InserisciAnagProtocolliDati(AnagProtocolliDati protocollo);

        short? GetUltimoValoreFumatore(int idAna);
        ValoriNumDati GetUltimoValoreEsame(int idAna, int idValore);
        /// <summary>
        /// dataLimite is inclusive: only readings dated on or after it are considered.
        /// </summary>
        ValoriNumDati GetUltimoValoreEsame(int idAna, int idValore, DateTime dataLimite);
        ValoriNumDati GetUltimoValorePAS(int idAna, DateTime dataLimite);
        ValoriNumDati GetUltimoValorePAD(int idAna, DateTime dataLimite);
        ValoriNumDati GetUltimoValoreCreatinina(int idAna);
        ValoriNumDati GetUltimoValoreeGFR(int idAna);
        int? GetFarmacoIpertensione(int idAna, int idPrescr);
        int? GetFarmacoDislipidemia(int idAna, int idPrescr);
        bool CheckASCVD(int idAna);
        bool CheckEventiCardioCerebroVascolari(int idAna);
    }
}
