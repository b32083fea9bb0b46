/*
 * Holds an event for an IdAna and IdED: a start date, optional end and second start dates, an
 * optional ChiusuraGiorni and a Descrizione. Each setter stores its value and reports the change
 * by name through OnPropertyChanged, and no property is computed from the others.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    public class EventoClient : BaseModel
    {
        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        private int m_IdED;
        public int IdED
        {
            get { return m_IdED; }
            set
            {
                m_IdED = value;
                OnPropertyChanged("IdED");
            }
        }

        /// <summary>
        /// This is int? here, while Evento holds ChiusuraGiorni as Int16?, so copying a value from
        /// this class into Evento needs a narrowing cast.
        /// </summary>
        private int? m_ChiusuraGiorni;
        public int? ChiusuraGiorni
        {
            get { return m_ChiusuraGiorni; }
            set
            {
                m_ChiusuraGiorni = value;
                OnPropertyChanged("ChiusuraGiorni");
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
        /// This is independent of DataInizio and DataFine and is stored on its own.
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
    }
}
