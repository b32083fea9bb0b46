/*
 * Carries optional IdCentro and IdLogin plus a list of OpzioneIntegrazione key/value options.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ParametriRichiestaAttributoAnag
    {
        public int? IdCentro { get; set; }
        public int? IdLogin { get; set; }
        public List<OpzioneIntegrazione> ParametriIntegrazione { get; set; }
    }
}
