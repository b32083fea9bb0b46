using System;
using System.ServiceModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    /// <summary>
    /// Grades and scores of one item in an assessment, split into left, right and global.
    /// </summary>
    public class NeuroQuadroItemValori : BaseModel
    {
        public int id { get; set; }
        public int Ind_id { get; set; }
        public int qi_id { get; set; }
        public int posizione { get; set; }

        
        /// <summary>
        /// Nullable, so "no grade chosen" is kept apart from a grade id.
        /// </summary>
        private Nullable<int> m_grv_id_sx;
        /// <summary>
        /// Valore del grado di set_qi_2_sx
        /// </summary>
        public Nullable<int> grv_id_sx
        {
            get { return m_grv_id_sx; }
            set { m_grv_id_sx = value; OnPropertyChanged("grv_id_sx"); }
        }
        
        private Nullable<int> m_grv_id_dx;
        /// <summary>
        /// Valore del grado di set_qi_2_dx
        /// </summary>
        public Nullable<int> grv_id_dx
        {
            get { return m_grv_id_dx; }
            set { m_grv_id_dx = value; OnPropertyChanged("grv_id_dx"); }
        }
        
        private Nullable<int> m_grv_id_glob;
        /// <summary>
        /// Valore del grado di set_qi_2_glob
        /// </summary>
        public Nullable<int> grv_id_glob
        {
            get { return m_grv_id_glob; }
            set { m_grv_id_glob = value; OnPropertyChanged("grv_id_glob"); }
        }
        
        /// <summary>
        /// Float scores. Null means not scored, which is different from a score of 0.
        /// </summary>
        private Nullable<float> m_score_sx;
        /// <summary>
        /// Valore del grado di set_qi_2_sx_score
        /// </summary>
        public Nullable<float> score_sx
        {
            get { return m_score_sx; }
            set { m_score_sx = value; OnPropertyChanged("score_sx"); }
        }
        
        private Nullable<float> m_score_dx;
        /// <summary>
        /// Valore del grado di set_qi_2_dx_score
        /// </summary>
        public Nullable<float> score_dx
        {
            get { return m_score_dx; }
            set { m_score_dx = value; OnPropertyChanged("score_dx"); }
        }

        private Nullable<float> m_score_glob;
        /// <summary>
        /// Valore del grado di set_qi_2_glob_score
        /// </summary>
        public Nullable<float> score_glob
        {
            get { return m_score_glob; }
            set { m_score_glob = value; OnPropertyChanged("score_glob"); }
        }
    }
}
