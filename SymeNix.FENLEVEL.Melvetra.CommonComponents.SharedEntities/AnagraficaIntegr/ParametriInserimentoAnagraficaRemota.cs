/*
 * Inputs of one call: an EstCodAna string, optional IdLogin and IdCentro, integration options,
 * CampoConfig settings, an AnagraficaRemotaExt record, extra filters and an AnagraficaLocale.
 * ParametriRiconciliaAnagrafica inherits all of them.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ParametriInserimentoAnagraficaRemota
    {
        public string EstCodAna { get; set; }
        public int? IdLogin { get; set; }
        public int? IdCentro { get; set; }
        public List<OpzioneIntegrazione> ParametriIntegrazione { get; set; }
        public List<CampoConfig> ListaCampoConfig { get; set; }
        public AnagraficaRemotaExt AnagraficaRemotaExt { get; set; }
        public List<AttributoFiltroAnag> FiltriAggiuntivi { get; set; }
        public AnagraficaLocale AnagraficaLocale { get; set; }
    }
}
