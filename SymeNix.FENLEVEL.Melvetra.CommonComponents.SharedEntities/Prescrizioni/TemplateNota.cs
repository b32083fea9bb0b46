namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    /// <summary>
    /// A note template of a module (the client keeps them per ModuliEnum in Instances.TemplateNote
    /// and passes the chosen one in TemplateNotaCommandEventArgs). No member is read in this project.
    /// </summary>
    public class TemplateNota
    {
    }
}
