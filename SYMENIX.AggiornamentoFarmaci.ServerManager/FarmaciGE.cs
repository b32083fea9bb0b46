/*
 * Mutable record with no behavior; only DataAgg is nullable, so the Int16 and int fields read 0
 * until set.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciGE
    {
        public string CodGE { get; set; }

        public string Descrizione { get; set; }

        public string DescrizioneEstesa { get; set; }

        public DateTime? DataAgg { get; set; }

        public Int16 Annullato { get; set; }

        public int IdGE { get; set; }

        public string UM { get; set; }

        public string CodPa { get; set; }

        public string DescrPA { get; set; }

        /// <summary>
        /// Non-nullable here but Int16? in FarmaciDiabete, so copying from there needs a null
        /// check.
        /// </summary>
        public Int16 TipoIns { get; set; }
    }
}
