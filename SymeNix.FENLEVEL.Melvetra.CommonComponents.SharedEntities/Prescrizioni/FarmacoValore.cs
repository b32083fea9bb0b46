/*
 * Holds one row of values keyed by IdPrescr, IdAna, IdPasto and IdFarm. The row carries a nullable
 * Valore, display texts such as Farmaco, NomePasto, Posologia and Motivazione, several codes, and
 * timing data in Orario, UsaOrario and FrequenzaAssunzione. Every property keeps its value in a
 * backing field and calls OnPropertyChanged with its own name on each set. There is no validation
 * and no logic between properties, so each value is stored exactly as given.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;


namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class FarmacoValore : BaseModel
    {
        /// <summary>
        /// Non-nullable numbers read 0 until they are assigned. The only nullable numbers are
        /// Valore, IdFM, TipoIns and Orario.
        /// </summary>
        private int m_IdPrescr;
        private int m_IdAna;
        private short m_IdPasto;
        private string m_NomePasto;
        private int m_IdFarm;
        /// <summary>
        /// Nullable, so a missing value is kept apart from a real 0.
        /// </summary>
        private double? m_Valore;
        private string m_Farmaco;
        private short m_Ordine;
        private string m_Posologia;
        private string m_PosologiaFarmaco;
        private int? m_IdFM;
        private string m_Motivazione;
        private string m_MotivazioneCompleta;
        private int m_IdModifica;

        private string m_CodicePA;
        private short? m_TipoIns;
        private string m_UM;


        /// <summary>
        /// These three fields are public. Code that writes them directly changes the value without
        /// the OnPropertyChanged call that the matching properties make.
        /// </summary>
        public short? m_Orario;
        public bool m_UsaOrario;
        public int m_FrequenzaAssunzione;
        private string m_CodiceGE;
        private string m_CodFarmaco;

        public FarmacoValore()
        {
            // The chained assignment runs right to left through each setter, so Motivazione,
            // PosologiaFarmaco and Posologia start as empty strings and each raises a notification
            // during construction. The other strings, such as Farmaco, NomePasto and
            // MotivazioneCompleta, start as null.
            Posologia = PosologiaFarmaco = Motivazione = string.Empty;
        }

        public int IdPrescr
        {
            get
            {
                return m_IdPrescr;
            }
            set
            {
                m_IdPrescr = value;
                OnPropertyChanged("IdPrescr");
            }
        }

        public int IdAna
        {
            get
            {
                return m_IdAna;
            }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public short IdPasto
        {
            get
            {
                return m_IdPasto;
            }
            set
            {
                m_IdPasto = value;
                OnPropertyChanged("IdPasto");
            }
        }

        public string NomePasto
        {
            get
            {
                return m_NomePasto;
            }
            set
            {
                m_NomePasto = value;
                OnPropertyChanged("NomePasto");
            }
        }

        public int IdFarm
        {
            get
            {
                return m_IdFarm;
            }
            set
            {
                m_IdFarm = value;
                OnPropertyChanged("IdFarm");
            }
        }

        /// <summary>
        /// Setting null is accepted and notifies like any other value.
        /// </summary>
        public double? Valore
        {
            get
            {
                return m_Valore;
            }
            set
            {
                m_Valore = value;
                OnPropertyChanged("Valore");
            }
        }

        public string Farmaco
        {
            get
            {
                return m_Farmaco;
            }
            set
            {
                m_Farmaco = value;
                OnPropertyChanged("Farmaco");
            }
        }

        public short Ordine
        {
            get
            {
                return m_Ordine;
            }
            set
            {
                m_Ordine = value;
                OnPropertyChanged("Ordine");
            }
        }

        /// <summary>
        /// Starts as an empty string from the constructor, but it can be set to null afterwards.
        /// </summary>
        public string Posologia
        {
            get
            {
                return m_Posologia;
            }
            set
            {
                m_Posologia = value;
                OnPropertyChanged("Posologia");
            }
        }

        /// <summary>
        /// Independent of Posologia: nothing here copies or combines the two texts.
        /// </summary>
        public string PosologiaFarmaco
        {
            get
            {
                return m_PosologiaFarmaco;
            }
            set
            {
                m_PosologiaFarmaco = value;
                OnPropertyChanged("PosologiaFarmaco");
            }
        }

        public int? IdFM
        {
            get
            {
                return m_IdFM;
            }
            set
            {
                m_IdFM = value;
                OnPropertyChanged("IdFM");
            }
        }

        public string Motivazione
        {
            get
            {
                return m_Motivazione;
            }
            set
            {
                m_Motivazione = value;
                OnPropertyChanged("Motivazione");
            }
        }

        /// <summary>
        /// Independent of Motivazione: setting one does not update the other.
        /// </summary>
        public string MotivazioneCompleta
        {
            get
            {
                return m_MotivazioneCompleta;
            }
            set
            {
                m_MotivazioneCompleta = value;
                OnPropertyChanged("MotivazioneCompleta");
            }
        }

        public int IdModifica
        {
            get
            {
                return m_IdModifica;
            }
            set
            {
                m_IdModifica = value;
                OnPropertyChanged("IdModifica");
            }
        }

        public string CodicePA
        {
            get
            {
                return m_CodicePA;
            }
            set
            {
                m_CodicePA = value;
                OnPropertyChanged("CodicePA");
            }
        }

        public short? TipoIns
        {
            get
            {
                return m_TipoIns;
            }
            set
            {
                m_TipoIns = value;
                OnPropertyChanged("TipoIns");
            }
        }

        public string UM
        {
            get
            {
                return m_UM;
            }
            set
            {
                m_UM = value;
                OnPropertyChanged("UM");
            }
        }

        /// <summary>
        /// Nullable, and not tied to UsaOrario by any code here; a value can be stored whatever
        /// UsaOrario holds.
        /// </summary>
        public short? Orario
        {
            get
            {
                return m_Orario;
            }
            set
            {
                m_Orario = value;
                OnPropertyChanged("Orario");
            }
        }

        /// <summary>
        /// Reads and writes the public field m_UsaOrario, so a direct write to that field shows up
        /// here without a notification.
        /// </summary>
        public bool UsaOrario
        {
            get
            {
                return m_UsaOrario;
            }
            set
            {
                m_UsaOrario = value;
                OnPropertyChanged("UsaOrario");
            }
        }

        /// <summary>
        /// Plain int with no range check: 0, a negative number or any other value is stored as
        /// given.
        /// </summary>
        public int FrequenzaAssunzione
        {
            get
            {
                return m_FrequenzaAssunzione;
            }
            set
            {
                m_FrequenzaAssunzione = value;
                OnPropertyChanged("FrequenzaAssunzione");
            }
        }

        public string CodiceGE
        {
            get
            {
                return m_CodiceGE;
            }
            set
            {
                m_CodiceGE = value;
                OnPropertyChanged("CodiceGE");
            }
        }

        /// <summary>
        /// Kept separate from IdFarm and Farmaco; nothing here keeps the three consistent.
        /// </summary>
        public string CodFarmaco
        {
            get
            {
                return m_CodFarmaco;
            }
            set
            {
                m_CodFarmaco = value;
                OnPropertyChanged("CodFarmaco");
            }
        }


    }
}
