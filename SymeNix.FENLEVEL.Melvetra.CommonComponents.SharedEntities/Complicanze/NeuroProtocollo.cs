/*
 * A scored protocol with an id, several float totals, names and a list of NeuroQuadro sections.
 * Only Quadri is field-backed and calls OnPropertyChanged; the other members are plain
 * auto-properties.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class NeuroProtocollo : BaseModel
    {
        public int pr_id { get; set; }
        public float pr_patologico { get; set; }
        public float pr_totalscore { get; set; }
        public float totalscoredx { get; set; }
        public float totalscoresx { get; set; }
        public float totalscoreglob { get; set; }
        public string pr_des_estesa { get; set; }
        public string pr_nome { get; set; }
        public string pr_des_stampa { get; set; }

        /// <summary>
        /// Initialized inline, so a new protocol has an empty, non-null list. Adding to a List
        /// raises no change event; only replacing it does.
        /// </summary>
        private List<NeuroQuadro> m_Quadri = new List<NeuroQuadro>();
        public List<NeuroQuadro> Quadri
        {
            get { return m_Quadri; }
            set { m_Quadri = value; OnPropertyChanged("Quadri"); }
        }
    }
}
