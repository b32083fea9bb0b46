namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    /// <summary>
    /// E' il modello passato da SymeNix verso la web app esterna delle Opzioni
    /// </summary>
    public class OpzioneIntegrazione
    {
        public OpzioneIntegrazione() { }

        /// <summary>
        /// A plain key/value pair. Nothing prevents duplicate Chiave values in the lists that hold
        /// it.
        /// </summary>
        public string Chiave { get; set; }
        public string Valore { get; set; }
    }    
}
