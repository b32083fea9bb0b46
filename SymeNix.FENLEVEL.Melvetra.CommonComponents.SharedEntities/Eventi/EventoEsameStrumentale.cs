/*
 * Holds one instrumental exam entry: its Data, a Descrizione, and optional Int16 Risultato and
 * IdScheda values.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    public class EventoEsameStrumentale
    {
        public DateTime Data { get; set; }
        public Int16? Risultato { get; set; }
        public string Descrizione { get; set; }
        public Int16? IdScheda { get; set; }
       
    }
}
