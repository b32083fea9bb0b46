/*
 * Groups the data series of a chart view: lists of glucose, insulin, Carboidrato and ScaricoDato
 * points, and four dictionaries mapping a double key to lists of Percentile points. With no
 * constructor, every member starts null until assigned, so readers must check for null before
 * iterating.
 */
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class Autocontrolli : BaseModel
    {
        private List<Glicemia> m_Glicemie;
        /// <summary>
        /// Notification is called only when a whole list is replaced; adding or removing items in
        /// place calls nothing, so a bound view will not see those edits.
        /// </summary>
        public List<Glicemia> Glicemie
        {
            set { m_Glicemie = value; OnPropertyChanged("Glicemie"); }
            get { return m_Glicemie; }
        }

        private List<Insulina> m_Insuline;
        public List<Insulina> Insuline
        {
            set { m_Insuline = value; OnPropertyChanged("Insuline"); }
            get { return m_Insuline; }
        }

        private List<Carboidrato> m_Carboidrati;
        public List<Carboidrato> Carboidrati
        {
            set { m_Carboidrati = value; OnPropertyChanged("Carboidrati"); }
            get { return m_Carboidrati; }
        }

        private List<ScaricoDato> m_Scarichi;
        public List<ScaricoDato> Scarichi
        {
            set { m_Scarichi = value; OnPropertyChanged("Scarichi"); }
            get { return m_Scarichi; }
        }

        private Dictionary<double, List<Percentile>> m_Percentili;
        /// <summary>
        /// Dictionary compares double keys by exact equality, so a key computed slightly
        /// differently, such as 0.1 + 0.2 against 0.3, does not find the same entry.
        /// </summary>
        public Dictionary<double, List<Percentile>> Percentili
        {
            set { m_Percentili = value; OnPropertyChanged("Percentili"); }
            get { return m_Percentili; }
        }

        private Dictionary<double, List<Percentile>> m_PercentiliCompared;
        /// <summary>
        /// The Compared and ModalWeek variants share the shape of Percentili and are assigned
        /// independently; nothing here fills one from another.
        /// </summary>
        public Dictionary<double, List<Percentile>> PercentiliCompared
        {
            set { m_PercentiliCompared = value; OnPropertyChanged("PercentiliCompared"); }
            get { return m_PercentiliCompared; }
        }

        private Dictionary<double, List<Percentile>> m_PercentiliModalWeek;
        public Dictionary<double, List<Percentile>> PercentiliModalWeek
        {
            set { m_PercentiliModalWeek = value; OnPropertyChanged("PercentiliModalWeek"); }
            get { return m_PercentiliModalWeek; }
        }

        private Dictionary<double, List<Percentile>> m_PercentiliModalWeekCompared;
        public Dictionary<double, List<Percentile>> PercentiliModalWeekCompared
        {
            set { m_PercentiliModalWeekCompared = value; OnPropertyChanged("PercentiliModalWeekCompared"); }
            get { return m_PercentiliModalWeekCompared; }
        }
    }
}
