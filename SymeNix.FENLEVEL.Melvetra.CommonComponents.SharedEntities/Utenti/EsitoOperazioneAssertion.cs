/*
 * Result of an assertion operation: a success flag, an error text and a base64 assertion.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    public class EsitoOperazioneAssertion
    {
        public bool IsOK { get; set; }
        public string Errore { get; set; }
        public string SAMLAssertionBase64 { get; set; }
    }
}
