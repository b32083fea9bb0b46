namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    /// <summary>
    /// NoTag is 0, and the following members count up by position.
    /// </summary>
    public enum TipiGlicemia
    {
        // i valori presenti nella tabella GLICEMIA del DB
        NoTag = 0,
        Fasting,
        BeforeMeal,
        AfterMeal,
        Night,
        Low,
        High,

        /// <summary>
        /// Continuous comes after the stored values, so adding a stored type before it changes its
        /// number.
        /// </summary>
        Continuous  // tipo di dato dal dexcom, afferenza a cgm-> no db
    }

    public enum LivelliGlicemia
    {
        Normal=0,
        Low,
        High
    }

    /// <summary>
    /// Bolo is 0 and the rest count up by position, matching the stored values.
    /// </summary>
    public enum TipiInsulina
    {
        // i valori presenti nella tabella INSULINA del DB
        Bolo = 0,
        Basale,
        Premix,
        InfusioneBasale,
        Extended
    }

}
