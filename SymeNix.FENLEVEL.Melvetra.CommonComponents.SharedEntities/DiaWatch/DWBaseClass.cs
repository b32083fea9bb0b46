namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DiaWatch
{
    /// <summary>
    /// The person data the DiaWatch entities share.
    /// </summary>
    public class DWBaseClass
    {
        public string Nome { get; set; }

        public string Cognome { get; set; }
    }
}
