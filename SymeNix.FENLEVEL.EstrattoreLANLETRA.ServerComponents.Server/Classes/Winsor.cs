/*
 * Carries one dated row from ADOServer.EsportaIndiceWinsor: two values, Valore and Valore2, each
 * with optional RangeMin/RangeMax bounds.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class Winsor
    {
        public DateTime Data { get; set; }
        public double Valore { get; set; }
        public double? RangeMin { get; set; }
        public double? RangeMax { get; set; }
        public double Valore2 { get; set; }
        public double? RangeMin2 { get; set; }
        public double? RangeMax2 { get; set; }
    }
}
