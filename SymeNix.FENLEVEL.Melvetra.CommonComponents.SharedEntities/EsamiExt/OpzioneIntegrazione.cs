namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Option key/value passed with integration calls. It has the same shape as Attributo but is a
    /// separate type.
    /// </summary>
    public class OpzioneIntegrazione
    {
        public OpzioneIntegrazione()
        {
        }
        /// <summary>
        /// Chiave Opzione
        /// </summary>
        /// <value>
        /// The chiave.
        /// </value>
        public string Chiave { get; set; }
        /// <summary>
        /// Valore Opzione
        /// </summary>
        /// <value>
        /// The valore.
        /// </value>
        public string Valore { get; set; }
    }
}
