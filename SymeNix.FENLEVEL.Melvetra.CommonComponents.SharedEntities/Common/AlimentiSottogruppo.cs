/*
 * Plain record: IdSottogruppo, Descrizione, and the IdGruppo field that AlimentiGruppo also
 * carries.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class AlimentiSottogruppo
    {
        public int IdSottogruppo { get; set; }

        public int IdGruppo { get; set; }

        public string Descrizione { get; set; }
    }
}
