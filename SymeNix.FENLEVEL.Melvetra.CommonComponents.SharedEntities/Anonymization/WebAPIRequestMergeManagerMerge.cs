/*
 * Request payload with a Token set by the constructor, nullable IdAnaMaster, IdCentroAnaMaster and
 * IdLogin, an AnagSlave record, two lists of field names, CampiAnagrafica settings and a flag.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.MergeManager;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequestMergeManagerMerge
    {
        public string Token { get; private set; }
        public int? IdAnaMaster { get; set; }
        public int? IdCentroAnaMaster { get; set; }
        public int? IdLogin { get; set; }
        public AnagraficaMerge AnagSlave { get; set; }
        public List<string> ListaCampiEstCodAna { get; set; }
        public List<string> ListaAltriCampiDeleted { get; set; }
        /// <summary>
        /// IsFlagNotaPaziente is a plain bool and reads false unless set; the lists stay null until
        /// assigned.
        /// </summary>
        public bool IsFlagNotaPaziente { get; set; }
        public List<ImpostazioniAnagrafica> CampiAnagrafica { get; set; }

        public WebAPIRequestMergeManagerMerge(string token) { Token = token; }
    }
}
