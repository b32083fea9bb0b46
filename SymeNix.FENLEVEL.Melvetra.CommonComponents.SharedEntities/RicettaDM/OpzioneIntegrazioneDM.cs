/*
 * Key and value pair of strings, Chiave and Valore, with no validation or behaviour.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class OpzioneIntegrazioneDM
    {
        public string Chiave { get; set; }
        public string Valore { get; set; }
        public OpzioneIntegrazioneDM() { }
    }
}
