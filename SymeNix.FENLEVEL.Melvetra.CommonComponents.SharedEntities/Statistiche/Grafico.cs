namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    /// <summary>
    /// Chart types of DatiGrafico (no member is named in the project).
    /// </summary>
    public enum Grafico
    {
    }
}
