/*
 * Carries a success flag and an error string for an operation's result.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.SISSUtility
{
	public class EsitoOperazioneBase
    {
        public bool IsOK { get; set; }
        public string Error { get; set; }
    }
}
