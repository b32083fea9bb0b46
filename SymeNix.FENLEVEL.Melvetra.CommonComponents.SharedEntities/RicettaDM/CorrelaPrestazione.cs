/*
 * Plain data holder linking two nullable ids, IdRDP and IdRDPD, to a PrestazioneDM; the
 * constructor sets none of them.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    public class CorrelaPrestazione {
        
        #region public methods
        
        public CorrelaPrestazione() {
        }

        public int? IdRDP { get; set; }
        public int? IdRDPD { get; set; }
        public PrestazioneDM PrestazioneDM { get; set; }
        #endregion public methods
    }
}
