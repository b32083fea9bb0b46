/*
 * Holds one record as a set of fields, each exposed through a property whose setter stores the
 * value and then passes the property's own name to the OnPropertyChanged inherited from BaseModel.
 * The only logic is the read-only DataASchermo, which picks between the two date fields. Nullable
 * types mark values that may be absent. IdSDC, IdAna, IdScheda and Data always hold a value, which
 * is zero or default(DateTime) when never set. No setter validates or compares its input, so
 * assigning the same value again still calls OnPropertyChanged.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
    {
    public class AnamnesiRemota : BaseModel
        {
        #region Membri

        private int m_IdSDC;
        private int? m_IdCodice;
        private int m_IdAna;
        private int m_IdScheda;
        /// <summary>
        /// Non-nullable, so an instance never given a Data holds default(DateTime), and
        /// DataASchermo returns that when DataInizio is also null.
        /// </summary>
        private System.DateTime m_Data;
        private string m_Descrizione;
        private string m_Nota;
        private short? m_Permanente;
        private System.DateTime? m_DataFine;
        private System.DateTime? m_DataInizio;
        private int? m_IdEvento;

        #endregion


        #region public various

        public int IdSDC
            {
            get
                { return m_IdSDC; }
            set
                {
                m_IdSDC = value;
                OnPropertyChanged("IdSDC");
                }
            }
        public int? IdCodice
            {
            get
                { return m_IdCodice; }
            set
                {
                m_IdCodice = value;
                OnPropertyChanged("IdCodice");
                }
            }
        public int IdAna
            {
            get
                { return m_IdAna; }
            set
                {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
                }
            }
        public int IdScheda
            {
            get
                { return m_IdScheda; }
            set
                {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
                }
            }
        public System.DateTime Data
            {
            get
                { return m_Data; }
            set
                {
                m_Data = value;
                OnPropertyChanged("Data");
                }
            }
        /// <summary>
        /// Returns DataInizio when it has a value and falls back to Data otherwise, through the ??
        /// operator. Example: with DataInizio null and Data set to some day, it gives that day.
        /// Once DataInizio is set, that value is returned whatever Data holds.
        /// </summary>
        public System.DateTime DataASchermo
            {
            get { return m_DataInizio ?? m_Data; }
            }
        public string Descrizione
            {
            get
                { return m_Descrizione; }
            set
                {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
                }
            }
        public string Nota
            {
            get
                { return m_Nota; }
            set
                {
                m_Nota = value;
                OnPropertyChanged("Nota");
                }
            }
        /// <summary>
        /// A nullable short that is stored and returned exactly as given; the class puts no limit
        /// on its values.
        /// </summary>
        public short? Permanente
            {
            get
                { return m_Permanente; }
            set
                {
                m_Permanente = value;
                OnPropertyChanged("Permanente");
                }
            }
        public System.DateTime? DataFine
            {
            get
                { return m_DataFine; }
            set
                {
                m_DataFine = value;
                OnPropertyChanged("DataFine");
                }
            }
        public System.DateTime? DataInizio
            {
            get
                { return m_DataInizio; }
            set
                {
                m_DataInizio = value;
                OnPropertyChanged("DataInizio");
                }
            }
        public int? IdEvento
            {
            get
                { return m_IdEvento; }
            set
                {
                m_IdEvento = value;
                OnPropertyChanged("IdEvento");
                }
            }

        #endregion
        }
    }
