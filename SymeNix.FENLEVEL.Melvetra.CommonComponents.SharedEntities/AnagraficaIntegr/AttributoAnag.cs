/*
 * Groups a list of AttributoItemAnag id and description pairs under one string key.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class AttributoAnag
    {
        public string Chiave { get; set; }
        public List<AttributoItemAnag> ListaAttributo { get; set; }
    }
}
