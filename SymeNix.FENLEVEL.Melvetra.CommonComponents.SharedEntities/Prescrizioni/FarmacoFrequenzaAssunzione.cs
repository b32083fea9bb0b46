namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    /// <summary>
    /// A drug-intake frequency for printing (only carried in lists here).
    /// </summary>
    public class FarmacoFrequenzaAssunzione
    {
    }
}
