namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.Classes
{
    /// <summary>
    /// Indicazione di particolari colonne di ricerca che richiedono nella query una distinzione dalla molo ricerca
    /// su campi della relativa tabella
    /// </summary>
    public enum QueryRicercaPazienti
    {
        /// <summary>
        /// Nessuna is 0, the default value, so a field with no QueryRicerca set means no special
        /// query.
        /// </summary>
        Nessuna = 0,
        /// <summary>
        /// Later members take implicit values 1 to 5 in order, so inserting one shifts the numbers
        /// of those that follow.
        /// </summary>
        DataAppuntamento,
        DataPrimaVisita,
        UltimaStatistica,
        Esenzioni,
        SenzaDiagnosiDiabete
    }
}
