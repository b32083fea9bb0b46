/*
 * Mutable record with no logic; every value-type field except IdProdotto is nullable, so unset
 * values stay null.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class PresidiDiabete
    {
        public int IdProdotto { get; set; }

        public string Descrizione { get; set; }

        public short? Visibile { get; set; }

        public decimal? Prezzo { get; set; }

        public string Codice { get; set; }

        public short? Confezione { get; set; }

        public string CodiceATC { get; set; }

        public string Commercio { get; set; }

        /// <summary>
        /// short? here, unlike the non-nullable flag in Farmaci, so a null flag is possible.
        /// </summary>
        public short? Annullato { get; set; }

        public DateTime? DataAgg { get; set; }

        public string CodFarmaco { get; set; }

        public string CodDittaProd { get; set; }
    }
}
