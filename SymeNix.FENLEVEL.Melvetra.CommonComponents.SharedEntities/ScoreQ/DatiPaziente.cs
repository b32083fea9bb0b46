/*
 * Holds a patient's id, names, diabetes type id and sex, and builds a display name from the names.
 */
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ScoreQ
{
    public class DatiPaziente
    {
        public int IdAna { get; set; }
        public string Cognome { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Joins the trimmed Cognome and Nome with one space, so " Abc " and "Def" give "Abc Def".
        /// It throws if either value is null.
        /// </summary>
        public string Nominativo
        {
            get
            {
                return this.Cognome.Trim() + " " + Nome.Trim();
            }
        }
        public int? IdTipoDiabete { get; set; }
        public string Sesso { get; set; }

        public DatiPaziente()
        {
        }
    }
}
