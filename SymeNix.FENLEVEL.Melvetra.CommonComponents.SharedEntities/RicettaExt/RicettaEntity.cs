/*
 * Declares a result enumeration and, in the nested PriveRen namespace, item kind and local and
 * remote state enumerations.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaExt
{
    public enum Esito
    {
        /// <summary>
        /// Annulla is 0 and so the default.
        /// </summary>
        Annulla,
        OK,
        WarningBloccante,
        Errore
    }

    namespace PriveRen
    {
        public enum PrestazioneFarmaco
        {
            Errore = -100,
            Undefined = -1,
            Prestazione = 0,
            Farmaco = 1,
            Presidio = 2
        }

        /// <summary>
        /// Stato and StatoRemoto share values, and their default 0 is Aggiornato, not Undefined,
        /// which is -1.
        /// </summary>
        public enum Stato
        {
            Errore = -100,
            Undefined = -1,
            Aggiornato = 0,
            DaInserire = 1,
            DaModificare = 2,
            DaCancellare = 3
        }

        public enum StatoRemoto
        {
            Errore = -100,
            Undefined = -1,
            Aggiornato = 0,
            DaInserire = 1,
            DaModificare = 2,
            DaCancellare = 3
        }
    }
}
