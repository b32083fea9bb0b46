/*
 * Input for an assertion operation: credentials, PIN, an existing base64 assertion, login id,
 * proxy URL and flag, and an identity provider.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti
{
    public class InputOperazioneAssertion
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string PinCode { get; set; }
        public string AssertionBase64 { get; set; }
        public int IdLogin { get; set; }
        public string UrlWsProxyService { get; set; }
        public bool UseWsProxyService { get; set; }
        public string IdentityProvider { get; set; }
    }
}
