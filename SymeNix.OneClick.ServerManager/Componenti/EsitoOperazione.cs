/*
 * Outcome of an operation; the generic subclass adds a typed result.
 */
namespace SymeNix.OneClick.ServerManager.Componenti
{
    public class EsitoOperazione
    {
        public EsitoOperazione()
        {
            // Explicit, though a new bool already defaults to false.
            IsStopEseguito = false;
        }
        public bool IsOK { get; set; }
        public string Errore { get; set; }

        public bool IsStopEseguito { get; set; }
    }

    public class EsitoOperazione<T> : EsitoOperazione
    {
        public T Return { get; set; }
    }
}
