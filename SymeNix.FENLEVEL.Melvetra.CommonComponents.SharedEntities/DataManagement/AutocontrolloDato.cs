/*
 * Represents one self-monitoring record with owner and record ids, a meter id, separate date and
 * time values, a type code, a numeric value, optional event, origin and comment codes, and a
 * synchronization state. Each setter stores the value and calls OnPropertyChanged with the
 * property name.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class AutocontrolloDato : BaseModel
    {
        private int m_IdAna;
        /// <summary>
        /// Non-nullable ints, shorts and DateTimes default to 0 or DateTime.MinValue when never
        /// assigned, so an unset record cannot be told apart from one that holds those values.
        /// </summary>
        public int IdAna
        {
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
            get { return m_IdAna; }
        }

        private int m_IdRec;
        public int IdRec
        {
            set { m_IdRec = value; OnPropertyChanged("IdRec"); }
            get { return m_IdRec; }
        }

        private string m_IdMeter;
        public string IdMeter
        {
            set { m_IdMeter = value; OnPropertyChanged("IdMeter"); }
            get { return m_IdMeter; }
        }

        /// <summary>
        /// Data and Time are two separate DateTime values; nothing here combines them or keeps
        /// their date parts consistent.
        /// </summary>
        private DateTime m_Data;
        public DateTime Data
        {
            set { m_Data = value; OnPropertyChanged("Data"); }
            get { return m_Data; }
        }

        private DateTime m_Time;
        public DateTime Time
        {
            set { m_Time = value; OnPropertyChanged("Time"); }
            get { return m_Time; }
        }

        private short m_IdDato;
        public short IdDato
        {
            set { m_IdDato = value; OnPropertyChanged("IdDato"); }
            get { return m_IdDato; }
        }

        private double m_Valore;
        public double Valore
        {
            set { m_Valore = value; OnPropertyChanged("Valore"); }
            get { return m_Valore; }
        }

        /// <summary>
        /// The nullable members use null for an absent value; Commento is a short? while Commento2
        /// is an int?, so the two do not share a range.
        /// </summary>
        private int? m_IdEvento;
        public int? IdEvento
        {
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
            get { return m_IdEvento; }
        }

        private short? m_IdOrigine;
        public short? IdOrigine
        {
            set { m_IdOrigine = value; OnPropertyChanged("IdOrigine"); }
            get { return m_IdOrigine; }
        }

        private short? m_Commento;
        public short? Commento
        {
            set { m_Commento = value; OnPropertyChanged("Commento"); }
            get { return m_Commento; }
        }

        private int? m_Commento2;
        public int? Commento2
        {
            set { m_Commento2 = value; OnPropertyChanged("Commento2"); }
            get { return m_Commento2; }
        }

        private int m_StatoSincronizzazione;
        public int StatoSincronizzazione
        {
            set { m_StatoSincronizzazione = value; OnPropertyChanged("StatoSincronizzazione"); }
            get { return m_StatoSincronizzazione; }
        }
    }
}
