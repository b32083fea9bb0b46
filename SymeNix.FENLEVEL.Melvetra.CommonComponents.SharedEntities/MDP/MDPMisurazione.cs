/*
 * One measurement with its TipoMisurazione, time, numeric value, Int16 Alert and description.
 * MDPQuestionario holds a list of these in Misurazioni.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    #region MDPMisurazione
    public class MDPMisurazione
    {
        public TipoMisurazione Tipo { get; set; }

        public DateTime Data { get; set; }

        public Double Valore { get; set; }

        public Int16 Alert { get; set; }

        public String Descrizione { get; set; }
    }
    #endregion
}
