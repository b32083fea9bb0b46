/*
 * Bundles the inputs of one call: optional login and centre ids, integration options and
 * CampoConfig settings, plus both a detailed remote record and an AnagraficaLocale. It also
 * carries a ResponsePostImportAction value and extra key/value filters, and any part left unset
 * arrives as null.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ParametriAggiornamentoAnagraficaRemota
    {
        public int? IdLogin { get; set; }
        public int? IdCentro { get; set; }
        public List<OpzioneIntegrazione> ParametriIntegrazione { get; set; }
        public List<CampoConfig> ListaCampoConfig { get; set; }
        public AnagraficaRemotaDettaglio AnagraficaRemota { get; set; }
        public AnagraficaLocale AnagraficaLocale { get; set; }
        public ActionResponseImportAnagraficaRemota ResponsePostImportAction { get; set; }

        public List<AttributoFiltroAnag> FiltriAggiuntivi { get; set; }
    }
}
