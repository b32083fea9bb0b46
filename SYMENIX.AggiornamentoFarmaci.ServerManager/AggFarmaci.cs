/*
 * Mutable record of auto-properties with no logic, pairing non-nullable identifiers and date with
 * an optional date and an optional integer.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class AggFarmaci
    {
        public int IdAggiornamento { get; set; }

        public DateTime? DataUscitaAggiornamento { get; set; }

        public string VersioneAggiornamento { get; set; }

        public int? IdCentro { get; set; }

        public int IdLoginInput { get; set; }

        public DateTime DataInput { get; set; }


    }
}
