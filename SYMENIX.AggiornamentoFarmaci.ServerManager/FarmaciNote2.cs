/*
 * Record with an int id, three strings, an Int16 flag and an optional date; no behavior.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciNote2
    {
        public int IdFN2 { get; set; }

        public string CodFarmaco { get; set; }

        public string CodNote { get; set; }

        public string Descrizione { get; set; }

        public Int16 Annullato { get; set; }

        public DateTime? DataAgg { get; set; }
    }
}
