namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
    /// <summary>
    /// Cytology record of a thyroid visit (only carried as a property here).
    /// </summary>
    public class ECCitologico
    {
    }
}
