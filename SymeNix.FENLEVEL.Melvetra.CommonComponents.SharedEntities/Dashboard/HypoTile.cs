using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    /// <summary>
    /// Riquadro grafico per la visualizzazione e il confronto periodico degli eventi ipoglicemici.
    /// </summary>
    public class HypoTile : BaseModel
    {
        /// <summary>
        /// All figures start null, which stays distinct from a zero count.
        /// </summary>
        public HypoTile() { EventsNum = EventsPerMonth = SevereNum = LowestValue = null; }

        private double? m_SevereNum;
        /// <summary>
        /// Numero di giorni che hanno sforato per ipoglicemia
        /// </summary>
        public double? SevereNum
        {
            set { m_SevereNum = value; OnPropertyChanged("SevereNum"); }
            get { return m_SevereNum; }
        }

        private double? m_LowestValue;
        /// <summary>
        /// Valore della glicemia più bassa di ipoglicemia del periodo
        /// </summary>
        public double? LowestValue
        {
            set { m_LowestValue = value; OnPropertyChanged("LowestValue"); }
            get { return m_LowestValue; }
        }

        private double? m_EventsNum;
        /// <summary>
        /// Numero di eventi avvenuti nel periodo
        /// </summary>
        public double? EventsNum
        {
            set { m_EventsNum = value; OnPropertyChanged("EventsNum"); }
            get { return m_EventsNum; }
        }

        private double? m_EventsPerMonth;
        /// <summary>
        /// Change notification fires on every assignment, even when the value is unchanged.
        /// </summary>
        public double? EventsPerMonth
        {
            set { m_EventsPerMonth = value; OnPropertyChanged("EventsPerMonth"); }
            get { return m_EventsPerMonth; }
        }

        /// <summary>
        /// Fixed at 30 on every instance. JsonIgnore keeps it out of serialized data.
        /// </summary>
        [JsonIgnore]
        public short EVENTS_MINUTES_INTERVAL { get { return 30; } }
    }
}
