/*
 * Carries one module setting for IdCentro, IdFunzione and IdScelta, with text in ValoreStr and
 * Testo and a float Valore. The empty constructor sets nothing.
 */
namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class ImpostazioneModulo
    {
        public ImpostazioneModulo()
        {
        }

        public short IdFunzione { get; set; }
        public short IdScelta { get; set; }
        public string ValoreStr { get; set; }
        public string Testo { get; set; }
        public int IdCentro { get; set; }
        public float Valore { get; set; }
    }
}
