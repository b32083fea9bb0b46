/*
 * Holds a message text for a patient and prescription id, with a sent flag; the constructor
 * defaults Formato to "json".
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Glicemico
{
    public class GGPRSMessaggi
    {
        public int IdAna { get; set; }
        public int IdPrescr { get; set; }
        public string Messaggio { get; set; }
        public int Inviato { get; set; }
        public string Formato { get; set; }
        public GGPRSMessaggi()
        {
            Formato = "json";
        }

    }
}
