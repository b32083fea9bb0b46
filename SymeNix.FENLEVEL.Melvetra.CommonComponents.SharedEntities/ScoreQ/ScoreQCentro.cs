/*
 * Holds a centre's current score and its calculation date, the previous year's score and year, and
 * an input login id. All are nullable, so missing values stay null.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.ScoreQ
{
    public class ScoreQCentro
    {
        public int? IdCentro { get; set; }
        public int? ScoreQAttuale { get; set; }
        public DateTime? DataCalcoloScoreQ { get; set; }
        public int? ScoreQAnnoPrec { get; set; }
        public int? AnnoPrec { get; set; }
        public int? IdLoginInput { get; set; }

        public ScoreQCentro()
        {
        }
    }
}
