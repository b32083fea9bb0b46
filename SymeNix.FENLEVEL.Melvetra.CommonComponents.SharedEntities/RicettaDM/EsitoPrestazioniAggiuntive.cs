/*
 * Bundles a DocumentiIntegrBase.EsitoPrestAgg value, a RicettaDemaExt list and a message; the
 * constructor initialises nothing.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class EsitoPrestazioniAggiuntive
    {
        public EsitoPrestazioniAggiuntive() { }

        public DocumentiIntegrBase.EsitoPrestAgg Esito { get; set; }
        public List<RicettaDemaExt> ListaRicette { get; set; }
        public string Messaggio { get; set; }
    }
}
