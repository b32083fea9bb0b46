/*
 * Request payload whose Token and ListaAltriCampi are fixed in the constructor, both with private
 * setters. The caller sets the remaining lookup fields, flags and AnagraficaLocale freely.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequestAnagrIntegr
    {
        public string Token { get; private set; }
        public string EstCodAna { get; set; }
        public string CodFiscale { get; set; }
        public string CodiceSTP { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        public bool CercaSoloPazientiNonAgganciati { get; set; }
        public List<CampoConfig> ListaCampoConfig { get; set; }
        public int? IdCentro { get; set; }
        public int? IdAna { get; set; }
        public int? IdLogin { get; set; }
        public bool HasEsenzioni { get; set; }
        public AnagraficaLocale AnagraficaLocale { get; set; }
        /// <summary>
        /// The constructor stores the list reference as given, so later changes the caller makes to
        /// that list object show up here.
        /// </summary>
        public List<AltroCampo> ListaAltriCampi { get; private set; }

        public WebAPIRequestAnagrIntegr(string token, List<AltroCampo> listaAltriCampi) 
        { 
            Token = token;
            ListaAltriCampi = listaAltriCampi;
        }
    }
}
