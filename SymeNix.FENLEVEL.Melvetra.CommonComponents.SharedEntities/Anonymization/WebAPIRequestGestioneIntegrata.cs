/*
 * Request that carries a token, a set of optional lookup values (a list of ids, several strings, a
 * nullable date and nullable ids) and a list of ImpostazioniAnagrafica entries. The constructor
 * sets only Token, and every other member stays null until it is assigned.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequestGestioneIntegrata
    {
        #region Constructor
        /// <summary>
        /// Costruttore
        /// </summary>
        public WebAPIRequestGestioneIntegrata(string token) {
            Token = token;
        }
        #endregion

        #region Properties

        public string Token { get; private set; }

        /// <summary>
        /// ListaIdAna can hold many ids, while IdAna holds at most one. Nothing here relates the
        /// two.
        /// </summary>
        public List<int> ListaIdAna { get; set; }

        public string Cognome { get; set; }

        public string Nome { get; set; }

        public string Sesso { get; set; }

        /// <summary>
        /// The date and the ids below are nullable, so null can mark a value that was not supplied.
        /// </summary>
        public DateTime? DDN { get; set; }

        public string CodFiscale { get; set; }

        public int? IdAna { get; set; }
        
        public int? IdCentro { get; set; }

        public int? Idlogin { get; set; }

        public List<ImpostazioniAnagrafica> ListaCampi { get; set; }

        #endregion
    }
}
