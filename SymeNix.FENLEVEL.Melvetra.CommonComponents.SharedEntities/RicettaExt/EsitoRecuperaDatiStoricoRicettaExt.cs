/*
 * Carries the result of a history lookup: an Esito that starts as Esito.Annulla, a message, and a
 * StoricoRicettaExt list that stays null until set.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    public class EsitoRecuperaDatiStoricoRicettaExt
    {
        public EsitoRecuperaDatiStoricoRicettaExt()
        {
            Esito = Esito.Annulla;
        }
        public Esito Esito { get; set; }
        public string Messaggio { get; set; }
        public List<StoricoRicettaExt> ListaStoricoRicettaExt { get; set; }
    }
}
