/*
 * A change-notifying record for one instrumental exam or service entry. It holds identifiers and
 * foreign keys, a date, a result, report text, codes, prices and two visit flags. Each value sits
 * in a private field; its property setter stores the value and then calls OnPropertyChanged with
 * that property's own name. Two read-only properties build display strings from Codice and
 * Descrizione each time they are read. Properties marked JsonIgnore are skipped by Newtonsoft.Json
 * both when writing and when reading. Prestazione extends this class with tree and selection
 * state.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class EsameStrumentale : BaseModel
    {
        /// <summary>
        /// Descrizione and Referto start as empty strings, while Codice, CodiceRegionale and the
        /// other strings stay null. All three assignments here go through the setters, so
        /// OnPropertyChanged already runs during construction.
        /// </summary>
        public EsameStrumentale()
        {
            // This is a chained assignment: Referto is set first, and the value of that
            // assignment, String.Empty, is then stored in Descrizione.
            Descrizione = Referto = String.Empty;
            // Null is distinct from every Int16 result, including 0, so code reading Risultato has
            // to test HasValue before using the number.
            Risultato = null;
            HasVisita = false;
        }

        #region Members
        private Int32 m_IdSPD;
        private String m_Descrizione;
        private DateTime m_Data;
        private Nullable<Int16> m_Risultato;
        private String m_Referto;
        private String m_Codice;
        private String m_CodiceRegionale;
        private Int32 m_IdAna;
        private Int32 m_IdPrest;
        private Nullable<Int32> m_IdCosto;
        private Nullable<Int32> m_IdEvento;
        private Nullable<Int16> m_PrestInterna;
        private Nullable<Int16> m_IdScheda;
        private Nullable<Int32> m_EseguitoDa;
        private String m_Note;
        private Nullable<Decimal> m_Prezzo;
        private Nullable<Decimal> m_Prezzo2;
        private String m_CodiceLANLETRA;
        private String m_CodReg;
        private String m_CostoPeriodo;
        private String m_Spiegazione;
        private String m_DescrOrigine;
        private Boolean m_IsVisitaSpecialistica;
        private Boolean m_HasVisita;
        #endregion

        #region Properties

        /// <summary>
        /// Id di S_P_DIABETOLOGICA
        /// </summary>
        public Int32 IdSPD
        {
            get { return m_IdSPD; }
            set { m_IdSPD = value; OnPropertyChanged("IdSPD"); }
        }

        public String Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        /// <summary>
        /// Descrizione completa composta da [Codice + Descrizione]
        /// </summary>
        [JsonIgnore]
        public String DescrizioneCompleta
        {
            // The string is rebuilt on each read as code, space, description, trailing space.
            // Codice "A1" with Descrizione "Glicemia" gives "A1 Glicemia ". String.Format renders
            // a null Codice as empty, so a new instance (null code, empty description) gives two
            // spaces. The Codice and Descrizione setters notify only their own names, not this
            // one.
            get{return String.Format("{0} {1} ", m_Codice, m_Descrizione);}
        }

        /// <summary>
        /// Descrizione completa in formato [Descrizione [Codice]]
        /// </summary>
        [JsonIgnore]
        public String DescrizioneConCodice
        {
            // Uses the same inputs in the other order, with the code in brackets: "Glicemia [A1]".
            // A null Codice gives "Glicemia []". Being JsonIgnore, it is never written to JSON and
            // needs no setter.
            get { return String.Format("{0} [{1}]", m_Descrizione, m_Codice); }
        }

        /// <summary>
        /// Data dell'esame
        /// </summary>
        public DateTime Data
        {
            // This is a non-nullable DateTime, so an exam with no date set holds
            // default(DateTime), which equals DateTime.MinValue, never null.
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }

        /// <summary>
        /// Esito dell'esame
        /// </summary>
        public Nullable<Int16> Risultato
        {
            get { return m_Risultato; }
            set { m_Risultato = value; OnPropertyChanged("Risultato"); }
        }

        /// <summary>
        /// Descrizione/Referto dell'esame
        /// </summary>
        public String Referto
        {
            get { return m_Referto; }
            set { m_Referto = value; OnPropertyChanged("Referto"); }
        }

        public String Codice
        {
            get { return m_Codice; }
            set { m_Codice = value; OnPropertyChanged("Codice"); }
        }

        public String CodiceRegionale
        {
            get { return m_CodiceRegionale; }
            set { m_CodiceRegionale = value; OnPropertyChanged("CodiceRegionale"); }
        }

        /// <summary>
        /// Chiave esterna di Anagrafica
        /// </summary>
        public Int32 IdAna
        {
            // IdAna is non-nullable, like IdPrest and IdSPD, so an unset key reads as 0. The
            // optional keys IdCosto, IdEvento, IdScheda and EseguitoDa are nullable instead.
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        /// <summary>
        /// Chiave esterna di Q_Prestazioni
        /// </summary>
        public Int32 IdPrest
        {
            get { return m_IdPrest; }
            set { m_IdPrest = value; OnPropertyChanged("IdPrest"); }
        }

        /// <summary>
        /// Chiave esterna di costi
        /// </summary>
        public Nullable<Int32> IdCosto
        {
            get { return m_IdCosto; }
            set { m_IdCosto = value; OnPropertyChanged("IdCosto"); }
        }
        public Nullable<Int32> IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }
        public Nullable<Int16> PrestInterna
        {
            get { return m_PrestInterna; }
            set { m_PrestInterna = value; OnPropertyChanged("PrestInterna"); }
        }

        /// <summary>
        /// Chiave Esterna di Schede
        /// </summary>
        public Nullable<Int16> IdScheda
        {
            get { return m_IdScheda; }
            set { m_IdScheda = value; OnPropertyChanged("IdScheda"); }
        }

        /// <summary>
        /// Chiave Esterna di ANA_Correlati
        /// </summary>
        public Nullable<Int32> EseguitoDa
        {
            get { return m_EseguitoDa; }
            set { m_EseguitoDa = value; OnPropertyChanged("EseguitoDa"); }
        }

        

        /// <summary>
        /// This property and the seven after it carry JsonIgnore: Note, both prices,
        /// CodiceLANLETRA, CodReg, CostoPeriodo, Spiegazione and DescrOrigine. They are left out of
        /// Newtonsoft.Json output and are not filled from JSON input, so after a round trip they
        /// are null on a freshly created instance.
        /// </summary>
        [JsonIgnore]
        public String Note
        {
            get { return m_Note; }
            set { m_Note = value; OnPropertyChanged("Note"); }
        }

        [JsonIgnore]
        public Nullable<Decimal> Prezzo
        {
            get { return m_Prezzo; }
            set { m_Prezzo = value; OnPropertyChanged("Prezzo"); }
        }

        [JsonIgnore]
        public Nullable<Decimal> Prezzo2
        {
            get { return m_Prezzo2; }
            set { m_Prezzo2 = value; OnPropertyChanged("Prezzo2"); }
        }

        [JsonIgnore]
        public String CodiceLANLETRA 
        { 
            get { return m_CodiceLANLETRA; }
            set { m_CodiceLANLETRA = value; OnPropertyChanged("CodiceLANLETRA"); }
        }

        [JsonIgnore]
        public String CodReg
        { 
            get { return m_CodReg; }
            set { m_CodReg = value; OnPropertyChanged("CodReg"); }
        }

        [JsonIgnore]
        public String CostoPeriodo
        { 
            get { return m_CostoPeriodo; }
            set { m_CostoPeriodo = value; OnPropertyChanged("CostoPeriodo"); }
        }
        
        [JsonIgnore]
        public String Spiegazione 
        {
            get { return m_Spiegazione; }
            set { m_Spiegazione = value; OnPropertyChanged("Spiegazione"); }
        }
               
        [JsonIgnore]
        public String DescrOrigine
        {
            get { return m_DescrOrigine; }
            set { m_DescrOrigine = value; OnPropertyChanged("DescrOrigine"); }
        }

        /// <summary>
        /// Normalmente la visita specialistica è un type di prestazione a se stante, pertanto
        /// in questa proprietà verrà impostato true per le prestazioni di visita,
        /// false per le prestazioni strumentali.
        /// L'eventuale flag di visita degli esami strumentali viene gestida tramite l'oggetto
        /// peresa a parte: VisitSpecOfResult
        /// </summary>
        public Boolean IsVisitaSpecialistica
        { 
            // No code here ties this flag to HasVisita; each is set on its own, so any combination
            // of the two is possible.
            get { return m_IsVisitaSpecialistica; }
            set { m_IsVisitaSpecialistica = value; OnPropertyChanged("IsVisitaSpecialistica"); }
        }

        /// <summary>
        /// Indicazione della presenza della visita associata ad un esame strumentale
        /// </summary>
        public Boolean HasVisita
        { 
            // HasVisita starts false from the constructor. It answers a different question from
            // IsVisitaSpecialistica: whether a visit goes with an instrumental exam, rather than
            // whether the entry itself is a visit.
            get { return m_HasVisita; }
            set { m_HasVisita = value; OnPropertyChanged("HasVisita"); }
        }
        #endregion
    }
}
