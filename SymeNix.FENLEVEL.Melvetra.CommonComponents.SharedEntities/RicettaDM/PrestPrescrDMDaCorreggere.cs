/*
 * Extends PrestazioneDM with a line's access type, note, quantity and session count as plain
 * nullable values with no change events, using int? where PrestPrescrDM uses double.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.RicettaDM
{
    public class PrestPrescrDMDaCorreggere : PrestazioneDM
    {
        public PrestPrescrDMDaCorreggere()
        {
        }

        public TipoAccesso? TipoAccessoValore { get; set; }
        public string DescrTestoLiberoNoteValore { get; set; }
        public int? QuantitaPrescrittaValore { get; set; }
        public int? NumeroSedutePrescr { get; set; }
    }
}
