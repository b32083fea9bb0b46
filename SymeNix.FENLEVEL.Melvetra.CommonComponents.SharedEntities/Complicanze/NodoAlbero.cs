namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    /// <summary>
    /// A node of the services tree (Prestazione, GruppoPrestazioni) under RadiceAlbero.
    /// </summary>
    public interface NodoAlbero
    {
    }
}
