/*
 * Plain data holder with a date, a CodicePA string and two independent flags, EventoAvverso and
 * EffettoCollaterale.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni{
    public class FarmacoEventoAvverso
    {
        public DateTime Data { get; set; }
        public string CodicePA { get; set; }
        public bool EventoAvverso { get; set; }
        public bool EffettoCollaterale { get; set; }
    }
}
