/*
 * Holds a score record keyed by IdEQ and sezione, with two double scores, an answer count and a
 * DateTime, using the same property names and types as Questionario; each setter stores its value
 * and raises a notification under the property's name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Educazione
{
    public class QuestionarioDati : BaseModel
    {
        private int m_IdEQ;
        public int IdEQ
        {
            get { return m_IdEQ; }
            set
            {
                m_IdEQ = value;
                OnPropertyChanged("IdEQ");
            }
        }

        /// <summary>
        /// Same name and type as Questionario.sezione, which CloneAsValutazione sets to 2; nothing
        /// here restricts the value.
        /// </summary>
        private int m_sezione;
        public int sezione
        {
            get { return m_sezione; }
            set
            {
                m_sezione = value;
                OnPropertyChanged("sezione"); 
            }
        }


        private double m_punteggio;
        public double punteggio
        {
            get { return m_punteggio; }
            set
            {
                m_punteggio = value;
                OnPropertyChanged("punteggio"); 
            }
        }


        /// <summary>
        /// There are no maxima or question count here, so the equal-counts test of Questionario's
        /// tooltip cannot be made from this type alone.
        /// </summary>
        private double m_punteggio2;
        public double punteggio2
        {
            get { return m_punteggio2; }
            set
            {
                m_punteggio2 = value;
                OnPropertyChanged("punteggio2"); 
            }
        }

        private int m_numeroRisposte;
        public int numeroRisposte
        {
            get { return m_numeroRisposte; }
            set
            {
                m_numeroRisposte = value;
                OnPropertyChanged("numeroRisposte");
            }
        }

        private DateTime m_data;
        public DateTime data
        {
            get { return m_data; }
            set
            {
                m_data = value;
                OnPropertyChanged("data");
            }
        }
    }
}
