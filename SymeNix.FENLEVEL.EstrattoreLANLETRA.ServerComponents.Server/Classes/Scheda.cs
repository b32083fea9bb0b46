/*
 * Holds a dated scheda for a patient; IdScheda is preset to 999, so an unassigned instance reads
 * 999 rather than 0.
 */
namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class Scheda
    {        
        public Scheda()
        {            
            this.IdScheda = 999;
        }

        public int IdAna { get; set; }
        public System.DateTime Data { get; set; }
        public short IdScheda { get; set; }
        public string Descrizione { get; set; }
    }
}
