/*
 * Holds one ReminderFollowup record as a flat notifying model: IdAna, IdScheda, IdDato, IdRTD, a
 * Descrizione, an optional Ordine, an optional Followup and the EsamiCorrelati string. Every
 * property stores into its private field and calls OnPropertyChanged with its own name, with no
 * validation or derived values. There is no constructor, so the ids start at 0, and Descrizione,
 * EsamiCorrelati, Ordine and Followup start null.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class ReminderFollowup : BaseModel
    {
        private int m_IdAna;
        public int IdAna
        {
            get
            {
                return this.m_IdAna;
            }

            set
            {
                this.m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private short m_IdScheda;
        public short IdScheda
        {
            get
            {
                return this.m_IdScheda;
            }

            set
            {
                this.m_IdScheda = value;
                OnPropertyChanged("IdScheda");
            }
        }

        private int m_IdDato;
        public int IdDato
        {
            get
            {
                return this.m_IdDato;
            }

            set
            {
                this.m_IdDato = value;
                OnPropertyChanged("IdDato");
            }
        }

        private int m_IdRTD;
        public int IdRTD
        {
            get
            {
                return this.m_IdRTD;
            }

            set
            {
                this.m_IdRTD = value;
                OnPropertyChanged("IdRTD");
            }
        }

        private string m_Descrizione;
        public string Descrizione
        {
            get
            {
                return this.m_Descrizione;
            }

            set
            {
                this.m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }

        private short? m_Ordine;
        public short? Ordine
        {
            get
            {
                return this.m_Ordine;
            }

            set
            {
                this.m_Ordine = value;
                OnPropertyChanged("Ordine");
            }
        }

        private short? m_Followup;
        /// <summary>
        /// This class only stores the value. Reminder has its own Followup of the same nullable
        /// short type, which it reads as a month count and where -1 makes Warning null.
        /// </summary>
        public short? Followup
        {
            get
            {
                return this.m_Followup;
            }

            set
            {
                this.m_Followup = value;
                OnPropertyChanged("Followup");
            }
        }

        private string m_EsamiCorrelati;
        /// <summary>
        /// Held as a single string, not a collection, and this class neither parses nor splits it.
        /// </summary>
        public string EsamiCorrelati
        {
            get
            {
                return this.m_EsamiCorrelati;
            }

            set
            {
                this.m_EsamiCorrelati = value;
                OnPropertyChanged("EsamiCorrelati");
            }
        }
    }
}
