/*
 * Links an IdEvento to an IdAna and IdED, with a start date, optional end and second start dates,
 * and integer Oscurato, StatoSincronizzazione and Letto values. Each setter stores its value and
 * reports the change by name through OnPropertyChanged. Nothing is derived or checked, so DataFine
 * may fall before DataInizio and the integer values may take any number.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    public class EventoAssociato : BaseModel
    {
        private Int32 m_IdAna;
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private Int32 m_IdED;
        public Int32 IdED
        {
            get { return m_IdED; }
            set
            {
                m_IdED = value;
                OnPropertyChanged("IdED");
            }
        }

        private Int32 m_IdEvento;
        public Int32 IdEvento
        {
            get { return m_IdEvento; }
            set
            {
                m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }

        private DateTime m_DataInizio;
        public DateTime DataInizio
        {
            get { return m_DataInizio; }
            set
            {
                m_DataInizio = value;
                OnPropertyChanged("DataInizio");
            }
        }

        /// <summary>
        /// Null stands for no end date, and the setter does not compare it with DataInizio.
        /// </summary>
        private DateTime? m_DataFine;
        public DateTime? DataFine
        {
            get { return m_DataFine; }
            set
            {
                m_DataFine = value;
                OnPropertyChanged("DataFine");
            }
        }

        /// <summary>
        /// This is Int32 rather than bool, so any integer is accepted, and this class gives no
        /// meaning to particular values.
        /// </summary>
        private Int32 m_Oscurato;
        public Int32 Oscurato
        {
            get { return m_Oscurato; }
            set
            {
                m_Oscurato = value;
                OnPropertyChanged("Oscurato");
            }
        }

        private Int32 m_StatoSincronizzazione;
        public Int32 StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set
            {
                m_StatoSincronizzazione = value;
                OnPropertyChanged("StatoSincronizzazione");
            }
        }

        /// <summary>
        /// This is separate from DataInizio, and no setter copies one into the other.
        /// </summary>
        private DateTime? m_DataInizio2;
        public DateTime? DataInizio2
        {
            get { return m_DataInizio2; }
            set
            {
                m_DataInizio2 = value;
                OnPropertyChanged("DataInizio2");
            }
        }

        /// <summary>
        /// The backing field is public, so code that writes m_Letto directly skips the change
        /// report that Letto's setter makes.
        /// </summary>
        public int m_Letto;
        public int Letto
        {
            get { return m_Letto; }
            set
            {
                m_Letto = value;
                OnPropertyChanged("Letto");
            }
        }
    }
}
