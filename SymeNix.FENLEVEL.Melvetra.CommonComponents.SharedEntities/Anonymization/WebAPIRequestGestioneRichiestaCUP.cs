/*
 * Request payload pairing a Token, readable but set only by the constructor, with a ListaIdAna and
 * a FiltriFoglioLavoro filter.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.GestioneRichiesteCUP;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequestGestioneRichiestaCUP
    {
        public string Token { get; private set; }
        public List<int> ListaIdAna { get; set; }
        public FiltriFoglioLavoro Filtri { get; set; }

        public WebAPIRequestGestioneRichiestaCUP(string token) { Token = token; }
    }
}
