/*
 * Groups an AnagraficaBase record with optional IdLogin and IdCentro, OpzioneIntegrazione options
 * and AltroCampo entries carrying extra column values.
 */
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ParametriCensimentoAnagraficaRemota
    {
        public int? IdLogin { get; set; }
        public int? IdCentro { get; set; }
        public AnagraficaBase AnagraficaBase { get; set; }
        public List<OpzioneIntegrazione> ParametriIntegrazione { get; set; }
        public List<AltroCampo> ListaAltriCampi { get; set; }
    }
}
