/*
 * Alimento holds one item's IdAlim and Descrizione with its IdCategoria, IdGruppo and
 * IdSottogruppo fields; AlimentiAll bundles a list of items and a list of categories, plus
 * Sottogruppi and Gruppi lists grouped under int dictionary keys.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class Alimento
    {
        public int IdAlim { get; set; }

        public int IdCategoria { get; set; }

        public int IdGruppo { get; set; }

        public int IdSottogruppo { get; set; }

        public string Descrizione { get; set; }
    }

    public class AlimentiAll
    {
        public List<Alimento> Alimenti { get; set; }
        public Dictionary<int, List<AlimentiSottogruppo>> Sottogruppi { get; set; }
        public Dictionary<int, List<AlimentiGruppo>> Gruppi { get; set; }
        public List<AlimentiCategoria> Categorie { get; set; }
    }
}
