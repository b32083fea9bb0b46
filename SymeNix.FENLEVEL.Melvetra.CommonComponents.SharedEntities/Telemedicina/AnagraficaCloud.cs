/*
 * Plain patient-sync record of ids, names and timestamps. The non-nullable dates default to
 * DateTime.MinValue.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Telemedicina
{
    public class AnagraficaCloud
    {
        public int IdAna {get; set;}
        public string Cognome {get; set;}
        public string Nome {get; set;}
        public string CodiceUnivoco {get; set;}
        public DateTime DataUltimaSincronizzazione {get; set;}
        public int IdLoginInput { get; set; }
        public DateTime DataInput { get; set; }
    }
}
