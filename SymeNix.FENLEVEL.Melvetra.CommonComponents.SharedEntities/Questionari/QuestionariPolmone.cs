/*
 * Groups four questionnaire objects for one patient id and date, with the patient id, date and sex
 * as plain auto-properties. Each questionnaire setter stores the new instance and calls the
 * inherited OnPropertyChanged with its own name, while the plain properties call nothing when
 * changed.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
    public class QuestionariPolmone : BaseModel
    {
        public int IdAna { get; set; }
        public DateTime Data { get; set; }
        public char Sesso { get; set; }
        /// <summary>
        /// This setter runs only when a whole questionnaire is replaced. A change to a property
        /// inside the stored questionnaire is never reported under this container's property name.
        /// </summary>
        private QuestionarioSonnolenza m_QuestionarioSonnolenza;
        public QuestionarioSonnolenza QuestionarioSonnolenza
        {
            get { return m_QuestionarioSonnolenza; }
            set { m_QuestionarioSonnolenza = value; OnPropertyChanged("QuestionarioSonnolenza"); }
        }
        private QuestionarioCAT m_QuestionarioCAT;
        public QuestionarioCAT QuestionarioCAT
        {
            get { return m_QuestionarioCAT; }
            set { m_QuestionarioCAT = value; OnPropertyChanged("QuestionarioCAT"); }
        }
        private QuestionarioACT m_QuestionarioACT;
        public QuestionarioACT QuestionarioACT
        {
            get { return m_QuestionarioACT; }
            set { m_QuestionarioACT = value; OnPropertyChanged("QuestionarioACT"); }
        }
        private QuestionarioSTOPBang m_QuestionarioSTOPBang;
        public QuestionarioSTOPBang QuestionarioSTOPBang
        {
            get { return m_QuestionarioSTOPBang; }
            set { m_QuestionarioSTOPBang = value; OnPropertyChanged("QuestionarioSTOPBang"); }
        }
    }
}
