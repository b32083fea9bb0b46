/*
 * Groups a patient's cardiovascular risk data as a BaseModel: one RischioCardio entry, a list of
 * them, and five questionnaire objects. Every member except IdAna, Data and Sesso raises
 * OnPropertyChanged with its own name when set. Those three are plain auto-properties and raise
 * nothing. The constructor creates ListaRischioCardio empty, while RischioCardio and all five
 * questionnaire properties stay null until a caller assigns them.
 */
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
    #region Classes

    public class RischioCardioQuestionari : BaseModel
    {
        #region Constructors

        public RischioCardioQuestionari()
        {
            // Starting from an empty list lets callers add entries without a null check.
            this.ListaRischioCardio = new List<RischioCardio>();
        }

        #endregion

        #region Properties

        public int IdAna { get; set; }

        public System.DateTime Data { get; set; }

        public char Sesso { get; set; }

        private RischioCardio m_RischioCardio;

        public RischioCardio RischioCardio
        {
            get { return this.m_RischioCardio; }
            // The notification passes the property name as a string literal, so renaming the
            // property without changing the literal stops bound views from refreshing.
            set { this.m_RischioCardio = value; OnPropertyChanged("RischioCardio"); }
        }

        private List<RischioCardio> m_ListaRischioCardio;

        public List<RischioCardio> ListaRischioCardio
        {
            get { return this.m_ListaRischioCardio; }
            // Only replacing the whole list raises ListaRischioCardio; adding or removing items on
            // the existing list raises no notification.
            set { this.m_ListaRischioCardio = value; OnPropertyChanged("ListaRischioCardio"); }
        }

        #endregion

        #region Fields

        private QuestionarioRischioMorte m_QuestionarioRischioMorte;

        public QuestionarioRischioMorte QuestionarioRischioMorte
        {
            get { return this.m_QuestionarioRischioMorte; }
            set { this.m_QuestionarioRischioMorte = value; OnPropertyChanged("QuestionarioRischioMorte"); }
        }

        private QuestionarioAlimentare m_QuestionarioAlimentare;

        public QuestionarioAlimentare QuestionarioAlimentare
        {
            get { return this.m_QuestionarioAlimentare; }
            set { this.m_QuestionarioAlimentare = value; OnPropertyChanged("QuestionarioAlimentare"); }
        }

        /// <summary>
        /// The backing field is spelled m_QuestionarioHasBled, but the notification must carry the
        /// property name QuestionarioHASBLED, not the field name.
        /// </summary>
        private QuestionarioHASBLED m_QuestionarioHasBled;

        public QuestionarioHASBLED QuestionarioHASBLED
        {
            get { return this.m_QuestionarioHasBled; }
            set { this.m_QuestionarioHasBled = value; OnPropertyChanged("QuestionarioHASBLED"); }
        }

        private QuestionarioDAPT m_QuestionarioDAPT;

        public QuestionarioDAPT QuestionarioDAPT
        {
            get { return this.m_QuestionarioDAPT; }
            set { this.m_QuestionarioDAPT = value; OnPropertyChanged("QuestionarioDAPT"); }
        }

        private QuestionarioCHADSVAS m_QuestionarioCHADSVAS;

        public QuestionarioCHADSVAS QuestionarioCHADSVAS
        {
            get { return this.m_QuestionarioCHADSVAS; }
            set { this.m_QuestionarioCHADSVAS = value; OnPropertyChanged("QuestionarioCHADSVAS"); }
        }


        #endregion
    }

    #endregion
}
