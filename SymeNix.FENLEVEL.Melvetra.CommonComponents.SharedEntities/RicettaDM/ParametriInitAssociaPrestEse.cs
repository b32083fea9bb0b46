/*
 * Carries a list of EsenzioniTipologia and an AssociaPrestEse together; both start null until
 * assigned.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class ParametriInitAssociaPrestEse
    {
        public List<EsenzioniTipologia> ListaEsenzioniTipologia { get; set; }
        public AssociaPrestEse AssociaPrestEse { get; set; }
    }
}
