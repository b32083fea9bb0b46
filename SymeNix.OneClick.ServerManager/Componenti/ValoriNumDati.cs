/*
 * A numeric value tied to a date, identified by an integer id.
 */
using System;

namespace SymeNix.OneClick.ServerManager.Componenti
{
    public class ValoriNumDati
    {
        public int IdValore { get; set; }
        public DateTime Data { get; set; }
        public double Valore { get; set; }
        
    }
}
