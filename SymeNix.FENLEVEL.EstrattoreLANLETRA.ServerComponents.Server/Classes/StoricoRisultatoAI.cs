/*
 * Carries one row from ADOServer.GetStoricoRisultatiAI. It holds the SC score, quality and
 * exam-count values as doubles, the IsNefropatia and IsCardiopatia flags as ints, and the centre,
 * input login and input date.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class StoricoRisultatoAI
    {
        /// <summary>
        /// Every SC value and both Is flags start at -1, so a value never filled from the database
        /// stays distinguishable from a real 0. IdAna, IdScheda, IdCentro, IdLoginInput and both
        /// dates keep their type defaults.
        /// </summary>
        public StoricoRisultatoAI()
        {
            this.SCScoreLastValue = -1;
            this.SCScoreAvgValue = -1;
            this.SCScoreLastValue02 = -1;
            this.SCScoreAvgValue02 = -1;
            this.SCQuality = -1;
            this.SCQuality02 = -1;
            this.SCNumEsami = -1;
            this.SCNumEsamiGood = -1;
            this.SCPercEsamiGood = -1;
            this.IsNefropatia = -1;
            this.IsCardiopatia = -1;
        }
        public int IdAna { get; set; }
        public short IdScheda { get; set; }
        public DateTime Data { get; set; }
        public double SCScoreLastValue { get; set; }
        public double SCScoreAvgValue { get; set; }
        public double SCScoreLastValue02 { get; set; }
        public double SCScoreAvgValue02 { get; set; }
        public double SCQuality { get; set; }
        public double SCQuality02 { get; set; }
        public double SCNumEsami { get; set; }
        public double SCNumEsamiGood { get; set; }
        public double SCPercEsamiGood { get; set; }
        public Int32 IdCentro { get; set; }
        public Int32 IdLoginInput { get; set; }
        public DateTime DataInput { get; set; }
        public Int32 IsNefropatia { get; set; }
        public Int32 IsCardiopatia { get; set; }
    }
}
