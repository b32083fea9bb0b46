/*
 * Reports an extraction's state: a numeric stato, a progress integer, exception text and an
 * instance id.
 */
namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class StatoEstrazione
    {
        public double stato { get; set; }
        public string Eccezione { get; set; }
        public string InstanceID { get; set; }
        public int statoProgresso {get; set; }
    }
}
