/*
 * Plain settable data holder with no logic: an integer id, a code, a description, an integer
 * visibility value and an input login id.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class AnagProtocolli
    {
        public int IdProtocollo { get; set; }
        public string CodiceSYMENIX { get; set; }
        public string Descrizione { get; set; }
        public int Visibile { get; set; }
        public int IdLoginInput { get; set; }
    }
}
