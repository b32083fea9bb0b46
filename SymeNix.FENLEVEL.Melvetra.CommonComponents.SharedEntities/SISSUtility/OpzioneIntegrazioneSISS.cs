/*
 * One key-value option pair, used by ParametriRegistraPrestazione.ListaOpzioni.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.SISSUtility
{
	public class OpzioneIntegrazioneSISS
    {
        public string Chiave { get; set; }
        public string Valore { get; set; }
    }
}
