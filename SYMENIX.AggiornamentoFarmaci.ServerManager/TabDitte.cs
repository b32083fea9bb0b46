/*
 * Plain record of three strings, an optional date and a short flag.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabDitte
    {
        public string CodDitta { get; set; }

        public string Descrizione { get; set; }

        public string TipoMov { get; set; }

        public DateTime? DataAgg { get; set; }

        public short Annullato { get; set; }

    }
}
