/*
 * Result holding a detailed remote record, warning strings, a list of AnagraficaLocale and an
 * optional IdAna. Both lists stay null unless whoever builds the result assigns them.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class ResponseInserimentoAnagraficaRemota
    {
        public ResponseInserimentoAnagraficaRemota()
        {
            IdAna = null;
        }
        public AnagraficaRemotaDettaglio AnagraficaRemota { get; set; }
        public List<String> ListaWarning { get; set; }
        public List<AnagraficaLocale> ListaAnagrafiche { get; set; }
        public int? IdAna { get; set; }
    }
}
