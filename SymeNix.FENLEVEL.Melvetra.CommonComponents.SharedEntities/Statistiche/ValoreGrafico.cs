/*
 * One chart value, tagged with a Serie string and a description and holding three double measures.
 * DatiGrafico holds a collection of these.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    public class ValoreGrafico
    {
        #region Properties
        public string Serie { get; set; }

        public string DescrizioneValore { get; set; }

        public double Percentuale { get; set; }

        public double Totale { get; set; }

        public double Deviazione { get; set; }
        #endregion
    }
}
