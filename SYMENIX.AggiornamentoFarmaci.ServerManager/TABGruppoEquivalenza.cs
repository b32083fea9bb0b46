/*
 * Record with no logic; its date and numeric fields are all non-nullable.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TABGruppoEquivalenza
    {
        public string CodGE { get; set; }

        public string Descrizione { get; set; }

        public string DescrizioneEstesa { get; set; }

        public Int16 Annullato { get; set; }

        public string TipoMov { get; set; }

        /// <summary>
        /// Non-nullable here, unlike the DateTime? in FarmaciGE, so an unset value reads
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DataAgg { get; set; }

        public int IdGE { get; set; }

    }
}
