/*
 * Mutable record with no logic, mixing nullable price, date and Int16 fields that can stay unset
 * with non-nullable ints and shorts that default to zero.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class Farmaci
    {
        public string Codice { get; set; }

        public string Descrizione { get; set; }

        /// <summary>
        /// Nullable decimal, so a missing price stays distinct from a price of zero.
        /// </summary>
        public decimal? Prezzo { get; set; }

        public string CodDittaProd { get; set; }

        public string CodiceATC { get; set; }

        public string Commercio { get; set; }

        public string Classe { get; set; }

        public string CodNote { get; set; }

        public string CodPA { get; set; }

        public int IdFarm { get; set; }

        public Int16? InEsaurimento { get; set; }

        public Int16 Annullato { get; set; }

        public DateTime? DataAgg { get; set; }

        public string CodGE { get; set; }

        public string CodGruppoEquivalenza { get; set; }

        public int IdAggiornamento { get; set; }

        public int IsNew { get; set; }

        public string TipoMov { get; set; }

        /// <summary>
        /// Non-nullable here, unlike the int? of the same name in AggFarmaciLog; copying from that
        /// needs a null check, since an explicit cast of null throws.
        /// </summary>
        public int ExtraInfo { get; set; }
    }
}
