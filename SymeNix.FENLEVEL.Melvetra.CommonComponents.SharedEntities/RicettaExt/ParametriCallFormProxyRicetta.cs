using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    /// <summary>
    /// Input bundle for calling the prescription proxy form. Both lists use OpzioneIntegrazione and
    /// differ only by purpose. None of the members is initialized here.
    /// </summary>
    public class ParametriCallFormProxyRicetta
    {
        /// <summary>Lista opzioni specifiche promga</summary>
        public List<OpzioneIntegrazione> ListaOpzioni { get; set; }
        /// <summary>Lista parametri request da form integrato (anche no promga): es id_ana per warning prestazioni esenti reddito x paziente corrente </summary>
        public List<OpzioneIntegrazione> ListaParametri { get; set; }
        /// <summary>Info user corrente</summary>
        public UtenteLogin UtenteLogin { get; set; } 
        /// <summary>Info paz corrente</summary>
        public AnagraficaBase Anagrafica { get; set; }
    }
}
