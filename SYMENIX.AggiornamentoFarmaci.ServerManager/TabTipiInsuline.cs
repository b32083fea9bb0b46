/*
 * Plain record of a non-nullable Int16, four strings and an optional date.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabTipiInsuline
    {
        public Int16 TipoIns { get; set; }

        public string Descrizione { get; set; }

        public string Condizione { get; set; }

        public string CodATC { get; set; }

        public string TipoMov { get; set; }

        public DateTime? DataAgg { get; set; }
    }
}
