/*
 * Compact person record. It holds string identifiers and names, an optional birth date, and
 * birthplace, residence and domicile as single text fields. AnagraficaRemotaExt extends it.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.AnagraficaIntegr
{
    public class AnagraficaRemota
    {
        public string Identificativo { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        public string Sesso { get; set; }


        public DateTime? DDN { get; set; }
        public string CodFiscale { get; set; }
        public string LuogoNascita { get; set; }
        public string TesseraSanitaria { get; set; }
        public string LuogoResidenza { get; set; }
        public string LuogoDomicilio { get; set; }
        public string IdentificativoRegionale { get; set; }
    }
}
