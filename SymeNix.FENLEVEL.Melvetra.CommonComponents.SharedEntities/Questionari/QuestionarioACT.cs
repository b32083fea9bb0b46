/*
 * Holds one filled-in ACT questionnaire for the record IdAna on date Data: five answers whose sum
 * is kept in Punteggio and mapped to a Rischio band. Each answer setter stores its value,
 * recomputes the total through aggiornaPunteggio, and only then calls OnPropertyChanged for
 * itself. A listener reacting to an answer therefore already sees the new total. Rischio has no
 * backing field and is derived from Punteggio on each read.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Questionari
{
    public class QuestionarioACT : BaseModel
    {
        /// <summary>
        /// All five answers start at 5, so a new instance totals 25 and reads as Rischio.Basso.
        /// While the constructor runs, the total passes through 5, 10, 15 and 20 as each setter
        /// recomputes it.
        /// </summary>
        public QuestionarioACT()
        {
            Domanda1 = 5;
            Domanda2 = 5;
            Domanda3 = 5;
            Domanda4 = 5;
            Domanda5 = 5;
        }

       

        private int m_IdAna;

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }


        private DateTime m_Data;

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }


        private int m_Domanda1;

        public int Domanda1
        {
            get { return m_Domanda1; }
            set
            {
                m_Domanda1 = value;
                aggiornaPunteggio();
                OnPropertyChanged("Domanda1");
            }
        }


        private int m_Domanda2;

        public int Domanda2
        {
            get { return m_Domanda2; }
            set
            {
                m_Domanda2 = value;
                aggiornaPunteggio();
                OnPropertyChanged("Domanda2");
            }
        }


        private int m_Domanda3;

        public int Domanda3
        {
            get { return m_Domanda3; }
            set 
            { 
                m_Domanda3 = value;
                aggiornaPunteggio();
                OnPropertyChanged("Domanda3");

            }
        }


        private int m_Domanda4;

        public int Domanda4
        {
            get { return m_Domanda4; }
            set
            {
                m_Domanda4 = value;
                aggiornaPunteggio();
                OnPropertyChanged("Domanda4");
            }
        }


        private int m_Domanda5;

        public int Domanda5
        {
            get { return m_Domanda5; }
            set
            {
                m_Domanda5 = value;
                aggiornaPunteggio();
                OnPropertyChanged("Domanda5");
            }
        }

        private int m_Punteggio;

        public int Punteggio
        {
            get { return m_Punteggio; }
            set 
            { 
                m_Punteggio = value; 
                OnPropertyChanged("Punteggio");
                // Rischio is computed from Punteggio and has no setter, so its notification is
                // raised here whenever the total changes.
                OnPropertyChanged("Rischio");
            }
        }

        public Rischio Rischio
        {
            get
            {
                // Bands: 25 or more is Basso, 20 to 24 is Medio, and below 20 is Alto. For
                // example, answers 4, 4, 4, 4, 4 give 20 and Medio.
                if (Punteggio >= 25)
                    return Rischio.Basso;

                if (Punteggio >= 20)
                    return Rischio.Medio;

                return Rischio.Alto;
            }
        }

        private void aggiornaPunteggio()
        {
            // Answers are summed as given, without range checks, and the assignment goes through
            // the Punteggio setter so Rischio is refreshed too.
            Punteggio = Domanda1 + Domanda2 + Domanda3 + Domanda4 + Domanda5;
        }
    }
}
