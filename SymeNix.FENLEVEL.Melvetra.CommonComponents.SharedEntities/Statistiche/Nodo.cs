namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    /// <summary>
    /// A node of a statistics criteria tree (NodoCriterio, NodoGruppo).
    /// </summary>
    public interface Nodo
    {
    }
}
