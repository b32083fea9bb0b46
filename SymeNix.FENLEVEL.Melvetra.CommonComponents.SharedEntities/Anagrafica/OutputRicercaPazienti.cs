/*
 * Carries a patient search result. Json.NET skips Pazienti, so only PazientiJson and
 * NumeroPazientiTrovati survive serialization.
 */
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class OutputRicercaPazienti
    {
        [Newtonsoft.Json.JsonIgnore]
        public List<AnagraficaDinamica> Pazienti { get; set; }
        public List<string> PazientiJson { get; set; }
        public int NumeroPazientiTrovati { get; set; }
    }
}
