namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DiaWatch
{
    /// <summary>
    /// A DiaWatch message of a patient (only carried as a property here).
    /// </summary>
    public class DWMessaggio
    {
    }
}
