/*
 * Request payload carrying a Token plus optional search, filter and selection fields. Token has a
 * private setter, so only the constructor can set it.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche;
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequest
    {
        public string Token { get; private set; }
        /// <summary>
        /// IdAna, IdLogin and DataConsenso are value types and read 0 or DateTime.MinValue when
        /// unset; the nullable members and the lists stay null.
        /// </summary>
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
        public Int16? GesMultiCentro { get; set; }
        public NodoCriterio Criterio { get; set; }
        public DateTime? DataA { get; set; }
        public DateTime? DataDa { get; set; }
        public bool? UltimoValore { get; set; }

        public WebAPIRequest(string token) { Token = token; }

    }
}
