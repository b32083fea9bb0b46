/*
 * Links an IdAna to an IdProt, with nullable DataInizio, DataFine, DataFirmaCons, DataCessCons and
 * IdDropOut, a CodPazStudio string and a Deleted flag. Each setter stores its value and then calls
 * OnPropertyChanged with the property's own name.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica
{
    public class StudioClinicoPaziente : BaseModel
    {
        private int m_IdAna;
        private int m_IdProt;
        /// <summary>
        /// All four dates are nullable, so null marks a date that has not been set.
        /// </summary>
        private DateTime? m_DataInizio;
        private DateTime? m_DataFine;
        /// <summary>
        /// A null IdDropOut means no value, which is distinct from 0.
        /// </summary>
        private int? m_IdDropOut;
        private string m_CodPazStudio;
        private DateTime? m_DataFirmaCons;
        private DateTime? m_DataCessCons;
        /// <summary>
        /// Deleted is a plain bool that defaults to false. Setting it changes only this field and
        /// raises its own notification; the object is not removed.
        /// </summary>
        private bool m_Deleted;

        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value;  OnPropertyChanged("IdAna"); }
        }
        public int IdProt
        {
            get { return m_IdProt; }
            set { m_IdProt = value; OnPropertyChanged("IdProt"); }
        }
        public DateTime? DataInizio
        {
            get { return m_DataInizio; }
            set { m_DataInizio = value; OnPropertyChanged("DataInizio"); }
        }
        public DateTime? DataFine
        {
            get { return m_DataFine; }
            set { m_DataFine = value; OnPropertyChanged("DataFine"); }
        }
        public int? IdDropOut
        {
            get { return m_IdDropOut; }
            set { m_IdDropOut = value; OnPropertyChanged("IdDropOut"); }
        }
        public string CodPazStudio
        {
            get { return m_CodPazStudio; }
            set { m_CodPazStudio = value; OnPropertyChanged("CodPazStudio"); }
        }
        public DateTime? DataFirmaCons
        {
            get { return m_DataFirmaCons; }
            set { m_DataFirmaCons = value; OnPropertyChanged("DataFirmaCons"); }
        }
        public DateTime? DataCessCons
        {
            get { return m_DataCessCons; }
            set { m_DataCessCons = value; OnPropertyChanged("DataCessCons"); }
        }
        public bool Deleted
        {
            get { return m_Deleted; }
            set { m_Deleted = value; OnPropertyChanged("Deleted"); }
        }
    }
}
