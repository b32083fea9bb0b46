/*
 * Mutable record with no logic; every value-type field except IdProdotto is nullable, so absent
 * values stay null instead of reading 0.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabPresidi
    {
        public int IdProdotto { get; set; }

        public string Descrizione { get; set; }

        public short? Visibile { get; set; }

        public decimal? Prezzo { get; set; }

        public string Codice { get; set; }

        public string CentroCosto { get; set; }

        public decimal? Costo { get; set; }

        public short? Confezione { get; set; }

        /// <summary>
        /// Giacenza and LottoMinimo are int?, so a missing amount stays null rather than 0.
        /// </summary>
        public int? Giacenza { get; set; }

        public int? LottoMinimo { get; set; }

        public string CodiceATC { get; set; }

        public string Commercio { get; set; }

        public short? Annullato { get; set; }

        public DateTime? DataAgg { get; set; }

        public string CodFarmaco { get; set; }

        public string TipoMov { get; set; }

        public string CodDittaProd { get; set; }

        /// <summary>
        /// Held as a string, not a date or flag, so no format is enforced.
        /// </summary>
        public string PrimoInserimento { get; set; }
    }
}
