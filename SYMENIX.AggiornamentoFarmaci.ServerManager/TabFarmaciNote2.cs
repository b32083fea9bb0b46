/*
 * Plain record of four strings, an Int16 flag and an optional date.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabFarmaciNote2
    {

        public string CodProdotto { get; set; }

        public string NotaEstesa { get; set; }

        public string Nota1 { get; set; }

        public string Nota2 { get; set; }

        public Int16 Annullato { get; set; }

        public DateTime? DataAgg { get; set; }
    }
}
