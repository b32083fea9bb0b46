namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    /// <summary>
    /// The therapy state of an exam or reminder (only carried as a property here).
    /// </summary>
    public class StatoTerapia
    {
    }
}
