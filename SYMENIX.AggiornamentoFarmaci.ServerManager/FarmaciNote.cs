/*
 * Plain record of two strings, an optional date and an Int16 flag.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciNote
    {

        public string CodNota { get; set; }

        public string Descrizione { get; set; }

        public DateTime? DataAgg { get; set; }

        public Int16 Annullato { get; set; }
    }
}
