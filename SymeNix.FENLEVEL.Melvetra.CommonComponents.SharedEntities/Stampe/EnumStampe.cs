namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Stampe
{
    /// <summary>
    /// Enumeratore per la gestione e il controllo delle stampe
    /// </summary>
    public enum StampeAnamnesi
    {
        /// <summary>
        /// AnRec members are recent-history sections, AnRem members are remote-history sections.
        /// Values follow by position.
        /// </summary>
        AnRec,
        AnRecAnamnesiFisiologica,
        AnRecStileDiVita,
        AnRecNote,
        AnRecGravidanza,
        AnRem,
        AnRemAnamnesiDiabetologica,
        AnRemAnamnesiFamiliare,
        AnRemNote,
        AnRemAnamnesiRemota,
        AnRemGravidanza
    }

    public enum StampePrescrizioni
    {
        /// <summary>
        /// Terapia is 0.
        /// </summary>
        Terapia,
        Dieta,
        Presidi
    }

}
