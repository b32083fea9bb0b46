/*
 * Holds one Valore for the period ending at EndPeriod, with DaysPeriod, IdOrigine and IdG. No
 * field is nullable, so unset numbers read as 0.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class Glucometriche
    {
        public int IdG { get; set; }
        public DateTime EndPeriod { get; set; }
        public short IdOrigine { get; set; }
        public short DaysPeriod { get; set; }
        public double Valore { get; set; }
    }
}
