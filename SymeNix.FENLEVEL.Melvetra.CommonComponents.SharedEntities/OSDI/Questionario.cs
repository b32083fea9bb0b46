/*
 * Holds one questionnaire instance with descriptive fields, a date, scores and its list of Domanda
 * items. Alongside it, QuestionarioDati is a lighter record of IdIQ, sezione, punteggio and data.
 * In Questionario, only punteggio, numeroRisposte and numeroDomande pass their names to
 * OnPropertyChanged. The rest are auto-properties with no notification.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;
using System.Collections.Generic;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class Questionario : BaseModel
    {
        #region Variabili private

        private int m_punteggio;
        private int m_numeroRisposte;
        private int m_numeroDomande;
        #endregion

        #region Proprietà Pubbliche

        public string descrQuest { get; set; }
        public string testoQuest { get; set; }
        public int tipoQuest { get; set; }
        public int IdPercorso { get; set; }
        public int IdIQ { get; set; }
        public int layoutQuest { get; set; }
        public DateTime data { get; set; }
        public int sezione { get; set; }
        public int punteggioMax { get; set; }
        public int punteggio
        {
            get { return m_punteggio; }
            set { m_punteggio = value; OnPropertyChanged("punteggio"); }
        }
        public int numeroRisposte
        {
            get { return m_numeroRisposte; }
            set { m_numeroRisposte = value; OnPropertyChanged("numeroRisposte"); }
        }
        public int numeroDomande
        {
            get { return m_numeroDomande; }
            set { m_numeroDomande = value; OnPropertyChanged("numeroDomande"); }
        }
        public double rossoGiallo { get; set; }
        public double gialloVerde { get; set; }

        public string nomeTipoQuest { get; set; }

        public List<Domanda> dom { get; set; }
        #endregion
        /// <summary>
        /// dom starts as an empty list, so callers can add items at once.
        /// </summary>
        public Questionario()
        {
            dom = new List<Domanda>();
        }

    }

    /// <summary>
    /// Plain data class: it does not extend BaseModel and calls no notification method.
    /// </summary>
    public class QuestionarioDati
    {
        public int IdIQ { get; set; }
        public int sezione { get; set; }
        public int punteggio { get; set; }
        public DateTime data { get; set; }

    }
}
