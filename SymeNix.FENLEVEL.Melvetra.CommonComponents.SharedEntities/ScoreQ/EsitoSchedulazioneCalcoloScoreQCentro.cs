/*
 * Carries IsOK, Errore and Messaggio for a scheduling result. The empty constructor leaves IsOK
 * false and both strings null.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ScoreQ
{
    public class EsitoSchedulazioneCalcoloScoreQCentro
    {
        public EsitoSchedulazioneCalcoloScoreQCentro()
        {
        }
        public bool IsOK { get; set; }
        public string Errore { get; set; }
        public string Messaggio { get; set; }
    }
}
