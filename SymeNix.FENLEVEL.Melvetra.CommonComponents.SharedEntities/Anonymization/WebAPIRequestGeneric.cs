/*
 * Minimal request payload: a Token set by the constructor and an optional EstCodAna string.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anonymization
{
    public class WebAPIRequestGeneric
    {
        public string Token { get; private set; }
        public string EstCodAna { get; set; }

        public WebAPIRequestGeneric(string token) { Token = token; }
    }
}
