/*
 * Inputs for one record: optional IdAna and IdLogin, an optional destination centre id, an
 * EstCodAna string, integration options and CampoConfig field settings.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ParametriAggEstCodAnaCambioCentro
    {
        public int? IdAna { get; set; }
        public int? IdLogin { get; set; }
        public int? IdCentroDestinazione { get; set; }
        public string EstCodAna { get; set; }
        public List<OpzioneIntegrazione> ParametriIntegrazione { get; set; }
        public List<CampoConfig> ListaCampoConfig { get; set; }
    }
}
