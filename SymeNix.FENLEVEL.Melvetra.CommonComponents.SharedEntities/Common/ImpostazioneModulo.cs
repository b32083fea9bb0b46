/*
 * Carries one module setting keyed by IdFunzione, IdScelta and IdCentro, with both a string and a
 * float value plus text.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class ImpostazioneModulo
    {
        public ImpostazioneModulo()
        { }
        public short IdFunzione { get; set; }
        public short IdScelta { get; set; }
        public string ValoreStr { get; set; }
        public string Testo { get; set; }
        public int IdCentro { get; set; }
        public float Valore { get; set; }
    }
}
