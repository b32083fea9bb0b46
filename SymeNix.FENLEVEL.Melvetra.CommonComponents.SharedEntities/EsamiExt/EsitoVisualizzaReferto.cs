namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Carries one report as a Base64 string in DocPdfBase64, which must be decoded to get the PDF
    /// bytes. It is null until set.
    /// </summary>
    public class EsitoVisualizzaReferto
    {
        public EsitoVisualizzaReferto()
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
        /// Documento Base64
        /// </summary>
        /// <value>
        /// The documento PDF base64.
        /// </value>
        public string DocPdfBase64 { get; set; }
    }
}
