/*
 * Plain record of three strings, an optional date and an Int16 flag.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabAtcGmp
    {

        public string CodAtcGmo { get; set; }

        public string Descrizione { get; set; }

        public string TipoMov { get; set; }

        public DateTime? DataAgg { get; set; }

        public Int16 Annullato { get; set; }
    }
}
