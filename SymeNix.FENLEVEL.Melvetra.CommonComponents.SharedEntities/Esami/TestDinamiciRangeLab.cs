/*
 * Holds a lower and an upper range bound, both nullable and null by default, for an IdTest,
 * IdValore, IdLab and Ordinamento. Only the two bounds report changes through OnPropertyChanged;
 * the four identifiers are plain auto-properties.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
   public class TestDinamiciRangeLab : BaseModel
    {
        public int IdTest { get; set; }
        public int IdValore { get; set; }
        public short Ordinamento { get; set; }
       
        public int IdLab { get; set; }

        private Double? m_RangeMin = null;
        public Double? RangeMin
        {
            get { return m_RangeMin; }
            set
            {
                m_RangeMin = value;
                OnPropertyChanged("RangeMin");
            }
        }

        private Double? m_RangeMax = null;
        public Double? RangeMax
        {
            get { return m_RangeMax; }
            set
            {
                m_RangeMax = value;
                OnPropertyChanged("RangeMax");
            }
        }
    }
}
