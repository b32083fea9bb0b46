/// <summary>
/// Declares the enumerations used by statistics: range outcome, condition types and comparisons,
/// loading progress, operators, periods, preloaded sets, tables, data types and chart kinds.
/// StatoEsameInRange sits in the global namespace, so code uses it without a using directive.
/// Several mirror enumerations elsewhere but differ in value: here AND is 1, SIX_MONTHS is 1 after
/// NO_PERIOD, and Tabelle has TIPITRATTAMENTOIPO at 11, where TabellaRicerca has
/// AUTOCONTROLLOGLICEMIE.
/// </summary>
public enum StatoEsameInRange
{
    InRange = 0,
    SopraMax = 1,
    SottoMin = 2
}

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    /// <summary>
    /// UgualeDiverso, at 5, has no counterpart in ConditionType.
    /// </summary>
    public enum ConditionTypeStat
    {
        String,
        Int32,
        Int16,
        DateTime,
        Boolean,
        UgualeDiverso
    }

    /// <summary>
    /// Same order as Condizioni, so Uguale and Equal are both 0, and Compreso and Included are both
    /// 7.
    /// </summary>
    public enum CondizioniStat
    {
        Uguale,
        Diverso,
        Maggiore,
        MaggioreUguale,
        Minore,
        MinoreUguale,
        Like,
        Compreso
    }

    public enum LoadingStatus
    {
        NotLoading,
        ExecutingQuery,
        Calculating,
        Completed,
        Stopped
    }

    public enum Operatori
    {
        AND = 1,
        OR = 2,
        NOTOR = 3
    }

    public enum PeriodoStatistiche
    {
        NO_PERIOD,
        SIX_MONTHS,
        ONE_YEARS,
        TWO_YEARS,
        FIVE_YEARS,
        CUSTOM
    }

    public enum StatisticaPreCaricate
    {
        NO,
        INDICATORIAMD,
        PAZIENTIATTIVI
    }

    public enum Tabelle
    {
        ANAGRAFICA,
        COMPLICANZE,
        CLASSIFICAZIONI,
        FARMACI,
        ESAMISTRUMENTALI,
        ANAMNESIFAMILIARE,
        ANAMNESIREMOTA,
        PRINCIPIOATTIVO,
        FARMACIDIABETE,
        ARCHIVIOMATERIALI,
        ARCHIVIOMATERIALICAT,
        TIPITRATTAMENTOIPO,
        ANAMNESIDIABETOLOGICA,
        PRESCRIZIONEDIETETICA,
        ESAMI,
        STILIDIVITA,
        INIZIOTERAPIADIAB,
        PROTOCOLLO,
        IPOGLICEMIA,
        TARIFFARIO,
        ARTIINFERIORI,
        EVENTOFARMACI,
        FARMACIATC,
        ANAMNESIFISIOLOGICA,
        EVENTI,
        ECOCOLORDOPPLER
    }

    public enum TipoDatoSP
    {
        eUndefined,
        eInt32,
        eInt16,
        eDouble,
        eSingle,
        eVarchar,
        eDate,
        eChar
    }

    public enum TipoGrafico
    {
        TortaSingola,
        TorteTipiDiabete,
        TorteTipiDiabeteRaggruppa,
        TorteSiNoTipiDiabete,
        BarreSingoloGrafico,
        BarreTipiDiDiabete,
        Range,
        RangeSoloTipo2
    }
}
