/*
 * One severe hypoglycaemia episode row. It carries the same IdAna, IdScheda and Data fields as
 * Ipoglicemia, plus the episode date, a count, four nullable coded values and a note. Every setter
 * stores its field and calls OnPropertyChanged with the property name. Ipoglicemia holds a
 * collection of these rows.
 */
using System;
using System.ServiceModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Base;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class IpoglicemiaGrave : BaseModel
    {
        #region Members
        private int m_IdAna;
        private short m_IdScheda;
        private DateTime m_Data;
        /// <summary>
        /// N_IpoGrave is non-nullable here, unlike Ipoglicemia.N_IpoGrave, so an unset count reads
        /// 0 rather than null.
        /// </summary>
        private short m_N_IpoGrave;
        /// <summary>
        /// Data and Data_Episodio are separate non-nullable dates; either one left unset holds
        /// DateTime.MinValue.
        /// </summary>
        private DateTime m_Data_Episodio;
        /// <summary>
        /// Occorso, Soccorso, Esito and Sequela are nullable, so 0 and null stay distinct for each
        /// of them.
        /// </summary>
        private Nullable<short> m_Occorso;
        private Nullable<short> m_Soccorso;
        private Nullable<short> m_Esito;
        private Nullable<short> m_Sequela;
        private String m_Nota;
        #endregion

        #region Properties
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        public short IdScheda
        {
            get { return m_IdScheda; }
            set { m_IdScheda = value; OnPropertyChanged("IdScheda"); }
        }

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }

        public short N_IpoGrave
        {
            get { return m_N_IpoGrave; }
            set { m_N_IpoGrave = value; OnPropertyChanged("N_IpoGrave"); }
        }

        public DateTime Data_Episodio
        {
            get { return m_Data_Episodio; }
            set { m_Data_Episodio = value; OnPropertyChanged("Data_Episodio"); }
        }

        public Nullable<short> Occorso 
        {
            get { return m_Occorso; }
            set { m_Occorso = value; OnPropertyChanged("Occorso"); }
        }
        public Nullable<short> Soccorso 
        {
            get { return m_Soccorso; }
            set { m_Soccorso = value; OnPropertyChanged("Soccorso"); }
        }
        public Nullable<short> Esito 
        {
            get { return m_Esito; }
            set { m_Esito = value; OnPropertyChanged("Esito"); }
        }
        public Nullable<short> Sequela 
        {
            get { return m_Sequela; }
            set { m_Sequela = value; OnPropertyChanged("Sequela"); }
        }
        
        public String Nota 
        {
            get { return m_Nota; }
            set { m_Nota = value; OnPropertyChanged("Nota"); }
        }
        #endregion
    }
}
