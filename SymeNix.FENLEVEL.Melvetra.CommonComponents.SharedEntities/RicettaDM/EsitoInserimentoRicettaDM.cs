/*
 * Insert result whose IsOK starts true, unlike EsitoComunicaDM; Error and the
 * RicettaDemaPrescrizione list start null.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class EsitoInserimentoRicettaDM
    {
       public EsitoInserimentoRicettaDM() 
       {
           IsOK = true;
       }

        public bool IsOK { get; set; }

        public List<RicettaDemaPrescrizione> ListaRicettaDemaPrescrizione { get; set; }

        public string Error { get; set; }
    }
}
