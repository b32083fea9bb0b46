/*
 * Carries the ItemPrestEse lists ListaEsenzioniPrestazioni and ListaPrestazioniEsenzioni; the
 * constructor creates neither, so both start null.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class AssociaPrestEse
    {
        public AssociaPrestEse() { }

        public List<ItemPrestEse> ListaEsenzioniPrestazioni { get; set; }
        public List<ItemPrestEse> ListaPrestazioniEsenzioni { get; set; }
    }
}
