/*
 * Container holding a list of RicettaDemaSpecMedico items and a list of integer ids; both stay
 * null until assigned.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    using System.Collections.Generic;


    public class DatiRicettaDemaStrutturaConf {
        #region public methods
        public DatiRicettaDemaStrutturaConf() {
        }
        public List<RicettaDemaSpecMedico> ListaRicettaDemaSpecMedico { get; set; }
        public List<int> ListaLoginCentri { get; set; }
        #endregion public methods
    }
   
}
