/*
 * Plain record with a nullable date and an Int16 flag that reads 0 until set.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciATC
    {
        public string CodiceATC { get; set; }

        public string Descrizione { get; set; }

        public DateTime? DataAgg { get; set; }

        public Int16 Annullato { get; set; }


    }
}
