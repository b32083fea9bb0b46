using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    /// <summary>
    /// Drug data exchanged with the external prescription component. IdFarm is nullable, so a drug
    /// can be carried without a local registry ID.
    /// </summary>
    public class FarmacoExt
    {
        /// <summary>True se il farmaco ha i requisiti per poter essere prescritto per il diabete</summary>
        public bool IsFarmacoDiabete { get; set; }
        /// <summary>Codice del farmaco.</summary>
        public String CodFarmaco { get; set; }

        /// <summary>Descrizione del medicinale (nome_prodotto + confezione).</summary>
        public String DescrFarmaco { get; set; }

        /// <summary>Codice del gruppo di equivalenza, blank se medicinale senza equivalenti.</summary>
        public String CodGruppoEquivalenza { get; set; }

        /// <summary>Codice del principio attivo.</summary>
        public String CodPA { get; set; }

        /// <summary>ID farmaco in nostra anagrafica</summary>
        public int? IdFarm { get; set; }
    }
}
