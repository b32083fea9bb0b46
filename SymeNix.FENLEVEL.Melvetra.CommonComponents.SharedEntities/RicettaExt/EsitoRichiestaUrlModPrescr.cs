namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    /// <summary>
    /// E' il modello di ritorno per chiamare il verso la ricetta elettronica esterna
    /// </summary>
    public class EsitoRichiestaUrlModPrescr
    {
        /// <summary>
        /// Url, Messaggio and Token stay null until assigned, and only Esito gets a default.
        /// </summary>
        public EsitoRichiestaUrlModPrescr()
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
        /// Url della ricetta richiesta alla web app esterna
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// eventuale messaggio di errore
        /// </summary>
        public string Messaggio { get; set; }
        /// <summary>
        /// la stringa del Token
        /// </summary>
        public string Token { get; set; }
    }    
}
