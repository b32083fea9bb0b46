/*
 * Bundles a list of Operatore, a list of RicettaDemaPrescrizioneCarrello and one PrescrittoreDM
 * into a single object; every member starts null.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class ParametriInitCarrelloRicetteDM
    {
        public List<Operatore> ListaOperatori { get; set; }
        public List<RicettaDemaPrescrizioneCarrello> ListaRicette { get;set; }
        public PrescrittoreDM PrescrittoreDM { get; set; }
    }
}
