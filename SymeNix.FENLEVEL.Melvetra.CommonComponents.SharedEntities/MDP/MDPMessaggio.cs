/*
 * A chat message that inherits the patient and audit fields from MDPBaseClass and adds its id,
 * recipient and specialty types, timestamp, text and a DataChat string.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MDP
{
    #region MDPMessaggio
    public class MDPMessaggio : MDPBaseClass
    {
        public Int32 IdMsg { get; set; }

        public TipoDestinatario TipoDestinatario { get; set; }

        public TipoSpecialistica TipoSpecialistica { get; set; }

        public DateTime Data { get; set; }

        public String Testo { get; set; }
        
        /// <summary>
        /// A string kept apart from the DateTime Data, and nothing in this class keeps the two
        /// consistent.
        /// </summary>
        public String DataChat { get; set; }
    }
    #endregion
}
