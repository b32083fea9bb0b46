/*
 * Declares the enumerations for building conditions: field kinds, value types, comparisons, the
 * joining operator, closed-folder filtering and the searched table. All but
 * TipiCampoDettaglio.None are numbered implicitly from zero, so inserting a member shifts every
 * later value.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public enum TipiCampoDettaglio
    {
        /// <summary>
        /// NONE is 0, the default of any TipiCampoDettaglio field, and because None shares that
        /// value, ToString on 0 may give either name.
        /// </summary>
        NONE,
        TEXTBOX,
        COMBOBOX,
        DATEPICKER,
        LISTBOX,
        CHECKBOX,
        RADIOBUTTON,
        BUTTONBOX,
        GENERICSINO,
        GENERICSINOVALUE,
        NUMBER,
        /// <summary>Same value as NONE, the spelling ImpostazioniAnagrafica uses.</summary>
        None = NONE
    }

    public enum ConditionType
    {
        String,
        Int32,
        Int16,
        DateTime,
        Boolean
    }

    public enum Condizioni
    {
        Equal,
        NotEqual,
        Major,
        MajorEqual,
        Minor,
        MinorEqual,
        Like,
        Included
    }

    public enum Operatori
    {
        /// <summary>
        /// AND is 0 and OR is 1, unlike Statistiche.Operatori, where AND is 1.
        /// </summary>
        AND,
        OR
    }

    public enum OptionsCercaInCartelleChiuse
    {
        SoloAperte,
        SoloChiuse,
        Tutte
    }

    /// <summary>
    /// ESAMI is 15; Statistiche.Tabelle has the same names and values only up to
    /// ARCHIVIOMATERIALICAT at 10.
    /// </summary>
    public enum TabellaRicerca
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
        AUTOCONTROLLOGLICEMIE,
        TIPITRATTAMENTOIPO,
        ANAMNESIDIABETOLOGICA,
        VALORINUMIMPOSTAZIONI,
        ESAMI
    }
}
