/*
 * Inherits every ParametriInserimentoAnagraficaRemota input and adds a FiltriRicercaRemota filter
 * set and an optional IdAna.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ParametriRiconciliaAnagrafica : ParametriInserimentoAnagraficaRemota
    {
        public FiltriRicercaRemota FiltriRicercaRemota { get; set; }
        public int? IdAna { get; set; }
    }
}
