namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    /// <summary>
    /// Identifiers of the data-quality indicators (no member is named in the project).
    /// </summary>
    public enum DataQualityEnum
    {
    }
}
