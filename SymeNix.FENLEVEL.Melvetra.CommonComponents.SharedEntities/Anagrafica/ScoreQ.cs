/*
 * Keeps a current and a previous-year score for one IdAna and treats a stored -1 as missing. It
 * derives Avanzamento by comparing the two scores and formats both through the Resources.ScoreQ
 * template.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties;
using Newtonsoft.Json;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class ScoreQ : BaseModel
    {
        private int m_IdAna;
        private int? m_ScoreQAttuale;
        private DateTime m_DataCalcoloScoreQ;
        private int? m_ScoreQAnnoPrec;
        private int? m_AnnoPrec;


        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }
        public int? ScoreQAttuale
        {
            // A stored -1 reads back as null, so ToString and Avanzamento see it as missing. Other
            // values, including -2, pass through unchanged.
            get { return m_ScoreQAttuale == -1 ? null : m_ScoreQAttuale;  }
            // Also raises a notification for Avanzamento, because that value is computed from this
            // score.
            set { m_ScoreQAttuale = value; OnPropertyChanged("ScoreQAttuale"); OnPropertyChanged("Avanzamento"); }
        }
        public DateTime DataCalcoloScoreQ
        {
            get { return m_DataCalcoloScoreQ; }
            set { m_DataCalcoloScoreQ = value; OnPropertyChanged("DataCalcoloScoreQ"); }
        }
        public int? ScoreQAnnoPrec
        {
            get { return m_ScoreQAnnoPrec == -1 ? null : m_ScoreQAnnoPrec; }
            set { m_ScoreQAnnoPrec = value; OnPropertyChanged("ScoreQAnnoPrec"); }
        }
        public int? AnnoPrec
        {
            get { return m_AnnoPrec; }
            set { m_AnnoPrec = value; OnPropertyChanged("AnnoPrec"); }
        }

        [JsonIgnore]
        public short? Avanzamento
        {
            get
            {
                // A lifted comparison with a null operand is false, so if either score is null (or
                // a stored -1) both tests fail and 0 is returned. For example, 30 against 25 gives
                // 1 and 20 against 25 gives -1.
                if (ScoreQAttuale > ScoreQAnnoPrec) return 1 ;
                if (ScoreQAttuale < ScoreQAnnoPrec) return -1;
                return 0;
            }
        }

        public override string ToString()
        {
            string attuale = string.Empty;
            string precedente = string.Empty;

            // Null fails >= 0, so a missing score falls through to NonCalcolato; a score of 28
            // becomes "28/40".
            if (ScoreQAttuale >= 0)
            {
                attuale += ScoreQAttuale.ToString() + "/40";
            }
            else 
            {
                attuale += SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties.Resources.NonCalcolato;
            }

            if (ScoreQAnnoPrec >= 0)
            {
                precedente += ScoreQAnnoPrec.ToString() + "/40";
            }
            else
            {
                precedente += SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties.Resources.NonCalcolato;
            }

            // When AnnoPrec is null, AnnoPrec.ToString() yields an empty string. Resources.ScoreQ
            // receives the current text, the year and the previous text as arguments 0, 1 and 2.
            return string.Format(SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Properties.Resources.ScoreQ, attuale, AnnoPrec.ToString(), precedente);
        }

    }
}
