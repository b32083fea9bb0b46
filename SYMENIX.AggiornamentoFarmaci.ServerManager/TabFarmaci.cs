/*
 * Mutable record with no logic; price and date are nullable, while IdEt and Annullato read 0 until
 * set.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabFarmaci
    {
        public string CodProdotto { get; set; }

        public string Descrizione { get; set; }

        /// <summary>
        /// Same decimal? type as Farmaci.Prezzo, so values copy across without conversion.
        /// </summary>
        public Decimal? PrezzoEuro { get; set; }

        public string CodDittaProd { get; set; }

        public string CodAtcGmpProd { get; set; }

        public string CommercioStato { get; set; }

        public string Commercio { get; set; }

        public DateTime? DataAggFenlevel { get; set; }

        public string Classe { get; set; }

        public string CodNote { get; set; }

        public string CodPA { get; set; }

        public int IdEt { get; set; }

        public string TipoMov { get; set; }

        /// <summary>
        /// short is the same type as the Int16 used elsewhere.
        /// </summary>
        public short Annullato { get; set; }


    }
}
