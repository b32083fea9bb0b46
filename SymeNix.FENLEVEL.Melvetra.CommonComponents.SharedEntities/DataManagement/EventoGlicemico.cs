/*
 * Holds one record with IdAna, IdRec, a string IdMeter, an IdDato with its Descr, a date with a
 * separate Int16 Ora, a nullable Valore and IdEvento, and several Int32 codes. Every setter stores
 * the value and raises the notification named after its property, with no validation or
 * cross-field checks. On a new instance the non-nullable numbers are 0, the strings null and Data
 * is DateTime.MinValue, while Valore and IdEvento stay null.
 */
using System;
using _Core = SymeNix.FENLEVEL.Melvetra.CommonComponents.Core;

using _D = SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement;
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class EventoGlicemico : _Core.BaseClasses.BaseModel
    {
        #region Campi
        private Int32 m_IdAna;
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            { 
                m_IdAna = value;
                this.OnPropertyChanged("IdAna");
            }
        }

        private Int32 m_IdRec;
        public Int32 IdRec
        {
            get { return m_IdRec; }
            set
            { 
                m_IdRec = value;
                this.OnPropertyChanged("IdRec");
            }
        }

        private String m_IdMeter;
        /// <summary>
        /// Unlike the other identifiers here, this one is a String and may be null or empty.
        /// </summary>
        public String IdMeter
        {
            get { return m_IdMeter; }
            set
            { 
                m_IdMeter = value;
                this.OnPropertyChanged("IdMeter");
            }
        }

        private Int32 m_IdDato;
        public Int32 IdDato
        {
            get { return m_IdDato; }
            set
            { 
                m_IdDato = value;
                this.OnPropertyChanged("IdDato");
            }
        }

        private String m_Descr;
        public String Descr
        {
            get { return m_Descr; }
            set
            { 
                m_Descr = value;
                this.OnPropertyChanged("Descr");
            }
        }

        private DateTime m_Data;
        /// <summary>
        /// Data and Ora are stored separately. Nothing here combines them or keeps Ora within any
        /// range.
        /// </summary>
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                this.OnPropertyChanged("Data");
            }
        }

        private Int16 m_Ora;
        public Int16 Ora
        {
            get { return m_Ora; }
            set
            { 
                m_Ora = value;
                this.OnPropertyChanged("Ora");
            }
        }

        private Int32? m_Valore;
        /// <summary>
        /// Nullable, so a record can exist with no value; a stored 0 is distinct from null.
        /// </summary>
        public Int32? Valore
        {
            get { return m_Valore; }
            set
            { 
                m_Valore = value;
                this.OnPropertyChanged("Valore");
            }
        }

        private Int32? m_IdEvento;
        public Int32? IdEvento
        {
            get { return m_IdEvento; }
            set
            { 
                m_IdEvento = value;
                this.OnPropertyChanged("IdEvento");
            }
        }

        private Int32 m_IdOrigine;
        public Int32 IdOrigine
        {
            get { return m_IdOrigine; }
            set
            { 
                m_IdOrigine = value;
                this.OnPropertyChanged("IdOrigine");
            }
        }

        private Int32 m_Commento;
        /// <summary>
        /// Commento and Commento2 are Int32 codes, not text, and their meanings are not defined in
        /// this class.
        /// </summary>
        public Int32 Commento
        {
            get { return m_Commento; }
            set
            { 
                m_Commento = value;
                this.OnPropertyChanged("Commento");
            }
        }

        private Int32 m_Commento2;
        public Int32 Commento2
        {
            get { return m_Commento2; }
            set
            { 
                m_Commento2 = value;
                this.OnPropertyChanged("Commento2");
            }
        }

        private Int32 m_StatoSincronizzazione;
        /// <summary>
        /// An integer state code; no set of allowed values is enforced here.
        /// </summary>
        public Int32 StatoSincronizzazione
        {
            get { return m_StatoSincronizzazione; }
            set
            { 
                m_StatoSincronizzazione = value;
                this.OnPropertyChanged("StatoSincronizzazione");
            }
        }
        #endregion
    }
}
