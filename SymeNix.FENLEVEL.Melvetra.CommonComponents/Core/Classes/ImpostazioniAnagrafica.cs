using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;
using SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Classes
{
	/// <summary>
	/// Contiene tutte le informazioni riguardanti le impostazioni delle colonne dell anagrafica. 
	/// </summary>
	public class ImpostazioniAnagrafica : BaseModel
	{
		/// <summary>
		/// Backing fields; every setter raises OnPropertyChanged with the property name, so
		/// renaming a property means renaming its string too.
		/// </summary>
		private int m_IdCampo;
		private string m_Nome;
		private string m_Descrizione;
		private string m_Tipo;
		private int m_Grandezza;
		private Boolean m_Obbligatorio;
		private Boolean m_Codificato;
		private string m_NomeCodifica;
		private Boolean m_VisualizzaGriglia;
		private Boolean m_VisualizzaDettaglio;
		private Boolean m_VisualizzaRicerca;
		private string m_GruppoDettaglio;
		private int m_SottoGruppo;
		private int m_Posizione;
		private int m_PosizioneGriglia;
		private Boolean m_VisibileInGriglia;
		private string m_TipoDettaglio;
		private Boolean m_SolaLettura;
		private Boolean m_Criptato;
		private Boolean m_Svuotare;

		/// <summary>
		/// Defaults to NONE, which the TipoCampoDettaglio getter treats as "not parsed yet".
		/// </summary>
		private TipiCampoDettaglio m_TipoCampoDettaglio;
		/// <summary>
		/// Null means not computed yet; see ClrType.
		/// </summary>
		private Type m_ClrType;
		private bool m_ObbligatorioBloccato;
		private QueryRicercaPazienti m_QueryRicerca;

		/// <summary>
		/// Id anagrafica paziente alla quale si riferisce il campo, coincide con l IdCampo impostato sul database
		/// </summary>
		public int IdCampo
		{
			get { return m_IdCampo; }
			set { m_IdCampo = value; OnPropertyChanged("IdCampo"); }
		}

        /// <summary>
        /// Nome interno univoco del campo come definito sul database nella tabella AnagraficaPaziente
        /// </summary>
        public string Nome
		{
            get { return m_Nome; }
			set { m_Nome = value; OnPropertyChanged("Nome"); }
		}
        /// <summary>
        /// Descrizione del campo visualizzata solo se non è legata ad una codifica
        /// </summary>
        public string Descrizione
        {
            get { return m_Descrizione; }
			set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        /// <summary>
        /// Tipo sul database per questo campo
        /// </summary>
        public string Tipo
        {
            get { return m_Tipo; }
			set { m_Tipo = value; OnPropertyChanged("Tipo"); }
        }

        /// <summary>
        /// grandezza o scala del campo espressa in numero di cifre massimo 
        /// </summary>
        public int Grandezza
        {
            get { return m_Grandezza; }
			set { m_Grandezza = value; OnPropertyChanged("Grandezza"); }
        }

        /// <summary>
        /// indica se il campo deve essere obbligatoriamente valorizzato
        /// </summary>
        public bool Obbligatorio
        {
            get { return m_Obbligatorio; }
			set { m_Obbligatorio = value; OnPropertyChanged("Obbligatorio"); }
        }

        /// <summary>
        /// indica se il campo ha una codifica collegata
        /// </summary>
        public bool Codificato
        {
            get { return m_Codificato; }
			set { m_Codificato = value; OnPropertyChanged("Codificato"); }
        }

        /// <summary>
        /// indica il nome della codifica legata al campo 
        /// </summary>
        public string NomeCodifica
        {
            get { return m_NomeCodifica; }
			set { m_NomeCodifica = value; OnPropertyChanged("NomeCodifica"); }
        }

        /// <summary>
        /// indica se il campo è visibile all'interno della griglia dell anagrafica
        /// </summary>
        public bool VisualizzaGriglia
        {
            get { return m_VisualizzaGriglia; }
			set { m_VisualizzaGriglia = value; OnPropertyChanged("VisualizzaGriglia"); }
        }

        /// <summary>
        /// indica se il campo è visibile all'interno dei dettagili della riga selzionata dell'anagrafica
        /// </summary>
        public bool VisualizzaDettaglio
        {
            get { return m_VisualizzaDettaglio; }
			set { m_VisualizzaDettaglio = value; OnPropertyChanged("VisualizzaDettaglio"); }
        }

        /// <summary>
        /// indica se il campo è utilizzabile all'interno della ricerca 
        /// </summary>
        public bool VisualizzaRicerca
        {
            get { return m_VisualizzaRicerca; }
			set { m_VisualizzaRicerca = value; OnPropertyChanged("VisualizzaRicerca"); }
		}
        /// <summary>
        /// Contiene l'indicazione del gruppo nel dettaglio paziente, e del sottogruppo che vieni incolonato se mancano altri campi, esempio campo: "2)Informazioni personali", di seguito il significato dei numeri
        /// 2 = numero di visualizzazione all'interno della maschera dettaglio paziente
        /// 1 = numero di campi incolonnabili nel quale viene visualizzato il campo, ovvero se metto un solo campo per sezione tutti i campi saranno messi ad illusione in quell ordine,
        /// se dovessi mettere gruppi a 1, 2 la sezione viene "incolonnata" a due a due per un totale come quello esempio con 3 campi erano 2 + 2 + 1, ovviamente questo sistema è previso per visualizzare tutti i campi sulla base di 4 tipi di schermini : 1024, 1200, 1280, 1920
        /// </summary>
        public string GruppoDettaglio
        {
            get { return m_GruppoDettaglio; }
			// GruppoVisualizzazione is computed from GruppoDettaglio and has no setter, so its
			// change is raised here; without it, bindings on the group title would stay stale.
			set { m_GruppoDettaglio = value; OnPropertyChanged("GruppoDettaglio"); OnPropertyChanged("GruppoVisualizzazione"); }
        }

        /// <summary>
        /// Sotto-Gruppo di visualizzazione all'interno dell'anagrafica
        /// </summary>
        public int SottoGruppo
        {
            get { return m_SottoGruppo; }
			set { m_SottoGruppo = value; OnPropertyChanged("SottoGruppo"); }
        }

        /// <summary>
        /// Estrae l'indentificativo di gruppo dal campo GruppoDettaglio
        /// </summary>
        [JsonIgnore]
        public string GruppoVisualizzazione {
            get
            {
                // Keeps the text after the first ")", e.g. "2)Informazioni personali" gives
                // "Informazioni personali". With no ")" IndexOf returns -1, so the whole string is
                // kept; null or empty falls back to "Generale".
                return !string.IsNullOrEmpty(m_GruppoDettaglio) ? m_GruppoDettaglio.Substring(m_GruppoDettaglio.IndexOf(")") + 1) : "Generale";
            }
        }

        /// <summary>
        /// Posizione generale del campo all'interno del gruppo di visualizzazione
        /// </summary>
        public int Posizione
        {
            get { return m_Posizione; }
			set { m_Posizione = value; OnPropertyChanged("Posizione"); }
        }

        /// <summary>
        /// Posizione in GRIGLIA del campo all'interno del gruppo di visualizzazione
        /// </summary>
        [JsonIgnore]
        public int PosizioneGriglia
        {
            get { return m_PosizioneGriglia; }
			set { m_PosizioneGriglia = value; OnPropertyChanged("PosizioneGriglia"); }
        }

        /// <summary>
        /// indica se il campo nei dettagli è visibile in GRIGLIA
        /// </summary>
        public bool VisibileInGriglia
        {
            get { return m_VisibileInGriglia; }
			set { m_VisibileInGriglia = value; OnPropertyChanged("VisibileInGriglia"); }
        }

		/// <summary>
		/// indica il tipo di controllo da utilizzare nel dettaglio o il tipo di dato sul database
		/// </summary>
		public string TipoDettaglio
		{
			get { return m_TipoDettaglio; }
			set { m_TipoDettaglio = value; OnPropertyChanged("TipoDettaglio"); }
		}
        /// <summary>
        /// indica se il campo è solo da visualizzare
        /// </summary>
        public bool SolaLettura
        {
            get { return m_SolaLettura; }
			set { m_SolaLettura = value; OnPropertyChanged("SolaLettura"); }
        }

        /// <summary>
        /// indica se il dato deve essere criptato prima di salvare il database
        /// </summary>
        public bool Criptato
        {
            get { return m_Criptato; }
			set { m_Criptato = value; OnPropertyChanged("Criptato"); }
		}

        /// <summary>
        /// indica se deve essere fatto lo svuotamento del campo
        /// </summary>
        public bool Svuotare
        {
            get { return m_Svuotare; }
			set { m_Svuotare = value; OnPropertyChanged("Svuotare"); }
		}

		/// <summary>
		/// Trasforma il parametro TipoDettaglio in un valore compreso nella ENUM TipiCampoDettaglio
		/// </summary>
        [JsonIgnore]
		public TipiCampoDettaglio TipoCampoDettaglio
		{
			get
			{
			    // The parsed value is cached and parsing only happens while the cache is NONE.
			    // Changing TipoDettaglio afterwards does not refresh it, and a TipoDettaglio that
			    // names no enum member makes Enum.Parse throw on read. Matching ignores case, so
			    // "textbox" gives TEXTBOX.
			    if (m_TipoCampoDettaglio == TipiCampoDettaglio.NONE && !string.IsNullOrEmpty(m_TipoDettaglio))
                    m_TipoCampoDettaglio = (TipiCampoDettaglio)Enum.Parse(typeof(TipiCampoDettaglio), m_TipoDettaglio, true);
			    return m_TipoCampoDettaglio;
			}
			// Setting this directly does not update TipoDettaglio, so the two can disagree and
			// only TipoDettaglio is serialized.
			set { m_TipoCampoDettaglio = value; OnPropertyChanged("TipoCampoDettaglio"); }
		}

        /// <summary>
        /// Rappresenta il tipo dotnet del campo interessato
        /// </summary>
        [JsonIgnore]
        public Type ClrType
        {
            get
            {
                // Computed once and cached; later changes to Tipo or Obbligatorio do not reset it.
                // A field that is not required is asked for as a nullable type.
                if (m_ClrType == null)
                    m_ClrType = DatabaseTypesConverter.GetClrTypeFromDbString(Tipo, !Obbligatorio);
                return m_ClrType;
            }
        }

        /// <summary>
        /// Indicatore di "congelamento" del flag di obbligatorietà; vero se il campo è bloccato nel valore di Obbligatorio
        /// </summary>
        public bool ObbligatorioBloccato
        {
            get { return m_ObbligatorioBloccato; }
            set { m_ObbligatorioBloccato = value; OnPropertyChanged("ObbligatorioBloccato"); }
        }

        /// <summary>
        /// Indica se il campo e previsto da una query di ricerca particolare
        /// </summary>
        public QueryRicercaPazienti QueryRicerca
        {
            get { return m_QueryRicerca; }
            set { m_QueryRicerca = value; OnPropertyChanged("QueryRicerca"); }
        }

    }
}
