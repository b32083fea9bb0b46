/*
 * Declares action outcomes and correlation states; in ValoriNumCorStato only Errore and Warning
 * are negative.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.EsamiExt
{
    public enum EsitoAzione
    {
        OK,
        KO,
        OKWarning
    }

    public enum ValoriNumCorStato
    {
        DaCorrelare = 0,
        Correlato = 1,
        DaNonImportare = 2,
        Errore = -1,
        Warning = -2
    }
}
