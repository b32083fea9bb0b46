namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    /// <summary>
    /// Ricalcamento di tutti i servizi per FENLEVEL 4.6.0
    /// </summary>
    public class OpzioneIntegrazione
    {
        /// <summary>
        /// Keys are not checked for uniqueness, so a list may hold the same Chiave twice.
        /// </summary>
        public string Chiave { get; set; }
        public string Valore { get; set; }
    }
}
