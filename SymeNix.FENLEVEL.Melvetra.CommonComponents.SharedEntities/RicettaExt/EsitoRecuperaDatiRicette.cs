namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    using System.Collections.Generic;

    /// <summary>
    /// E' il modello di ritorno per chiamare il verso la ricetta elettronica esterna
    /// </summary>
    public class EsitoRecuperaDatiRicette
    {
        /// <summary>
        /// Messaggio and ListaRicette are not initialised and stay null until assigned, so readers
        /// must handle a null list.
        /// </summary>
        public EsitoRecuperaDatiRicette()
        {
            // Defaults to Annulla, so a result that is never filled in reports Annulla and not the
            // enum's zero member.
            Esito = Esito.Annulla;                       
        }

        /// <summary>
        /// Esito della procedura
        /// </summary>
        public Esito Esito { get; set; }
        /// <summary>
        /// eventuale messaggio di errore
        /// </summary>
        public string Messaggio { get; set; }
        
        /// <summary>
        /// Lista delle ricette prescritta all'assistito indicato
        /// </summary>
        public List<RicettaExtPrescritta> ListaRicette { get; set; }
    }
}
