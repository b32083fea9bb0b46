/*
 * SIX_MONTHS is 0 here but 1 in PeriodoStatistiche, which adds NO_PERIOD first.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public enum PeriodoEsami
    {
        SIX_MONTHS,
        ONE_YEARS,
        TWO_YEARS,
        FIVE_YEARS,
        CUSTOM,
        ALL
    }
}
