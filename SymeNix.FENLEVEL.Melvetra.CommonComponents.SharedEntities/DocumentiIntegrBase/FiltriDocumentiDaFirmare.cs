namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DocumentiIntegrBase
{
    /// <summary>
    /// Filters of the documents-to-sign request (only carried as a property here).
    /// </summary>
    public class FiltriDocumentiDaFirmare
    {
    }
}
