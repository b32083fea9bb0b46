/*
 * Holds one supply entry: its Data, Codice, Descrizione, integer Quantita, optional Durata and
 * DataConsegna, and a Nota.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    public class EventoPresidi
    {
        public DateTime Data { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public int Quantita { get; set; }
        public Int16? Durata { get; set; }
        public DateTime? DataConsegna { get; set; }
        public string Nota { get; set; }

    }
}
