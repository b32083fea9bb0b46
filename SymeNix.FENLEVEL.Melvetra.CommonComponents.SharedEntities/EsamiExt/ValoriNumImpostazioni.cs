namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    /// <summary>
    /// Settings for a numeric value. Every property is nullable or a string, so unset ones are
    /// null. Calcolato is a nullable short, not a bool.
    /// </summary>
    public class ValoriNumImpostazioni
    {
        public ValoriNumImpostazioni()
        {
        }
        /// <summary>
        /// Id valore
        /// </summary>
        /// <value>
        /// The identifier valore.
        /// </value>
        public int? IdValore { get; set; }
        /// <summary>
        /// Descrizione valore numerico
        /// </summary>
        /// <value>
        /// The descrizione.
        /// </value>
        public string Descrizione { get; set; }
        /// <summary>
        /// UM
        /// </summary>
        /// <value>
        /// The um.
        /// </value>
        public string UM { get; set; }
        /// <summary>
        /// Indica se è calcolato
        /// </summary>
        /// <value>
        /// The calcolato.
        /// </value>
        public short? Calcolato { get; set; }
    }
}
