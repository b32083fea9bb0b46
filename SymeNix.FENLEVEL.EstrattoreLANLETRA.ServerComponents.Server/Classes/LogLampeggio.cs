using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    /// <summary>
    /// Daily count of the AI alerts shown to the doctor (NumSegnalazioni) and of the clicks on
    /// them (NumClick), with the time of the last of each.
    /// </summary>
    public class LogLampeggio
    {
        public int IdAna { get; set; }
        public DateTime Data { get; set; }
        public int NumSegnalazioni { get; set; }
        public int NumClick { get; set; }
        public DateTime? LastSegnalazione { get; set; }
        public DateTime? LastClick { get; set; }
    }
}
