/*
 * Holds five values whose setters store the value and then call the inherited OnPropertyChanged
 * with the property's name, and derives two read-only flags from Eccesso.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class DietistaEccessoInsufficienza : BaseModel
    {
        private int m_IdAna;
        private DateTime m_Data;
        private short m_IdScheda;
        private int m_Codice;
        private int m_Eccesso;

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }

        public short IdScheda
        {
            get { return m_IdScheda; }
            set { m_IdScheda = value; OnPropertyChanged("IdScheda"); }
        }

        public int Codice
        {
            get { return m_Codice; }
            set { m_Codice = value; OnPropertyChanged("Codice"); }
        }

        /// <summary>
        /// Read as a flag: any nonzero value, such as 1 or -3, makes IsEccesso true, and only zero
        /// makes IsInsufficienza true.
        /// </summary>
        public int Eccesso
        {
            get { return m_Eccesso; }
            set { m_Eccesso = value; OnPropertyChanged("Eccesso"); }
        }

        /// <summary>
        /// Always the opposite of IsInsufficienza; neither flag calls OnPropertyChanged itself,
        /// only the Eccesso setter does.
        /// </summary>
        public bool IsEccesso
        {
            get { return (Eccesso != 0); }
        }

        public bool IsInsufficienza
        {
            get { return (Eccesso == 0); }
        }
    }
}
