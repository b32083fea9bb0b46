/*
 * A questionnaire record built on MDPBaseClass. It holds its type and specialty, an optional date
 * and score, an alert flag with its message, the attached measurements, and scheduling fields for
 * the next fill-in.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    #region MDPQuestionario
    public class MDPQuestionario : MDPBaseClass
    {
        public Int32 IdMDPQ { get; set; }

        public TipoQuestionario Tipo { get; set; }

        public TipoSpecialistica TipoSpecialistica { get; set; }

        public DateTime? Data { get; set; }

        public Double? Score { get; set; }

        public Int16 Alert { get; set; }

        public String AlertMessage { get; set; }

        /// <summary>
        /// Not initialized here, so it is null until measurements are assigned.
        /// </summary>
        public List<MDPMisurazione> Misurazioni { get; set; }

        public String Descrizione { get; set; }

        public Int16? Frequenza { get; set; }

        /// <summary>
        /// GiorniProssimaCompilazione is a number and ProssimaCompilazione is a string. This class
        /// derives neither of them from Frequenza or Data, so whoever fills them must keep them
        /// consistent.
        /// </summary>
        public Int16? GiorniProssimaCompilazione { get; set; }

        public String ProssimaCompilazione { get; set; }

        public Boolean ShowReminder { get; set; }
    }
    #endregion
}
