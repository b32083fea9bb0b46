using System;

using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    /// <summary>
    /// Pairs a date with a numeric ID so equal dates in a list or grid can still be told apart.
    /// </summary>
    public class DateTimeList : BaseModel
    {
        private DateTime m_Data;
        public DateTime Data
        {
            get
            {
                return this.m_Data;
            }
            set
            {
                this.m_Data = value;
                OnPropertyChanged("Data");
            }
        }
        /// <summary>
        /// Plain auto-property with no change notification, unlike Data, so a bound grid will not
        /// see later edits to ID.
        /// </summary>
        public int ID { get; set; } // a progressive identifier useful when the DateTime field shown on a grid is repeated 

        public DateTimeList()
            : base()
        {
        }
    }
}
