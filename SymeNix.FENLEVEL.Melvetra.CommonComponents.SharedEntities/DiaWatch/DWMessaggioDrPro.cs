using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DiaWatch
{
    /// <summary>
    /// A DoctorPro message as the dashboard shows it, with its traffic-light state.
    /// </summary>
    public class DWMessaggioDrPro
    {
        public TileStatus MessageStatus { get; set; }
    }
}
