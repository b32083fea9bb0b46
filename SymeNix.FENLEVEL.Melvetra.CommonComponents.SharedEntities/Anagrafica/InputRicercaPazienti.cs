/*
 * Collects the inputs of a patient search: name fields, CodiceFiscale, a CercaInCartelleChiuse
 * option, free fields paired with their ImpostazioniAnagrafica setting, and the CondizioneLike,
 * IsRicercaAvanzata, IsScoreQCentro and Local flags. Most members notify through BaseModel.
 * CampiDaLeggere and CondizioneLike are public fields and Local is an auto-property, so changing
 * them raises no PropertyChanged. Reset returns the text inputs and free fields to empty.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class InputRicercaPazienti : BaseModel
    {
        #region << Costruttore >>
        public InputRicercaPazienti()
        {
            // Starts empty rather than null, so callers can add free-field conditions straight
            // away.
            CampiLiberi = new List<KeyValuePair<ImpostazioniAnagrafica, object>>();
        }
        #endregion

        #region << Proprietà >>
        private string m_NomeCognome;
        public string NomeCognome
        {
            get { return m_NomeCognome; }
            set 
            { 
                m_NomeCognome = value;
                OnPropertyChanged("NomeCognome");
            }
        }


        private string m_Nome;
        public string Nome
        {
            get { return m_Nome; }
            set
            {
                m_Nome = value;
                OnPropertyChanged("Nome");
            }
        }

        private string m_Cognome;
        public string Cognome
        {
            get { return m_Cognome; }
            set
            {
                m_Cognome = value;
                OnPropertyChanged("Cognome");
            }
        }

        private bool m_NomeCognomeSeparati;
        public bool NomeCognomeSeparati
        {
            get { return m_NomeCognomeSeparati; }
            set
            {
                m_NomeCognomeSeparati = value;
                OnPropertyChanged("NomeCognomeSeparati");
            }
        }

        private string m_CodiceFiscale;
        public string CodiceFiscale    
        {
            get { return m_CodiceFiscale; }
            set 
            { 
                m_CodiceFiscale = value;
                OnPropertyChanged("CodiceFiscale");
            }
        }

        private OptionsCercaInCartelleChiuse m_CercaInCartelleChiuse;
        public OptionsCercaInCartelleChiuse CercaInCartelleChiuse    
        {
            get { return m_CercaInCartelleChiuse; }
            set 
            { 
                m_CercaInCartelleChiuse = value;
                OnPropertyChanged("CercaInCartelleChiuse");
            }
        }
        /// <summary>
        /// Stays null until a caller assigns it; neither the constructor nor Reset sets it.
        /// </summary>
        public List<string> CampiDaLeggere;

        /// <summary>
        /// A list of pairs, so one setting may appear more than once; only replacing the list
        /// notifies, not adding to it.
        /// </summary>
        private List<KeyValuePair<ImpostazioniAnagrafica, object>> m_CampiLiberi;
        public List<KeyValuePair<ImpostazioniAnagrafica, object>> CampiLiberi
        {
            get { return m_CampiLiberi; }
            set
            {
                m_CampiLiberi = value;
                OnPropertyChanged("CampiLiberi");
            }
        }

        public bool CondizioneLike;

        private bool m_IsRicercaAvanzata;
        public bool IsRicercaAvanzata
        {
            get { return m_IsRicercaAvanzata; }
            set 
            {
                m_IsRicercaAvanzata = value;
                OnPropertyChanged("IsRicercaAvanzata");
            }
        }

        private bool m_IsScoreQCentro;
        public bool IsScoreQCentro
        {
            get { return m_IsScoreQCentro; }
            set 
            { 
                m_IsScoreQCentro = value;
                OnPropertyChanged("IsScoreQCentro");
            }
        }

        public bool Local { get; set; }
        
        #endregion

        public void Reset()
        {
            // The chain runs right to left, so CodiceFiscale, NomeCognome, Nome and Cognome are
            // set and notified in that order, each to an empty string rather than null.
            this.Cognome = this.Nome = this.NomeCognome = this.CodiceFiscale = String.Empty;
            // A new list replaces the old one, so anyone holding the previous list keeps its
            // entries. NomeCognomeSeparati, CercaInCartelleChiuse, CampiDaLeggere, CondizioneLike,
            // the search flags and Local keep their values.
            this.CampiLiberi = new List<KeyValuePair<ImpostazioniAnagrafica, object>>();
        }
    }
}
