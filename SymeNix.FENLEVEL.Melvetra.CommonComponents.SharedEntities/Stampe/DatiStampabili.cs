/*
 * Groups the printable selections: the cards, the exam groups, and a dictionary mapping each int
 * key to its exam subgroups. The lists and the dictionary are null until assigned.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Stampe
{
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
    using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;
    using System.Collections.Generic;

    public class DatiStampabili
    {
        public List<Scheda> Schede { get; set; }
        public List<GruppoEsame> GruppiEsami { get; set; }
        public Dictionary<int, List<SottoGruppoEsame>> SottoGruppiEsami { get; set; }
    }
}
