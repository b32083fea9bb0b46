/*
 * Mutable record with no logic; only IDIns and Visibile are non-nullable value types.
 */
using System;

namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabNomiInsuline
    {
        public int IDIns { get; set; }

        public string Descr { get; set; }
        public short? TipoIns { get; set; }

        /// <summary>
        /// Non-nullable here but short? in FarmaciDiabete, so copying from there needs a null
        /// check.
        /// </summary>
        public short Visibile { get; set; }

        public short? Ordine { get; set; }

        public string DescrAbbrev { get; set; }

        public string CodFarmaco { get; set; }

        public string PrincAttivo { get; set; }

        /// <summary>
        /// short? here but int? in FarmaciDiabete; short? widens to int? implicitly, the reverse
        /// needs a cast.
        /// </summary>
        public short? VisPer { get; set; }

        public DateTime? DataAgg { get; set; }

        public string TipoMov { get; set; }

        public string UM { get; set; }

        public string CodPA { get; set; }

        public float? ValMin { get; set; }

        public float? ValMax { get; set; }

        public float? ValQuantum { get; set; }
    }
}
