/*
 * One item with ids, a position and a name, plus four grv_ fields named and typed like those of
 * NeuroGradValore. It also holds a list of NeuroGradValore and a NeuroQuadroItemValori record.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class NeuroQuadroItem : BaseModel
    {
        public int q_pr_id { get; set; }
        public int qi_q_id { get; set; }
        public int qi_id { get; set; }
        public int qi_posizione { get; set; }
        public string qi_nome { get; set; }
        public int grv_id { get; set; }
        public int grv_posizione { get; set; }
        public string grv_testo { get; set; }
        public float grv_score { get; set; }
        /// <summary>
        /// GradValori is not initialized, unlike Quadri and QuadriItem on the types above it, so it
        /// is null until assigned.
        /// </summary>
        public List<NeuroGradValore> GradValori { get; set; }

        /// <summary>
        /// This is null on a new item. The field name says Quadri, but the notification uses the
        /// property name QuadroItemValori.
        /// </summary>
        private NeuroQuadroItemValori m_QuadriItemValori;        
        public NeuroQuadroItemValori QuadroItemValori
        {
            get { return m_QuadriItemValori; }
            set { m_QuadriItemValori = value; OnPropertyChanged("QuadroItemValori"); }
        }
    }
}
