namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    /// <summary>
    /// Where PgLANLETRA's extraction stands: nothing started, being extracted (polled), extracted on
    /// the server, saved to a file here.
    /// </summary>
    public enum LANLETRA_StatusEnum
    {
        Empty,
        Downloading,
        Downloaded,
        Saved
    }
}
