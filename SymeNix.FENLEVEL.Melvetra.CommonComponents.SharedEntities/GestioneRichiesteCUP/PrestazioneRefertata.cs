/*
 * Minimal record linking an IdCPD to its enumErogatoPrest delivery value and its
 * enumStatoRichPrestaz request status.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.GestioneRichiesteCUP
{
    public class PrestazioneRefertata
    {
        public PrestazioneRefertata()
        {

        }

        /// <summary>
        /// Non-nullable, so an unset instance reads 0 here.
        /// </summary>
        public Int32 IdCPD { get; set; }

        public enumErogatoPrest Erogata { get; set; }

        public enumStatoRichPrestaz StatoPrest { get; set; }
    }
}
