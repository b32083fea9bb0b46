namespace SymeNix.OneClick.ServerManager.Componenti
{
    /// <summary>
    /// Tipo di terapia del paziente (AnagraficaOneClick.TipoTerapia). I valori sono quelli che il client
    /// filtra ed esporta: 1 BB (basale + rapida), 2 BOT (sola basale), 3 OT (soli orali); 0 nessuno.
    /// </summary>
    public enum TipoTerapia
    {
        Nessuna = 0,
        Premiscelata = 1,
        BasalBolus = 2,
        Orali = 3
    }
}
