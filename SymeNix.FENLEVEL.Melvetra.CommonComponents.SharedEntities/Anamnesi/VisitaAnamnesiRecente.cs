/*
 * Holds a Data, a HasAllegati flag and a nullable short Stato; each setter stores the value and
 * then calls OnPropertyChanged with its name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
{
    public class VisitaAnamnesiRecente : BaseModel
    {
        private DateTime m_Data;
        private bool m_HasAllegati;
        /// <summary>
        /// Stato is nullable, so null is distinct from 0.
        /// </summary>
        private short? m_Stato;

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
        public bool HasAllegati
        {
            get { return m_HasAllegati; }
            set { m_HasAllegati = value; OnPropertyChanged("HasAllegati"); }
        }
        public short? Stato
        {
            get { return m_Stato; }
            set { m_Stato = value; OnPropertyChanged("Stato"); }
        }
    }
}
