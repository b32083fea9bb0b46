/*
 * Carries one drug entry as plain properties, and only TipoIns is nullable, so other unset numbers
 * read as 0. codATC and CodiceATC are separate properties, as are IdFarm and IdFarmaco, and
 * nothing here keeps either pair in step.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class Farmaci
    {
        public short? TipoIns { get; set; }
        public string codATC { get; set; }
        public DateTime Data { get; set; }
        public int IdFarm { get; set; }
        public string CodiceATC { get; set; }
        public double Valore { get; set; }
        public int IdPasto { get; set; }
        public int IdFM { get; set; }
        public string PosologiaFarmaco { get; set; }
        public string CodFarmaco { get; set; }

        public int IdFarmaco { get; set; }
        public int FrequenzaAssunzione { get; set; }

        public int FrequenzaVolte { get; set; }

        public short Continuativo { get; set; }
    }
}
