/*
 * Carries an operation's outcome: success flag, error text and any SAML assertion.
 */
namespace CymeDor
{
    public class EsitoOperazione
    {
        public EsitoOperazione()
        {

        }

        public bool IsOK { get; set; }
        public string Errore { get; set; }
        public string SAMLAssertion { get; set; }
    }
}
