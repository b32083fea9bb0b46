/*
 * Holds one instrumental exam entry for the patient in IdAna.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class EsameStrumentale
    {
        public EsameStrumentale()
        {
            // Descrizione starts as an empty string, not null, while Codice stays null until set.
            this.Descrizione = string.Empty;
        }

        public int IdPrest { get; set; }
        public String Descrizione { get; set; }
        public DateTime Data { get; set; }
        public String Codice { get; set; }
        public int IdAna { get; set; }
    }
}
