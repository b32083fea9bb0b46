namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Telemedicina
{
    /// <summary>
    /// Telemedicine state of the client session (Instances.Telemedicina, created with the store).
    /// No member is read in this project.
    /// </summary>
    public class Telemedicina
    {
    }
}
