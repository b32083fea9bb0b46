/*
 * One section with q_id, q_pr_id, a score, a name and an inline-created, non-null list of
 * NeuroQuadroItem. Only replacing that list calls OnPropertyChanged.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class NeuroQuadro : BaseModel
    {
        public int q_id { get; set; }
        public int q_pr_id { get; set; }
        public float q_totalscore { get; set; }
        public string q_nome { get; set; }

        private List<NeuroQuadroItem> m_QuadriItem = new List<NeuroQuadroItem>();
        public List<NeuroQuadroItem> QuadriItem
        {
            get { return m_QuadriItem; }
            set { m_QuadriItem = value; OnPropertyChanged("QuadriItem"); }
        }
    }
}
