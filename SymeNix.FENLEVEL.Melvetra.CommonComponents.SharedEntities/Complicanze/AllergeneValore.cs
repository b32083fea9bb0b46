using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    /// <summary>
    /// Un allergene con eventualmente valore di riferimento
    /// </summary>
    public class AllergeneValore : BaseModel
    {
        #region Properties

        private int m_IdAllergene;
        /// <summary>
        /// Id dell'allergene (chiave)
        /// </summary>
        public int IdAllergene
        {
            get { return m_IdAllergene; }
            set
            {
                m_IdAllergene = value;
                OnPropertyChanged("IdAllergene");
            }
        }

        /// <summary>
        /// May hold free text, so it cannot be relied on as a lookup key.
        /// </summary>
        private string m_Codice;
        /// <summary>
        /// Codice, può contenere anche solo testo non ancora codificato
        /// </summary>
        public string Codice
        {
            get { return m_Codice; }
            set
            {
                m_Codice = value;
                OnPropertyChanged("Codice");
            }
        }

        /// <summary>
        /// This is a copy of the text. Changing Codice does not refresh it.
        /// </summary>
        private string m_Descrizione;
        /// <summary>
        /// Descrizione del codice, per avere un riferimento senza cercarlo sul database
        /// </summary>
        public string Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        /// <summary>
        /// IdFarm and IdAlim are non-nullable ints, so a link that was never set reads as 0. Each
        /// is meaningful only for its own kind of group, so the other one is expected to stay
        /// unused.
        /// </summary>
        private int m_IdFarm;
        /// <summary>
        /// Id farmaco associato, solo per i gruppi Farmaci hanno un significato, rimanda alla tabella SCHEDE_BASE dove i farmaci fanno parte della tabella AIFA
        /// </summary>
        public int IdFarm
        {
            get { return m_IdFarm; }
            set
            {
                m_IdFarm = value;
                OnPropertyChanged("IdFarm");
            }
        }

        private int m_IdAlim;
        /// <summary>
        /// Id dell'alimento associato, solo per i gruppi Alimenti hanno un significato, rimanda alla tabella SCHEDE_BASE, gli alimenti fanno partea della tabella Generale
        /// </summary>
        public int IdAlim
        {
            get { return m_IdAlim; }
            set
            {
                m_IdAlim = value;
                OnPropertyChanged("IdAlim");
            }
        }

        private int m_IdGruppo;
        /// <summary>
        /// Id del gruppo di appartenenza
        /// </summary>
        public int IdGruppo
        {
            get { return m_IdGruppo; }
            set
            {
                m_IdGruppo = value;
                OnPropertyChanged("IdGruppo");
            }
        }

        /// <summary>
        /// Null means no reference value was given, which differs from 0. As a short, it holds
        /// -32768 to 32767.
        /// </summary>
        private short? m_Valore;
        /// <summary>
        /// Valore di riferimento dell'allergene
        /// </summary>
        public short? Valore
        {
            get { return m_Valore; }
            set
            {
                m_Valore = value;
                OnPropertyChanged("Valore");
            }
        }

        /// <summary>
        /// IdAna, IdSPD and IdGruppo repeat the ids of the containing group. Nothing here keeps
        /// them equal.
        /// </summary>
        private int m_IdAna;
        /// <summary>
        /// Id dell'anagrafica del paziente a cui si riferisce questo valore
        /// </summary>
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private int m_IdSPD;
        /// <summary>
        /// Id delle prestazioni di medicina del territorio a cui fa riferimento questo valore
        /// </summary>
        public int IdSPD
        {
            get { return m_IdSPD; }
            set
            {
                m_IdSPD = value;
                OnPropertyChanged("IdSPD");
            }
        }
        #endregion

    }
}
