using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    /// <summary>
    /// Esito dell'operazione sul DB
    /// </summary>
    public class EsitoDbField
    {
        #region Constructor
        /// <summary>
        /// Costruttore
        /// </summary>
        public EsitoDbField() {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Se l'operazione ha prodotto una eccezione SQL, la stringa contiene il numero
        /// corrispondente alla costante Stato_*. Altrimenti e' "1" in caso di successo,
        /// oppure contiene il messaggio restituito dalla Exception se l'operazione
        /// e' fallita
        /// </summary>
        public string Stato { get; set; }

        /// <summary>
        /// Serve a dire se l'errore catturato è un warning.
        /// </summary>
        public bool IsWarning { get; set; }

        /// <summary>
        /// Se l'operazione ha prodotto una eccezione SQL, la stringa contiene
        /// il messaggio di dettaglio specifico dell'errore. In caso contrario
        /// e' stringa vuota
        /// </summary>
        public string Messaggio { get; set; }
        #endregion
    }
}
