/*
 * Plain container pairing an AnagraficaDinamica with its list of EsenzioneAssociata; it raises no
 * notifications, and both properties start null.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Stampe
{
    public class StampaAnagraficaDati
    {
        public AnagraficaDinamica Anagrafica { get; set; }
        public List<EsenzioneAssociata> Esenzioni { get; set; }
    }
}
