/*
 * Holds five values for one time entry: Tempo, a separate TempoVisualizzazione, Ordinamento, a
 * Nascosto flag and a Tipo string. Each setter stores its value and reports the change by name
 * through OnPropertyChanged.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    /// <summary>
    /// Classe custom per nomi "Soggettivi" degli orari di esecuzione del test dinamico (Pasti, ecc)
    /// </summary>
   public class TimeList : BaseModel
    {
        private Int16 m_Tempo;
        public Int16 Tempo
        {
            get { return m_Tempo; }
            set
            {
                m_Tempo = value;
                OnPropertyChanged("Tempo");
            }
        }

        /// <summary>
        /// This is stored apart from Tempo, and no setter copies one into the other, so the two can
        /// differ.
        /// </summary>
        private Int16 m_TempoVisualizzazione;
        public Int16 TempoVisualizzazione
        {
            get { return m_TempoVisualizzazione; }
            set
            {
                m_TempoVisualizzazione = value;
                OnPropertyChanged("TempoVisualizzazione");
            }
        }

        /// <summary>
        /// The class only holds this value; it does no sorting itself.
        /// </summary>
        private Int16 m_Ordinamento;
        public Int16 Ordinamento
        {
            get { return m_Ordinamento; }
            set
            {
                m_Ordinamento = value;
                OnPropertyChanged("Ordinamento");
            }
        }

        /// <summary>
        /// The flag is only stored, and nothing in the class filters on it.
        /// </summary>
        private bool m_Nascosto;
        public bool Nascosto
        {
            get { return m_Nascosto; }
            set
            {
                m_Nascosto = value;
                OnPropertyChanged("Nascosto");
            }
        }

        private string m_Tipo;
        public string Tipo
        {
            get { return m_Tipo; }
            set
            {
                m_Tipo = value;
                OnPropertyChanged("Tipo");
            }
        }
    }
}
