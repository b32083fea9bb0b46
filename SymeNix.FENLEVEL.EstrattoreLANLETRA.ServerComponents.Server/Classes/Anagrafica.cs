using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    /// <summary>
    /// One patient read for the extraction: the registry fields of AnagraficaBase plus the values
    /// the extraction adds (centre code, first visit, diabetes type and dates, family history).
    /// </summary>
    public class Anagrafica : AnagraficaDinamica
    {
        /// <summary>
        /// LANLETRA code of the patient's centre (AMDA001).
        /// </summary>
        public string CodiceLANLETRA { get; set; }
        /// <summary>
        /// Date of the first visit (AMDA020).
        /// </summary>
        public DateTime? Data { get; set; }
        /// <summary>
        /// Date of the diabetes diagnosis; its year is exported as AMDA023.
        /// </summary>
        public DateTime? DiabData { get; set; }
        public int? TipoDiabete { get; set; }
        public DateTime? DataDiabete { get; set; }
        public bool FamPrimoGradoDiab2 { get; set; }
    }
}
