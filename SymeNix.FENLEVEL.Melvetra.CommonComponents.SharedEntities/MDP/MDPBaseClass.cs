/*
 * Common fields inherited by MDPMessaggio, MDPPaziente and MDPQuestionario: the patient id, name,
 * birth date, code, an optional index, a Visualizzato flag, and who entered the record and when.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    #region MDPBaseClass
    public class MDPBaseClass
    {
        public Int32 IdAna { get; set; }

        public String Cognome { get; set; }

        public String Nome { get; set; }

        /// <summary>
        /// DDN and DataInput are non-nullable, so they read DateTime.MinValue when unset.
        /// </summary>
        public DateTime DDN { get; set; }

        public String Codice { get; set; }

        public Int32? Indice { get; set; }

        public Int16 Visualizzato { get; set; }

        public Int32 IdLoginInput { get; set; }

        public DateTime DataInput { get; set; }
    }
    #endregion
}
