/*
 * Search inputs: a FiltriRicercaRemota set, integration options and extra filters. IdLogin is a
 * plain int that defaults to 0, while IdCentro may be null.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ParametriRicercaRemota
    {
        public int IdLogin { get; set; }
        public FiltriRicercaRemota FiltriRicercaRemota { get; set; }
        public List<OpzioneIntegrazione> ParametriIntegrazione { get; set; }
        public List<AttributoFiltroAnag> FiltriAggiuntivi { get; set; }
        public int? IdCentro { get; set; }
    }
}
