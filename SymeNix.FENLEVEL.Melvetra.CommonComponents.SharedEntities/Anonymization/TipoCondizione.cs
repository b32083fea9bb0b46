/*
 * Lists the condition kinds that a DbFieldFilter can apply to its field.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public enum TipoCondizione
    {
        Uguale,
        In,
        IsNull,
        IsNotNull,
    }
}
