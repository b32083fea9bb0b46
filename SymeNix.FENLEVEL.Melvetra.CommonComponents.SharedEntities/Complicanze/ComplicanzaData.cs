using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    /// <summary>
    /// One dated event of a complications record, with the flags shown beside it.
    /// </summary>
    public class ComplicanzaData : BaseModel
    {
        #region Properties

        private DateTime m_Data;
        /// <summary>
        /// Data della prestazione (eco, oculistica, etc.)
        /// </summary>
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        /// <summary>
        /// Int16, so scheda ids above 32767 do not fit.
        /// </summary>
        private Int16 m_IdScheda;
        /// <summary>
        /// Id della scheda di complicanze di cui stiamo nel dettaglio leggendo un evento specifico
        /// </summary>
        public Int16 IdScheda
        {
            get { return m_IdScheda; }
            set
            {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
            }
        }

        /// <summary>
        /// Null when no event id is known. The constructor sets it explicitly.
        /// </summary>
        private Int32? m_IdEvento;
        /// <summary>
        /// Id dell'evento
        /// </summary>
        public Int32? IdEvento
        {
            get { return m_IdEvento; }
            set
            {
                m_IdEvento = value;
                OnPropertyChanged("IdEvento");
            }
        }

        /// <summary>
        /// Se true allora la scheda con questo evento è legata alla scheda attualmente in visione delle complicanze, quindi riferisce la stessa persona e rappresenta (è parente di) la stessa evoluzione della malattia
        /// </summary>
        private bool m_IsSchedaParente;
        public bool IsSchedaParente
        {
            get { return m_IsSchedaParente; }
            set
            {
                m_IsSchedaParente = value;
                OnPropertyChanged("IsSchedaParente");
            }
        }

        /// <summary>
        /// True se questa scheda attuale di complicanze ha allegati associati
        /// </summary>
        private bool m_HasAllegati;
        public bool HasAllegati
        {
            get { return m_HasAllegati; }
            set
            {
                m_HasAllegati = value;
                OnPropertyChanged("HasAllegati");
            }
        }

        /// <summary>
        /// True se per questa scheda sono state compilate prestazioni parenti (Tabella 2 caso studiato imo)
        /// </summary>
        private bool m_HasVisitaSpecialistica;
        public bool HasVisitaSpecialistica
        {
            get { return m_HasVisitaSpecialistica; }
            set
            {
                m_HasVisitaSpecialistica = value;
                OnPropertyChanged("HasVisitaSpecialistica");
            }
        }

        /// <summary>
        /// Nel caso della tabella 1 andiamo a prendere l'ultimo stato in cui si trova il paziente: -2 non attivo, 0 prediabete, 3 dm1+, 4resistente
        /// </summary>
        private Int16? m_Stato;
        /// <summary>
        /// Stato al quale era il paziente in quel momento
        /// </summary>
        public Int16? Stato
        {
            get { return m_Stato; }
            set
            {
                m_Stato = value;
                OnPropertyChanged("Stato");
            }
        }
        #endregion

        /// <summary>
        /// Defaults are assigned through the properties, so each one raises a notification during
        /// construction.
        /// </summary>
        public ComplicanzaData()
        {
            IdEvento = null;
            IsSchedaParente = false;
            HasAllegati = false;
            HasVisitaSpecialistica = false;
            // -2 is the "not active" value in the field's list. A new instance therefore reads as
            // not active rather than having no value.
            Stato = -2; // Il campo dovrebbe essere obbligatorio ma non bisogna mai non avere un valore, se no si spacca lo xml!
        }
    }
}
