/*
 * Progress snapshot with a step counter, a percentage, a found count, error and message text, and
 * a list of AnagraficaOneClick records; ToString renders each on its own labelled line.
 */
using System.Collections.Generic;
using System.Text;

namespace SymeNix.OneClick.ServerManager.Componenti
{
    public class Stato
    {
        public Stato() { }
        public int StatusProgresso { get; set; }
        public double StatusPercentage { get; set; }
        public int Trovati { get; set; }
        public string Errore { get; set; }
        public string Messaggio { get; set; }
        public List<AnagraficaOneClick> ListaAnagraficaOneClick { get; set; }
        public override string ToString()
        {
            // A null list is printed as -1 so it stays distinct from an empty list, which prints
            // 0.
            int l = ListaAnagraficaOneClick != null ? ListaAnagraficaOneClick.Count : -1;
            return new StringBuilder().AppendLine("StatusProgresso: " + StatusProgresso)
                                      .AppendLine("StatusPercentage: " + StatusPercentage)
                                      .AppendLine("Trovati: " + Trovati)
                                      .AppendLine("Errore: " + Errore)
                                      .AppendLine("Messaggio: " + Messaggio)
                                      .AppendLine("ListaAnagraficaOneClick: trovati " + l)
                                      .ToString();
        }
    }
}
