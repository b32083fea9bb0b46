/*
 * Extends FarmacoDM with the strings MotivazNote and NotaProd and the nullable integers NonSost,
 * CodMotivazione, QuantitaPrescrittaValore and IdRDDispReg, so one object carries both sets of
 * values.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM {
    // SOLO CLASSE LOCALE
    public class FarmPrescrDMDaCorreggere : FarmacoDM {
        public FarmPrescrDMDaCorreggere() {
        }

        public string MotivazNote { get; set; }
        public int? NonSost { get; set; }
        public int? CodMotivazione { get; set; }
        public string NotaProd { get; set; }
        //Quantità
        public int? QuantitaPrescrittaValore { get; set; }

        public int? IdRDDispReg { get; set; }
    }
}
