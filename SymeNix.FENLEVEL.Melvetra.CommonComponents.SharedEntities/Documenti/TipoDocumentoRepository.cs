/*
 * Declares a short-backed document kind that pairs Sostitutivo 1 with Sostituito -1 and
 * Annullativo 2 with Annullato -2.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Documenti
{
    public enum TipoDocumentoRepository : short
    {
        Sostitutivo = 1,
        Annullativo = 2,
        Sostituito = -1,
        Annullato = -2,
        Default = 0
    }
}
