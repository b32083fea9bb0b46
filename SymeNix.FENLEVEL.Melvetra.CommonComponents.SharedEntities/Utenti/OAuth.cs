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

        /// <summary>When access_token expires (UTC); null when the answer gives no expiry.</summary>
        public System.DateTime? ExpiresOn { get; set; }

        /// <summary>Sign-in flags of the /token answer, "true" when set: change the password now, password expired,
        /// LDAP sign-in succeeded with a message (statusMessageLDAP) to show.</summary>
        public string forzaCambioPassword { get; set; }

        public string passwordScaduta { get; set; }

        public string ldapOkWithMessage { get; set; }

        public string statusMessageLDAP { get; set; }
    }
}
