/*
 * Describes one configurable registry field: its name, Tipo, size, mandatory and coded flags,
 * visibility flags for grid, detail and search, grouping, position and related settings. Most
 * properties have backing fields whose setters raise PropertyChanged. GruppoVisualizzazione,
 * TipoCampoDettaglio and ClrType are derived from stored values instead. These three, with
 * PosizioneGriglia, are JsonIgnore, so serialized output carries only the source values.
 * TipoCampoDettaglio and ClrType are cached on first read, so Tipo, TipoDettaglio and Obbligatorio
 * must be set before they are read.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class ImpostazioniAnagrafica : BaseModel
    {
        #region << Propietà >>
        private int m_IdCampo;
        public int IdCampo
        {
            get { return m_IdCampo; }
            set 
            { 
                m_IdCampo = value;
                OnPropertyChanged("IdCampo");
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

        private string m_Descrizione;
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private string m_Tipo;
        public string Tipo
        {
            get { return m_Tipo; }
            set
            {
                m_Tipo = value;
                OnPropertyChanged("Tipo");
            }
        }

        private int m_Grandezza;
        public int Grandezza
        {
            get { return m_Grandezza; }
            set
            {
                m_Grandezza = value;
                OnPropertyChanged("Grandezza");
            }
        }

        private bool m_Obbligatorio;
        public bool Obbligatorio
        {
            get { return m_Obbligatorio; }
            set
            {
                m_Obbligatorio = value;
                OnPropertyChanged("Obbligatorio");
            }
        }

        private bool m_Codificato;
        public bool Codificato
        {
            get { return m_Codificato; }
            set
            {
                m_Codificato = value;
                OnPropertyChanged("Codificato");
            }
        }

        private string m_NomeCodifica;
        public string NomeCodifica
        {
            get { return m_NomeCodifica; }
            set
            {
                m_NomeCodifica = value;
                OnPropertyChanged("NomeCodifica");
            }
        }

        private bool m_VisualizzaGriglia;
        public bool VisualizzaGriglia
        {
            get { return m_VisualizzaGriglia; }
            set
            {
                m_VisualizzaGriglia = value;
                OnPropertyChanged("VisualizzaGriglia");
            }
        }

        private bool m_VisualizzaDettaglio;
        public bool VisualizzaDettaglio
        {
            get { return m_VisualizzaDettaglio; }
            set
            {
                m_VisualizzaDettaglio = value;
                OnPropertyChanged("VisualizzaDettaglio");
            }
        }

        private bool m_VisualizzaRicerca;
        public bool VisualizzaRicerca
        {
            get { return m_VisualizzaRicerca; }
            set
            {
                m_VisualizzaRicerca = value;
                OnPropertyChanged("VisualizzaRicerca");
            }
        }

        private string m_GruppoDettaglio;
        public string GruppoDettaglio
        {
            get { return m_GruppoDettaglio; }
            set
            {
                m_GruppoDettaglio = value;
                OnPropertyChanged("GruppoDettaglio");
                // Also notifies GruppoVisualizzazione, which has no setter and is computed from
                // this field; without this call, bound views would keep the old group title.
                OnPropertyChanged("GruppoVisualizzazione");
            }
        }
        
        private int m_SottoGruppo;
        public int SottoGruppo
        {
            get { return m_SottoGruppo; }
            set
            {
                m_SottoGruppo = value;
                OnPropertyChanged("SottoGruppo");
            }
        }

        /// <summary>
        /// Returns the text after the first ")", so "(2)Clinica" gives "Clinica". With no ")",
        /// IndexOf returns -1 and the whole string comes back; null or empty gives "Generale".
        /// </summary>
        [JsonIgnore]
        public string GruppoVisualizzazione
        {
            get
            {
                if (!string.IsNullOrEmpty(m_GruppoDettaglio))
                {
                    return m_GruppoDettaglio.Substring(m_GruppoDettaglio.IndexOf(")") + 1);
                }
                else
                    return "Generale";
            }
        }

        private int m_Posizione;
        public int Posizione
        {
            get { return m_Posizione; }
            set
            {
                m_Posizione = value;
                OnPropertyChanged("Posizione");
            }
        }

        private int m_PosizioneGriglia;
        /// <summary>
        /// Posizione is serialized but this value is not, so a grid position set at runtime is lost
        /// on a serialization round trip.
        /// </summary>
        [JsonIgnore]
        public int PosizioneGriglia
        {
            get { return m_PosizioneGriglia; }
            set
            {
                m_PosizioneGriglia = value;
                OnPropertyChanged("PosizioneGriglia");
            }
        }

        /// <summary>
        /// Stored separately from VisualizzaGriglia; neither setter changes the other.
        /// </summary>
        private bool m_VisibileInGriglia;
        public bool VisibileInGriglia
        {
            get { return m_VisibileInGriglia; }
            set
            {
                m_VisibileInGriglia = value;
                OnPropertyChanged("VisibileInGriglia");
            }
        }

        private string m_TipoDettaglio;
        public string TipoDettaglio
        {
            get { return m_TipoDettaglio; }
            set
            {
                m_TipoDettaglio = value;
                OnPropertyChanged("TipoDettaglio");
            }
        }

        private bool m_SolaLettura;
        public bool SolaLettura
        {
            get { return m_SolaLettura; }
            set
            {
                m_SolaLettura = value;
                OnPropertyChanged("SolaLettura");
            }
        }

        private bool m_Criptato;
        public bool Criptato
        {
            get { return m_Criptato; }
            set
            {
                m_Criptato = value;
                OnPropertyChanged("Criptato");
            }
        }

        private bool m_Svuotare;
        public bool Svuotare
        {
            get { return m_Svuotare; }
            set
            {
                m_Svuotare = value;
                OnPropertyChanged("Svuotare");
            }
        }
        
        private TipiCampoDettaglio m_TipoCampoDettaglio;
        [JsonIgnore]
        public TipiCampoDettaglio TipoCampoDettaglio
        {
            get 
            {
                // Parses only while the cached value is None and TipoDettaglio has text, ignoring
                // case. Text naming no TipiCampoDettaglio member throws ArgumentException. Once a
                // non-None value is cached, later changes to TipoDettaglio are not read again, and
                // parsing raises no PropertyChanged.
                if (m_TipoCampoDettaglio == TipiCampoDettaglio.None && !string.IsNullOrEmpty(m_TipoDettaglio))
                {
                    m_TipoCampoDettaglio = (TipiCampoDettaglio)Enum.Parse(typeof(TipiCampoDettaglio), m_TipoDettaglio, true);
                }
                return m_TipoCampoDettaglio; 
            }
            set
            {
                m_TipoCampoDettaglio = value;
                OnPropertyChanged("TipoCampoDettaglio");
            }
        }

        private System.Type m_ClrType;
        [JsonIgnore]
        public System.Type ClrType
        {
            get
            {
                // Computed once from Tipo and the negation of Obbligatorio; later changes to
                // either do not refresh it, and a null result is retried on the next read. With no
                // setter, it never notifies.
                if (m_ClrType == null)
                {
                    m_ClrType = DatabaseTypesConverter.GetClrTypeFromDbString(this.Tipo, !this.Obbligatorio);
                }
                return m_ClrType;
            }
        }

        private bool m_ObbligatorioBloccato;
        /// <summary>
        /// Not consulted by the Obbligatorio setter, which accepts any value whatever this flag
        /// holds.
        /// </summary>
        public bool ObbligatorioBloccato
        {
            get { return m_ObbligatorioBloccato; }
            set
            {
                m_ObbligatorioBloccato = value;
                OnPropertyChanged("ObbligatorioBloccato");
            }
        }

        private QueryRicercaPazienti m_QueryRicerca;
        public QueryRicercaPazienti QueryRicerca
        {
          get { return m_QueryRicerca; }
          set { m_QueryRicerca = value;
          OnPropertyChanged("QueryRicerca");}
        }
        #endregion
    }
}
