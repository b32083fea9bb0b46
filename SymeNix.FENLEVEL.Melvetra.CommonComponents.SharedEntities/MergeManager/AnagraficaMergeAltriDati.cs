/*
 * Serializable wrapper carrying one Terapia record, its date and user, for merging.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MergeManager
{
    [Serializable()]
    public class AnagraficaMergeAltriDati
    {
        public AnagraficaMergeAltriDati() { }

        public Terapia Terapia { get; set; }
    }
}
