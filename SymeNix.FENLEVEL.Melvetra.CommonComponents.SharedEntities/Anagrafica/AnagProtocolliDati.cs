/*
 * Plain settable data holder with no logic, pairing an IdProtocollo with an IdAna and an IdCentro
 * over a dated period.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class AnagProtocolliDati
    {
        public int IdProtocollo { get; set; }
        public int IdAna { get; set; }
        public System.DateTime DataInizio { get; set; }
        /// <summary>
        /// Nullable, so a record may carry a start date with no end date.
        /// </summary>
        public System.Nullable<System.DateTime> DataFine { get; set; }
        public int IdLoginInput { get; set; }
        public int IdCentro { get; set; }
    }
}
