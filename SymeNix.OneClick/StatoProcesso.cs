namespace SymeNix.OneClick
{
    /// <summary>
    /// State of the search shown by PgAvviaRicerca: no search running, or a search whose progress is polled.
    /// </summary>
    public enum StatoProcesso
    {
        NessunaAzione = 0,
        InEsecuzione = 1
    }
}
