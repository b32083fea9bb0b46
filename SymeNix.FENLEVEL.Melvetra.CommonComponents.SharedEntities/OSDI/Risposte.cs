/*
 * Plain record of auto-properties only; unlike most types here, it neither extends BaseModel nor
 * notifies on change.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class Risposte
    {
        public string descrRisp { get; set; }
        public int valRisp { get; set; }
        public int idNumRisp { get; set; }
        public int IdIQD { get; set; }
        public int IdIQR { get; set; }
    }
}
