/*
 * Declares three plain enumerations, LandedPage, QueryRicercaPazienti and PostRicercaAction, each
 * numbered implicitly from zero in declaration order.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public enum LandedPage
    {
        Complicanze,
        Esami,
        Terapie,
        Anamnesi,
        DataManagement,
        Dashboard,
        Anagrafica
    }

    public enum QueryRicercaPazienti
    {
        Nessuna,
        DataAppuntamento,
        DataPrimaVisita,
        UltimaStatistica,
        Esenzioni,
        SenzaDiagnosiDiabete
    }

    public enum PostRicercaAction
    {
        /// <summary>
        /// TroppiRisultati is 0, so a default PostRicercaAction equals it.
        /// </summary>
        TroppiRisultati
    }
}
