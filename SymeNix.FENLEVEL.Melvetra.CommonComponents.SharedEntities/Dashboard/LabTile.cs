/*
 * Backs a lab-exam dashboard tile: a collection of reminders plus counts of exams taken and exams
 * due, from which a completion status is derived on every read.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    public class LabTile : BaseModel
    {
        public LabTile()
        {
            // The reminder collection starts empty while both counts start null; EsamiLaboratorio
            // is an auto-property, so replacing it calls no notification.
            EsamiLaboratorio = new ObservableCollection<Reminder>();
            EsamiDaSostenere = EsamiSostenuti = null;
        }

        public ObservableCollection<Reminder> EsamiLaboratorio { get; set; }

        private int? m_EsamiSostenuti;
        public int? EsamiSostenuti
        {
            set { m_EsamiSostenuti = value; OnPropertyChanged("EsamiSostenuti"); }
            get { return m_EsamiSostenuti; }
        }

        private int? m_EsamiDaSostenere;
        public int? EsamiDaSostenere
        {
            set { m_EsamiDaSostenere = value; OnPropertyChanged("EsamiDaSostenere"); }
            get { return m_EsamiDaSostenere; }
        }

        [JsonIgnore]
        public TileStatus Stato
        {
            get
            {
                // A null or zero due count fails this lifted comparison and yields
                // NoEsamiDaSostenere, which also keeps the division below from dividing by zero.
                if (EsamiDaSostenere > 0)
                {
                    // Integer division truncates: 17 of 21 gives 80 and Alert, 9 of 10 gives 90
                    // and Plus, 4 of 10 gives 40 and Undefined; a null taken count gives null,
                    // failing every test and falling to Undefined.
                    int? percentoCompleamento = (EsamiSostenuti * 100 / EsamiDaSostenere);
                    if (percentoCompleamento > 80) return TileStatus.Plus;
                    else if (percentoCompleamento >= 50 && percentoCompleamento <= 80) return TileStatus.Alert;
                    else return TileStatus.Undefined;
                }
                else return TileStatus.NoEsamiDaSostenere;
            }
        }
    }
}
