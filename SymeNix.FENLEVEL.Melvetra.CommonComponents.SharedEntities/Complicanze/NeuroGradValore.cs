/*
 * A plain holder of four auto-properties; unlike the field-backed models nearby, it calls no
 * OnPropertyChanged when set.
 */
using System.ServiceModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class NeuroGradValore : BaseModel
    {
        public int grv_id { get; set; }
        public int grv_posizione { get; set; }
        public string grv_testo { get; set; }
        public float grv_score { get; set; }
    }
}
