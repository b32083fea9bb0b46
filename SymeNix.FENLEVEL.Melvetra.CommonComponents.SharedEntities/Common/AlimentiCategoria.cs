/*
 * Plain data record: an integer IdCategoria and its Descrizione text.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common
{
    public class AlimentiCategoria
    {
        public int IdCategoria { get; set; }

        public string Descrizione { get; set; }
    }
}
