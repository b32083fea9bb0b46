namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    /// <summary>
    /// A bolus calculation row of a prescription (only carried in lists here).
    /// </summary>
    public class CalcoloBolo
    {
    }
}
