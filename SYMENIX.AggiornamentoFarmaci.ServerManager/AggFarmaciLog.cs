/*
 * Flat property bag with no behavior; only ExtraInfo is nullable.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class AggFarmaciLog
    {
        public string Descrizione { get; set; }

        public string Azienda { get; set; }

        public string Classe { get; set; }

        public string CodiceATC { get; set; }

        public string CodiceMinsan { get; set; }

        /// <summary>
        /// Prezzo is a double here, unlike the decimal prices in other records, so copying between
        /// them needs an explicit conversion.
        /// </summary>
        public double Prezzo { get; set; }

        public int? ExtraInfo { get; set; }

        public Boolean IsDiabete { get; set; }

    }
}
