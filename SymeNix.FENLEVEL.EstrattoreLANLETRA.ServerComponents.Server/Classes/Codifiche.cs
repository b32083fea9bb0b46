using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    /// <summary>
    /// One coded result row. CodiceLANLETRA and CodiceICD9CM carry the codes, and Valore is null when no
    /// numeric value was recorded.
    /// </summary>
    public class Codifiche
    {
        public DateTime Data { get; set; }
        public int Risultato { get; set; }
        public double? Valore { get; set; }
        public string CodiceLANLETRA { get; set; }
        public int RicoveroOspedaliero { get; set; }
        public string CodiceICD9CM { get; set; }
        public string Descrizione { get; set; }
        public DateTime DataInizio { get; set; }
        public int IdCodice { get; set; }
    }
}
