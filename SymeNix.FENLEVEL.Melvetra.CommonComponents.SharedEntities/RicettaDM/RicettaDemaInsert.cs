/*
 * Wraps the prescriptions to insert, an optional id of a deleted prescription and the
 * IsRitornaDatiPiatti flag; all three are left unset by the constructor.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class RicettaDemaInsert
    {
        public RicettaDemaInsert()
        {
        }

        public List<RicettaDemaPrescrizione> ListaRicettaDemaPrescrizione { get; set; }

        public int? IdRDPDeleted { get; set; }

        public bool IsRitornaDatiPiatti { get; set; }
    }
}
