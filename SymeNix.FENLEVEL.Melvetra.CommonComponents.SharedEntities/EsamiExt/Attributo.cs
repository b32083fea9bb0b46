namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Plain string key/value pair. Both parts are null until set and are not validated.
    /// </summary>
    public class Attributo
    {
        public Attributo()
        {
        }

        /// <summary>
        /// Chiave attributo
        /// </summary>
        /// <value>
        /// The chiave.
        /// </value>
        public string Chiave { get; set; }
        /// <summary>
        /// Valore attributo
        /// </summary>
        /// <value>
        /// The valore.
        /// </value>
        public string Valore { get; set; }
    }
}
