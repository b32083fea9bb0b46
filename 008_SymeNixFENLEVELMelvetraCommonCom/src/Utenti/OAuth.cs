namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    /// <summary>
    /// The tokens of the signed-in user (web service /token answer) and the minutes the server's
    /// clock is ahead of the client's.
    /// </summary>
    public class OAuth
    {
        public string access_token { get; set; }

        public string refresh_token { get; set; }

        public double minutesSpanFromServer { get; set; }
    }
}
