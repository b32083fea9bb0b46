/*
 * Plain record with a non-nullable Int16, three strings and an optional date.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciDiabeteTipi
    {
        public Int16 TipoIns { get; set; }

        public string Descrizione { get; set; }

        public string Condizione { get; set; }

        public string codATC { get; set; }

        public DateTime? DataAgg { get; set; }
    }
}
