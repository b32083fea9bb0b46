using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    /// <summary>
    /// Plain data object whose lists are not created here. Farmaci, AltriFarmaci, MicroInfusori and
    /// CalcoloBoli may each be null.
    /// </summary>
    public class EventoTerapia
    {
        /// <summary>
        /// Non è cadenza dell'evento, è la data della prescrizione
        /// </summary>
        public DateTime Data { get; set; }
        public int IdPrescr { get; set; }
        public string Farmaco { get; set; }

        /// <summary>
        /// Lista farmaccologico associato
        /// </summary>
        public List<EventoFarmaco> Farmaci { get; set; }

        public List<EventoFarmaco> AltriFarmaci { get; set; }

        public List<MicroInfusione> MicroInfusori { get; set; }

        /// <summary>
        /// Calcoli insuliniche
        /// </summary>
        public List<CalcoloBolo> CalcoloBoli { get; set; }

        public string Nota { get; set; }

        /// <summary>
        /// Indica se la prescrizione corrente contiene unicamente una prescrizione di tipo Dieta
        /// </summary>
        public bool SoloDieta { get; set; }
    }
}
