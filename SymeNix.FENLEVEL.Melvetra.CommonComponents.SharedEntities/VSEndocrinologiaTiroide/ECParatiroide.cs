/*
 * Bindable model of one parathyroid finding for a patient and record, identified by IdParatiroide,
 * with nullable short codes for Sede and Captazione. Each setter stores the value in its backing
 * field and then raises OnPropertyChanged from BaseModel with the property's name, on every
 * assignment.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami;

using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSEndocrinologiaTiroide
{
    #region ECParatiroide
    public class ECParatiroide : BaseModel
    {        
        private int m_IdSPD;
        public int IdSPD
        {
            get { return m_IdSPD; }
            set { m_IdSPD = value; OnPropertyChanged("IdSPD"); }
        }

        private int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }

        /// <summary>
        /// A plain int, so a new instance reads 0 until an id is assigned.
        /// </summary>
        private int m_IdParatiroide;
        public int IdParatiroide
        {
            get { return m_IdParatiroide; }
            set { m_IdParatiroide = value; OnPropertyChanged("IdParatiroide"); }
        }

        /// <summary>
        /// Sede and Captazione use null to mean not set, and 0 is a distinct stored code.
        /// </summary>
        private Nullable<short> m_Sede;
        public Nullable<short> Sede
        {
            get { return m_Sede; }
            set { m_Sede = value; OnPropertyChanged("Sede"); }
        }

        private Nullable<short> m_Captazione;
        public Nullable<short> Captazione
        {
            get { return m_Captazione; }
            set { m_Captazione = value; OnPropertyChanged("Captazione"); }
        }
    }
    #endregion
}
