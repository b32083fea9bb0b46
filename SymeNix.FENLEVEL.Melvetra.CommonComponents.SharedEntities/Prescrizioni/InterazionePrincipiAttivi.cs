/*
 * Plain data holder pairing two codes, CodPA1 and CodPA2, with their descriptions, a shared
 * Descrizione text and an integer Annullato.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni{
    public class InterazionePrincipiAttivi
    {
        public string CodPA1 { get; set; }
        public string CodPA2 { get; set; }
        public string Descrizione { get; set; }
        public int Annullato { get; set; }
        public string DescrizionePA1 { get; set; }
        public string DescrizionePA2 { get; set; }
    }
}
