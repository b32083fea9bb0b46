/*
 * Data record of a string code, a description, an optional date, an Int16 flag and an int id.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciDitte
    {

        public string CodDitta { get; set; }

        public string Descrizione { get; set; }

        public DateTime? DataAgg { get; set; }

        public Int16 Annullato { get; set; }

        public int IdDitta { get; set; }

    }
}
