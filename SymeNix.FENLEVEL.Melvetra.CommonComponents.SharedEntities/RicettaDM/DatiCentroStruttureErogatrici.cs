/*
 * Container pairing one CentroParametriRD with a list of RicettaDemaErogatore items; both stay
 * null until a caller assigns them.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    using System.Collections.Generic;


    public class DatiCentroStruttureErogatrici {

        #region public methods
        public DatiCentroStruttureErogatrici() {
        }

        public CentroParametriRD CentroParametriRD { get; set; }
        public List<RicettaDemaErogatore> ListaRicettaDemaErogatore { get; set; }
        #endregion public methods
    }
}
