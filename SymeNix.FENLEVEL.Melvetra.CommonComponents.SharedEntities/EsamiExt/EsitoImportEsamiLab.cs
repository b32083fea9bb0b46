using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Result of a lab import: outcome, message and the exams read. ListaEsami is null until
    /// assigned.
    /// </summary>
    public class EsitoImportEsamiLab
    {
        public EsitoImportEsamiLab()
        {
            // Starts false, the same as the bool default. True means the timed-out session must be
            // reopened before the import can go on.
            IsReload = false;
        }
        /// <summary>
        /// Esito azione
        /// </summary>
        /// <value>
        /// The esito azione.
        /// </value>
        public EsitoAzione EsitoAzione { get; set; }
        /// <summary>
        /// Messaggio dettaglio
        /// </summary>
        /// <value>
        /// The messaggio.
        /// </value>
        public string Messaggio { get; set; }
        /// <summary>
        /// Gets or sets the lista esami.
        /// </summary>
        /// <value>
        /// The lista esami.
        /// </value>
        public List<ValoriNumCorDati> ListaEsami { get; set; }

        /// <summary>
        /// Indica se occorre riaprire la sessione per proseguire il processo di importazione, in quanto la sessione è andata in timeout.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reload; otherwise, <c>false</c>.
        /// </value>
        public bool IsReload { get; set; }
    }
}
