using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Report search result. Attributes appear both at result level and on each Referto. Neither
    /// list is created here, so both are null until assigned.
    /// </summary>
    public class EsitoRicercaReferti
    {
        public EsitoRicercaReferti()
        {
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
        /// Gets or sets the lista referti.
        /// </summary>
        /// <value>
        /// The lista referti.
        /// </value>
        public List<Referto> ListaReferti { get; set; }

        /// <summary>
        /// Gets or sets the lista attributi.
        /// </summary>
        /// <value>
        /// The lista attributi.
        /// </value>
        public List<Attributo> ListaAttributi { get; set; }
    }
}
