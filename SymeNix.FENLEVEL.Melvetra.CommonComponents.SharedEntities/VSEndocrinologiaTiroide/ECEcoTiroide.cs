namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
    /// <summary>
    /// Thyroid ultrasound record of a thyroid visit (only carried as a property here).
    /// </summary>
    public class ECEcoTiroide
    {
    }
}
