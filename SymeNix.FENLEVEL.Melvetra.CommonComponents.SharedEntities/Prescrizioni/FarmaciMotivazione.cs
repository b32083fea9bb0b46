namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    /// <summary>
    /// The reason given for a prescribed drug (only carried as a property here).
    /// </summary>
    public class FarmaciMotivazione
    {
    }
}
