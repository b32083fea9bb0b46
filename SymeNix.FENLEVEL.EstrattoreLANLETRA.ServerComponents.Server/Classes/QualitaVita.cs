using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    /// <summary>
    /// Score of one quality-of-life questionnaire (IdEQ) filled in on Data.
    /// </summary>
    public class QualitaVita
    {
        public int IdAna { get; set; }
        public DateTime Data { get; set; }
        public int IdEQ { get; set; }
        public double? Punteggio { get; set; }
    }
}
