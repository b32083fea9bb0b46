/*
 * Extends Esenzione with the IdAna it is linked to and a validity range, keeping all of
 * Esenzione's fields and its notification behaviour.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class EsenzioneAssociata : Esenzione
    {
        #region << Properties >>

        private int m_IdAna;
        public int IdAna
        {
            get
            {
                return m_IdAna;
            }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        /// <summary>
        /// Not nullable, so a start date that was never set reads as DateTime.MinValue.
        /// </summary>
        private DateTime m_DataInizio;
        public DateTime DataInizio
        {
            get
            {
                return m_DataInizio;
            }
            set
            {
                m_DataInizio = value;
                OnPropertyChanged("DataInizio");
            }
        }

        /// <summary>
        /// Nullable and unchecked: nothing here requires it to fall after DataInizio.
        /// </summary>
        private DateTime? m_DataFine;
        public DateTime? DataFine
        {
            get
            {
                return m_DataFine;
            }
            set
            {
                m_DataFine = value;
                OnPropertyChanged("DataFine");
            }
        }

        #endregion

    }
}
