/*
 * Holds the nullable percentages for a glucose-range dashboard tile and derives a combined figure
 * and a status from them. Every setter stores the value and then calls the base model's
 * OnPropertyChanged with the property name, even when the value is unchanged.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Utilities;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    /// <summary>
    /// Riquadro grafico per la visualizzazione percentuale dei range glicemici nell'arco temporale selezionato
    /// </summary>
    public class GlucoseRangeTile : BaseModel
    {
        /// <summary>
        /// The chained assignment runs the setters right to left, so each property starts null and
        /// goes through its own notification call.
        /// </summary>
        public GlucoseRangeTile() { Hyper = Hypo = NormalUp = NormalDown = InRange = null; }

        private int? m_Hyper;
        public int? Hyper
        {
            set { m_Hyper = value; OnPropertyChanged("Hyper"); }
            get { return m_Hyper; }
        }

        private int? m_NormalUp;
        public int? NormalUp
        {
            set { m_NormalUp = value; OnPropertyChanged("NormalUp"); }
            get { return m_NormalUp; }
        }

        private int? m_NormalDown;
        public int? NormalDown
        {
            set { m_NormalDown = value; OnPropertyChanged("NormalDown"); }
            get { return m_NormalDown; }
        }

        private int? m_Hypo;
        public int? Hypo
        {
            set { m_Hypo = value; OnPropertyChanged("Hypo"); }
            get { return m_Hypo; }
        }

        private int? m_InRange;
        public int? InRange
        {
            set { m_InRange = value; OnPropertyChanged("InRange"); }
            get { return m_InRange; }
        }

        [JsonIgnore]
        public int? Normal
        {
            // Adds NormalDown, NormalUp and InRange only when all three have values, e.g. 10 + 15
            // + 60 = 85; if any is null the result is null, and Hyper and Hypo take no part.
            get { return m_NormalDown.HasValue && NormalUp.HasValue && InRange.HasValue ? m_NormalDown + NormalUp + InRange : (int?)null; }
        }

        /// <summary>
        /// Stato receives the derived Normal, so it is handed null whenever any of the three parts
        /// is missing; neither derived value is serialized.
        /// </summary>
        [JsonIgnore]
        public TileStatus Stato { get { return DashboardUtil.GetStatoGlucoseRange(Normal); } }
    }
}
