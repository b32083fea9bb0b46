/*
 * A plain record for a reason to cancel a CUP request, holding an optional id, a description and a
 * code, with no logic.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;


namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.GestioneRichiesteCUP
{
    public class CUPMotivoAnnullaRichiesta
    {
        public CUPMotivoAnnullaRichiesta()
        {

        }

        /// <summary>
        /// Nullable, so null means that no id has been set.
        /// </summary>
        public Int32? IdMotivo { get; set; }

        public String Descrizione { get; set; }

        public String Codice { get; set; }
    }
}
