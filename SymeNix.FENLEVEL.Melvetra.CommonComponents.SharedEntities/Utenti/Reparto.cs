namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>A ward an operator belongs to.</summary>
    public class Reparto
    {
        public int IdReparto { get; set; }
        public string Descrizione { get; set; }
    }
}
