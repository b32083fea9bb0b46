/*
 * Plain record: IdGruppo, Descrizione, and the IdCategoria field that AlimentiCategoria also
 * carries.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class AlimentiGruppo
    {
        public int IdGruppo { get; set; }

        public int IdCategoria { get; set; }

        public string Descrizione { get; set; }
    }
}
