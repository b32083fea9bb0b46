/*
 * Holds one numeric result with its date and code. Either reference bound may be null, but Valore
 * cannot be.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class Esami
    {
        public DateTime Data { get; set; }
        public double Valore { get; set; }
        public double? RangeMin { get; set; }
        public double? RangeMax { get; set; }
        public string CodiceLANLETRA { get; set; }
    }
}
