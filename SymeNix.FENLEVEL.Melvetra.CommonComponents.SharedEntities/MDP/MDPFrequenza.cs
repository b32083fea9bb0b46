/*
 * Records a patient's Frequenza and Obbligatorio values for one TipoQuestionario, together with
 * who entered the record and when.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    #region MDPFrequenza
    public class MDPFrequenza
    {
        public Int32 IdAna { get; set; }

        public TipoQuestionario Tipo { get; set; }

        /// <summary>
        /// Frequenza and Obbligatorio are Int16 values, and this class attaches no unit or range to
        /// them.
        /// </summary>
        public Int16 Frequenza { get; set; }

        public Int16 Obbligatorio { get; set; }

        public Int32 IdLoginInput { get; set; }

        public DateTime DataInput { get; set; }           
    }
    #endregion
}
