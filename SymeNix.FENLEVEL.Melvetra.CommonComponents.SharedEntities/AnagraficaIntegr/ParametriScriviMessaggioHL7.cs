/*
 * Names an HL7 MessageType as a string, with optional IdLogin and IdCentro, an AnagraficaLocale
 * record and integration options.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ParametriScriviMessaggioHL7
    {
        public string MessageType { get; set; }
        public int? IdLogin { get; set; }
        public int? IdCentro { get; set; }
        public AnagraficaLocale AnagraficaLocale { get; set; }
        public List<OpzioneIntegrazione> ParametriIntegrazione { get; set; }
    }
}
