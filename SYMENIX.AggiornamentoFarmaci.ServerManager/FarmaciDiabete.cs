/*
 * Mutable record with no behavior. Most fields are nullable, so absent values stay null instead of
 * defaulting, while IdFarm, IdAggiornamento, IsNew and ExtraInfo are plain ints that read 0 until
 * set.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class FarmaciDiabete
    {
        public int IdFarm { get; set; }

        public string Descr { get; set; }

        public string DescrB { get; set; }

        public string DescrC { get; set; }

        /// <summary>
        /// Int16? and short? name the same type, so TipoIns, Visibile and Ordine share one
        /// representation.
        /// </summary>
        public Int16? TipoIns { get; set; }

        public short? Visibile { get; set; }

        public short? Ordine { get; set; }

        public string DescrAbbrev { get; set; }

        public string CodFarmaco { get; set; }

        public string PrincAttivo { get; set; }

        public int? VisPer { get; set; }

        public DateTime? DataAgg { get; set; }

        public Int16? InEsaurimento { get; set; }

        public string UM { get; set; }

        public string CodPA { get; set; }

        public string CodGE { get; set; }

        /// <summary>
        /// float is single precision, so decimal values set here may not round-trip exactly.
        /// </summary>
        public float? ValMin { get; set; }

        public float? ValMax { get; set; }

        public float? ValQuantum { get; set; }

        public int IdAggiornamento { get; set; }

        public int IsNew { get; set; }

        public string TipoMov { get; set; }

        /// <summary>
        /// Non-nullable, matching Farmaci.ExtraInfo rather than the int? in AggFarmaciLog.
        /// </summary>
        public int ExtraInfo { get; set; }
    }
}
