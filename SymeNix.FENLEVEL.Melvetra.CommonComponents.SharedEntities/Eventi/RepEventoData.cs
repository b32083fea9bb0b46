/*
 * Gathers for one Data lists of EventoComplicanza, EventoEsame, EventoTerapia, PrescrizioneDieta
 * and EventoPresidi, plus a NotaPresidi text and an AnamnesiDato; each list stays null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    public class RepEventoData
    {
        public DateTime Data { get; set; }
        public List<EventoComplicanza> Visite { get; set; }
        public List<EventoEsame> Esami { get; set; }
        public List<EventoTerapia> Terapia { get; set; }
        public List<SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni.PrescrizioneDieta> Dieta { get; set; }
        public List<EventoPresidi> Presidi { get; set; }

        public string NotaPresidi { get; set; }

        public AnamnesiDato Anammesi { get; set; }
        
    }
}
