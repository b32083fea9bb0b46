/*
 * Holds the launch parameters decoded from the Base64 JSON argument; JsonProperty maps camel-case
 * names such as "idCentro" onto these properties.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using Newtonsoft.Json;
namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    public class ExternalRunParameters
    {
        [JsonProperty("idCentro")]
        public int IdCentro { get; set; }
        [JsonProperty("idLogin")]
        public int IdLogin { get; set; }
        [JsonProperty("login")]
        public string Login { get; set; }
        [JsonProperty("oauth")]
        public OAuth OAuth { get; set; }
    }
}
