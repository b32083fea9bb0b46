/*
 * Plain data holder of nullable-id and string values, with one derived flag kept out of JSON
 * output.
 */
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    public class DispReg {
        public DispReg() {
        }

        public int? IdRDDR { get; set; }
        public string CodiceProd { get; set; }
        public string ValoreDM { get; set; }
        public string Descrizione { get; set; }
        public string Tipo { get; set; }

        /// <summary>
        /// True only when ValoreDM has non-whitespace text; null, empty or blank gives false.
        /// </summary>
        [JsonIgnore] 
        public bool IsShowToolTipDescr 
        {
            get { return !string.IsNullOrWhiteSpace(ValoreDM);}
        }
    }
}
