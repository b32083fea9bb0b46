/*
 * Describes one history entry of an external prescription request: id, two external application
 * values, request date, description, and a flag for drug prescriptions.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    public class StoricoRicettaExt
    {
        public int IdSR { get; set; }
        public string PrimaryExternalApplicationKey { get; set; }
        public string PrimaryExternalApplicationCode { get; set; }
        public DateTime DataRichiesta { get; set; }
        public string Descrizione { get; set; }
        public bool IsRicettaFarmaci { get; set; }

        public StoricoRicettaExt()
        {
            // Repeats the bool default, so IsRicettaFarmaci is false unless a caller sets it.
            IsRicettaFarmaci = false;
        }
    }
}
