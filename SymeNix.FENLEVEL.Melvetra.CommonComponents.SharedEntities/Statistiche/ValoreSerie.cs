/*
 * Plain data holder for one point of a named series, with no BaseModel base and no change
 * notification.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Statistiche
{
    public class ValoreSerie
    {
        public string Serie { get; set; }
        public string Nome { get; set; }
        public double? Valore { get; set; }
        public double? Valore2 { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Leaves Valore2 null; callers that need a second value use the five-argument constructor
        /// below.
        /// </summary>
        public ValoreSerie(string serie, string nome, double? valore, string note = null)
        {
            this.Serie = serie;
            this.Nome = nome;
            this.Valore = valore;
            this.Note = note;
        }
        public ValoreSerie(string serie, string nome, double? valore, double? valore2, string note = null)
        {
            this.Serie = serie;
            this.Nome = nome;
            this.Valore = valore;
            this.Valore2 = valore2;
            this.Note = note;
        }
        /// <summary>
        /// Every property stays null, for callers that fill them afterwards through the public
        /// setters.
        /// </summary>
        public ValoreSerie()
        {
        }


    }
}
