/*
 * Pairs a string Id with a Descrizione; both start null, and there is no behaviour.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class ClassePrioritaItem
    {
        public ClassePrioritaItem() { }
        public string Id { get; set; }
        public string Descrizione { get; set; }
    }
}
