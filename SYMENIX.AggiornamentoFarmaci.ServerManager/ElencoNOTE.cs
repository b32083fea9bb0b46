/*
 * Plain record of three strings and an Int16 flag, with no logic.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class ElencoNOTE
    {

        public string CodiceElemento { get; set; }

        public string NotaEstesa { get; set; }

        public string Nota1 { get; set; }

        /// <summary>
        /// A value type, so it reads 0 until set.
        /// </summary>
        public Int16 Annullato { get; set; }
    }
}
