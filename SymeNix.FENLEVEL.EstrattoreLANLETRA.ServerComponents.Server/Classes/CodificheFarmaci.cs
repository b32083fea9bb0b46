using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    /// <summary>
    /// Links a drug id to its ATC code and LANLETRA code for one date.
    /// </summary>
    public class CodificheFarmaci
    {
        public DateTime Data { get; set; }
        public int IdFarm { get; set; }
        public string CodiceATC { get; set; }
        public string CodiceLANLETRA { get; set; }
        public string Codice { get; set; }
    }
}
