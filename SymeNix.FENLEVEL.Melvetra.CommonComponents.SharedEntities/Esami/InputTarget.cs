/*
 * Plain pair of an IdAna and an optional Data, with no logic.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class InputTarget
    {
        public int IdAna { get; set; }

        public DateTime? Data { get; set; }
    }
}
