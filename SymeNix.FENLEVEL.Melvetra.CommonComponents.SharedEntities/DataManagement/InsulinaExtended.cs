/*
 * Extends an insulin point with an optional second date and derives the span between the two
 * dates.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class InsulinaExtended : Insulina
    {
        public InsulinaExtended() { }

        private DateTime? m_Data2;
        public DateTime? Data2
        {
            set { m_Data2 = value; OnPropertyChanged("Data2"); }
            get { return m_Data2; }
        }

        public TimeSpan? Durata
        {
            get
            {
                // Data2 minus Data, e.g. 08:00 to 10:30 gives 2:30; null when Data2 is unset,
                // negative when Data2 is earlier.
                var data2 = Data2;
                var data = Data;
                return data2 == null ? (TimeSpan?)null : data2 - data;
            }
        }
    }
}
