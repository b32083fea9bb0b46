/*
 * Bundles the parameters of one web API request. It holds a token fixed at construction plus
 * optional patient, centre, date-window, search and field-selection settings that callers fill in
 * as needed.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class WebAPIRequest
    {
        /// <summary>
        /// The setter is private and only the constructor assigns it, so the token cannot change
        /// after creation.
        /// </summary>
        public string Token { get; private set; }
        public int IdAna { get; set; }
        public int IdLogin { get; set; }
        public List<ImpostazioniAnagrafica> CampiAnagrafica { get; set; }
        public List<ImpostazioniAnagrafica> FieldsToSelect { get; set; }
        public InputRicercaPazienti InputRicerca { get; set; }
        public List<int> ListaIdAna { get; set; }
        public string Paziente { get; set; }
        public DateTime DataConsenso { get; set; }
        public short? PresenzaNota { get; set; }
        public string IdMeter { get; set; }
        public int? IdCentro { get; set; }
        public short? GesMultiCentro { get; set; }
        
        /// <summary>
        /// DataA and DataDa are nullable, so a request can leave either end of the date window
        /// open.
        /// </summary>
        public DateTime? DataA { get; set; }
        public DateTime? DataDa { get; set; }
        
        public bool? UltimoValore { get; set; }

        public WebAPIRequest(string token)
        {
            this.Token = token;
        }
    }
}
