/*
 * Pairs a name with a query string; no logic.
 */
namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class TabellaDaAggiornare
    {
        public string Nome { get; set; }

        public string Query { get; set; }
    }
}
