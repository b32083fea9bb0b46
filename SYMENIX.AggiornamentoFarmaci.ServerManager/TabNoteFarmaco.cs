/*
 * Plain record of four strings, an optional date and an Int16 flag.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabNoteFarmaco
    {
        public string CodNota { get; set; }

        public string TipoMov { get; set; }

        public DateTime? DataAgg { get; set; }

        public Int16 Annullato { get; set; }

        public string Dati1 { get; set; }

        public string Dati2 { get; set; }
    }
}
