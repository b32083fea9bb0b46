namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    /// <summary>
    /// One table of the patient-record change log (the client keeps the list in Instances.LogAnag).
    /// No member is read in this project.
    /// </summary>
    public class LogAnagTabella
    {
    }
}
