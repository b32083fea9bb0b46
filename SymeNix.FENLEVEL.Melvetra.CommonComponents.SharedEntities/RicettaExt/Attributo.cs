namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    /// <summary>
    /// Both members are strings, so IDs and numeric values travel as text.
    /// </summary>
    public class Attributo
    {
        /// <summary>Chiave univoca dell'attributo (il suo tipo).
        /// La lista delle chiavi dovrà essere nota all'applicazione chiamante ed alla dll in fase di progettazione dello stesso float.</summary>
        public string Chiave { get; set; }

        /// <summary>Valore associato all'attributo. Ad esempio: ID del quesito diagnostico, valore numerico di una suscettibilità medica, ecc</summary>
        public string Valore { get; set; }
    }
}
