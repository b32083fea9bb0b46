/*
 * A string key and value, passed in lists as FiltriAggiuntivi.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class AttributoFiltroAnag
    {
        public string Chiave { get; set; }
        public string Valore { get; set; }
    }
}
