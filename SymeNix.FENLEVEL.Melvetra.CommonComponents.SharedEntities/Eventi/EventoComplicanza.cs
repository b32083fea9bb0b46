/*
 * Groups a description, a note, and lists of EventoEsameStrumentale and EventoClassificazione
 * under one Data and IdScheda; both lists stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    public class EventoComplicanza
    {
        public DateTime Data { get; set; }
        public int IdScheda { get; set; }

        public string Descrizione { get; set; }
        public List<EventoEsameStrumentale> EsamiStrumentali { get; set; }
        public List<EventoClassificazione> Classificazioni { get; set; }
        public string Nota { get; set; }
    }

}
