/*
 * A plain data holder for one PiedeRisposta row. Unlike the BaseModel classes beside it, it has
 * only auto-properties and raises no change notifications, so later assignments are not signalled
 * to anyone.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class PiedeRisposta
    {
        public int Id { get; set; }
        public string CodRisp { get; set; }
        public string Diagnosi { get; set; }
        public short CheckQuestD { get; set; }
        public string IndDiagn { get; set; }
        public short CheckQuestI { get; set; }
        public string Terapia { get; set; }
        public short CheckQuestT { get; set; }
        public int IdCodice { get; set; }
        public string Descrizione { get; set; }
        public string CodiceICD9CM { get; set; }
    }
}
