/*
 * Call result with a StatusEsitoCensimentoAnagraficaRemota value, a message string and an
 * AnagraficaBase record, which is null unless set.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class EsitoCensimentoAnagraficaRemota
    {
        public StatusEsitoCensimentoAnagraficaRemota Status { get; set; }
        public string Message { get; set; }
        public AnagraficaBase AnagraficaBase { get; set; }
    }
}
