/*
 * Base point for chart series: a date, a time, a time-with-fasting value, a logbook date and a
 * numeric value, ordered by Data. It implements INotifyPropertyChanged itself rather than deriving
 * from BaseModel.
 */
using System;
using System.ComponentModel;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class ChartBase : IComparable, INotifyPropertyChanged
    {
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

        private DateTime m_TimeWithFasting;
        public DateTime TimeWithFasting
        {
            set { m_TimeWithFasting = value; OnPropertyChanged("TimeWithFasting"); }
            get { return m_TimeWithFasting; }
        }

        public TimeSpan TimeSpanWithFasting
        {
            // Offset from 1970-01-01: 1970-01-02 06:00 gives 1 day 6 hours, and an unset
            // DateTime.MinValue gives a large negative span; no notification is called when
            // TimeWithFasting changes.
            get { return TimeWithFasting.Subtract(new DateTime(1970, 1, 1));}
        }

        private DateTime m_DataLogbook;
        public DateTime DataLogbook
        {
            set { m_DataLogbook = value; OnPropertyChanged("DataLogbook"); }
            get { return m_DataLogbook; }
        }

        private double m_Valore;
        public double Valore
        {
            set { m_Valore = value; OnPropertyChanged("Valore"); }
            get { return m_Valore; }
        }

        public int CompareTo(object obj)
        {
            // Orders by Data alone, so sorting ignores Time; obj must be a non-null ChartBase, or
            // the cast or member access throws.
            return this.Data.CompareTo(((ChartBase)obj).Data);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string info)
        {
            // Raises nothing while no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
