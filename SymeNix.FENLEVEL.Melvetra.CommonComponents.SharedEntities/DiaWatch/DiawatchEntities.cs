/*
 * Declares sender and recipient kinds with matching values, Paziente 1 and Centro 2.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DiaWatch
{
    public enum TipoMittente
    {
        Paziente = 1,
        Centro = 2
    }

    public enum TipoDestinatario
    {
        Paziente = 1,
        Centro = 2
    }
}
