namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    /// <summary>
    /// E' il modello rappresentate la lista dei Tipi di accesso possibil
    /// </summary>
    public class TipoAccessoItem
    {
        /// <summary>
        /// Nullable, so an entry in the list can carry no TipoAccesso value.
        /// </summary>
        public TipoAccesso? Id { get; set; }
        public string Descrizione { get; set; }        
    }    
}
