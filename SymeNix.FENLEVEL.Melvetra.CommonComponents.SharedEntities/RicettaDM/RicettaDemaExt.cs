/*
 * Links a prescription's NRE, patient tax code and internal ids with its internal process state
 * and a list of CUPPrenotazioneDatiDM entries; all are plain auto-properties, and the list is null
 * until set.
 */
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{   
    [Serializable]
    public class RicettaDemaExt
    {
        public RicettaDemaExt()
        { 
        }

        public string NRE { get; set; }
        public string CodFiscalePaz { get; set; }

        public int IdRDP { get; set; }
        public int IdAna { get; set; }
        public StatoProcessoInterno? StatoProcessoInterno { get; set; }
        public List<CUPPrenotazioneDatiDM> ListaCPD { get; set; }
    }
}
