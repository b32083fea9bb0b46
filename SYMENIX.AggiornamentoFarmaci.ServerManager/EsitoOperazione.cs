/*
 * Result holder of two flags and an error string, with no behavior.
 */
namespace SYMENIX.AggiornamentoFarmaci.ServerManager
{
    public class EsitoOperazione
    {
        public bool IsOK { get; set; }

        public string Errore { get; set; }

        public bool IsStopEseguito { get; set; }
    }
}
