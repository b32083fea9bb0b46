/*
 * Holds a note tied to an IdAna, made of Testo, a short Livello, a Data and a Login; each setter
 * stores the value and then calls OnPropertyChanged with that property's name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class Nota : BaseModel
    {
        private int m_IdAna;
        private string m_Testo;
        /// <summary>
        /// Livello and Data are value types, so an unset note reads 0 and DateTime.MinValue rather
        /// than null. Testo and Login can be null.
        /// </summary>
        private short m_Livello;
        private DateTime m_Data;
        private string m_Login;

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        public string Testo
        {
            get { return m_Testo; }
            set { m_Testo = value; OnPropertyChanged("Testo"); }
        }
        public short Livello
        {
            get { return m_Livello; }
            set { m_Livello = value; OnPropertyChanged("Livello"); }
        }
        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
        public string Login
        {
            get { return m_Login; }
            set { m_Login = value; OnPropertyChanged("Login"); }
        }

    }
}
