/*
 * Two BaseModel entities. In AnagMultiCentro every property setter stores the value and then
 * passes the property's name to OnPropertyChanged, inherited from BaseModel. In AnagMulticentroLog
 * only Azione does so.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class AnagMultiCentro : BaseModel
    {
        private int m_ID;
        private int m_IdAna;
        private int m_IdLoginCreazione;
        private DateTime m_DataCreazione;
        private int m_Deleted;
        /// <summary>
        /// This backing field is public, so assigning it directly skips the OnPropertyChanged call
        /// that the Descrizione setter makes.
        /// </summary>
        public string m_Descrizione;

        public int ID
        {
            get { return m_ID; }
            // Each setter here notifies on every assignment, even when the new value equals the
            // stored one, because no comparison comes first.
            set
            {
                m_ID = value;
                OnPropertyChanged("ID");
            }
        }
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }
        public int IdLoginCreazione
        {
            get { return m_IdLoginCreazione; }
            set
            {
                m_IdLoginCreazione = value;
                OnPropertyChanged("IdLoginCreazione");
            }
        }
        public DateTime DataCreazione
        {
            get { return m_DataCreazione; }
            set
            {
                m_DataCreazione = value;
                OnPropertyChanged("DataCreazione");
            }
        }
        /// <summary>
        /// Deleted is an int rather than a bool, so any integer is stored as given.
        /// </summary>
        public int Deleted
        {
            get { return m_Deleted; }
            set
            {
                m_Deleted = value;
                OnPropertyChanged("Deleted");
            }
        }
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

    public class AnagMulticentroLog : BaseModel
    {
        /// <summary>
        /// IdLogin, Data and Descrizione are plain auto-properties, so changing them calls no
        /// OnPropertyChanged, unlike Azione.
        /// </summary>
        public int IdLogin { get; set; }

        public DateTime Data { get; set; }

        private int m_Azione;
        public int Azione
        {
            get { return m_Azione; }
            set
            {
                m_Azione = value;
                OnPropertyChanged("Azione");
            }
        }

        public string Descrizione { get; set; }

    }

}
