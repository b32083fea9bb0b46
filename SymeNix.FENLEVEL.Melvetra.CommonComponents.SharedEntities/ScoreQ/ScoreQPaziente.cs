/*
 * Holds a patient's current and previous-year scores, the calculation date and a warning, and
 * formats them into a display text.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ScoreQ
{
    public class ScoreQPaziente
    {
        public int ScoreQAttuale { get; set; }
        public int ScoreQAnnoPrec { get; set; }
        public int AnnoPrec { get; set; }
        public DateTime DataCalcoloScoreQ { get; set; }
        /// <summary>
        /// ToShortDateString follows the current culture's date format. An unset date shows
        /// DateTime.MinValue.
        /// </summary>
        public string DataCalcoloScoreQString
        {
            get { return DataCalcoloScoreQ.ToShortDateString(); }
        }
        public string Warning { get; set; }

        public override string ToString()
        {
            string sAttuale = String.Empty;
            string sPrecedente = String.Empty;

            // A negative score is shown as the NonCalcolato resource text; zero or more is shown
            // out of 40. For example, 27 becomes "27/40", and -1 becomes the not-calculated text.
            if (ScoreQAttuale >= 0)
                sAttuale = sAttuale + ScoreQAttuale.ToString() + "/40";
            else
                sAttuale = sAttuale + global::SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties.Resources.NonCalcolato;

            if (ScoreQAnnoPrec >= 0)
                sPrecedente = sPrecedente + ScoreQAnnoPrec.ToString() + "/40";
            else
                sPrecedente =sPrecedente + global::SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties.Resources.NonCalcolato;

            // Fills the ScoreQ resource format with the current text, AnnoPrec and the previous
            // text as arguments 0, 1 and 2. AnnoPrec is printed even when the previous score is
            // negative.
            return string.Format(global::SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties.Resources.ScoreQ,
                                       sAttuale, AnnoPrec.ToString(), sPrecedente);
        }
    }
}
