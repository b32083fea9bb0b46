/*
 * Pairs a code with its description and builds, on each read, a display string that joins the two
 * trimmed parts and skips whichever is blank.
 */
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class DiagnosiCodificata
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }

        /// <summary>
        /// Excluded from JSON. Example: Codice " A1 " and Descrizione "desc" give "A1 desc". Blank
        /// or null parts are dropped with no extra space, and both blank gives "".
        /// </summary>
        [JsonIgnore]
        public string DescrEstesa
        {
            get
            {
                string descrEstesa = "";

                if (!string.IsNullOrWhiteSpace(Codice))
                {
                    descrEstesa = Codice.Trim();
                }

                if (!string.IsNullOrWhiteSpace(Descrizione))
                {
                    if (descrEstesa != "")
                    {
                        descrEstesa += " " + Descrizione.Trim();
                    }
                    else
                    {
                        descrEstesa = Descrizione.Trim();
                    }
                }

                return descrEstesa;
            }
        }
    }
}
