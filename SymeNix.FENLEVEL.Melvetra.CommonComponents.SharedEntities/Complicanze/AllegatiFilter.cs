/*
 * Gathers the criteria of a filter as a BaseModel entity: an int IdAna, an optional IdScheda, an
 * optional single Data, a DateRange, an EnumPeriodo and a Scheda string. Each setter stores its
 * value and calls OnPropertyChanged with its own name. No setter reads or adjusts another
 * property, so Data, DateRange and Periodo are set independently and nothing in this class keeps
 * them consistent with each other.
 */
using System;

using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Common;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.CustomExceptions;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class AllegatiFilter : BaseModel
    {
        #region declare

        private int m_IdAna;

        /// <summary>
        /// IdScheda and Data are nullable and start null, while IdAna starts at 0 and Periodo at
        /// the default value of EnumPeriodo.
        /// </summary>
        private short? m_IdScheda;

        private DateTime? m_Data;

        private DateRange m_DateRange;

        private EnumPeriodo m_Periodo;

        /// <summary>
        /// Scheda is a separate string from IdScheda, and setting one does not update the other.
        /// </summary>
        private string m_Scheda;

        #endregion

        #region property

        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public short? IdScheda
        {
            get { return m_IdScheda; }
            set
            {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
            }
        }

        public DateTime? Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        public DateRange DateRange
        {
            get { return m_DateRange; }
            set
            {
                m_DateRange = value;
                OnPropertyChanged("DateRange");
            }
        }

        public EnumPeriodo Periodo
        {
            get { return m_Periodo; }
            set
            {
                m_Periodo = value;
                OnPropertyChanged("Periodo");
            }
        }

        public string Scheda
        {
            get { return m_Scheda; }
            set
            {
                m_Scheda = value;
                OnPropertyChanged("Scheda");
            }
        }

        #endregion
    }
}
