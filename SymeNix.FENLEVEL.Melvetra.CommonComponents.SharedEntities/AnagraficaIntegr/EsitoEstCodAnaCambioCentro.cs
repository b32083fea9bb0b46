/*
 * Call result with a StatusEsitoEstCodAnaCambioCentro value, a message, an AnagraficaLocale and
 * NomeAltroCampoEstCodAna as a string.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class EsitoEstCodAnaCambioCentro
    {
        public StatusEsitoEstCodAnaCambioCentro Status { get; set; }
        public string Message { get; set; }
        public AnagraficaLocale AnagraficaLocale { get; set; }
        public string NomeAltroCampoEstCodAna { get; set; }
    }
}
