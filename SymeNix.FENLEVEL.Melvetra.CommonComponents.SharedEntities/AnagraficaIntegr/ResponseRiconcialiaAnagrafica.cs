/*
 * Result with Esito and IsFusione flags, Errore and MessageOkWithError texts, and an
 * AnagraficaLocaleMaster record.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ResponseRiconcialiaAnagrafica
    {

        public ResponseRiconcialiaAnagrafica()
        {
            // The chained assignment sets IsFusione to false and then gives Esito that same value.
            Esito = IsFusione = false;
        }
        public bool Esito { get; set; }
        public string Errore { get; set; }

        public string MessageOkWithError { get; set; }
        public bool IsFusione { get; set; }
        public AnagraficaLocale AnagraficaLocaleMaster { get; set; }
    }
}
