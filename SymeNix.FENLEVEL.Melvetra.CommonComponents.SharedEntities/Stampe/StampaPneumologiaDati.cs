/*
 * Plain container for several data sets that raises no notifications; every property starts null
 * until assigned.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Spirometria;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Utenti;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Stampe
{
    public class StampaPneumologiaDati
    {
        public Allergie Allergie { get; set; }
        /// <summary>
        /// Written as Spirometria.Spirometria because a bare Spirometria would bind to the
        /// namespace of that name under SharedEntities, not to the type.
        /// </summary>
        public Spirometria.Spirometria Spirometria { get; set; }
        public Polisonnografia polisonnografia { get; set; }
        public Dictionary<string, List<SchedePrestazioniCodifica>> Codifiche { get; set; }
        public List<UtenteLogin> Utenti { get; set; }
        public List<CentroCosto> CentriCosto { get; set; }
    }
}
