/*
 * Holds one set of history answers as nullable values, plus an identifier, a date and a deletion
 * flag. Each setter stores the value and calls the inherited OnPropertyChanged with only its own
 * property name. No property is derived from the others, and no value is checked.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
{
    /// <summary>
    /// Unlike AnamnesiFisiologica, this class has no aggregate "is anything filled in" property, so
    /// no setter raises a second name.
    /// </summary>
    public class AnamnesiGravidanza : BaseModel
    {
        private int m_IdAna;
        private DateTime? m_dgDataMestr;
        private DateTime? m_dtDataTermGrav;
        private short? m_dgGravidanzaProgr;
        private short? m_dgInfoEdu;
        private double? m_dgPesoPreGrav;
        private double? m_dgBMIPreGrav;
        private short? m_dgContrac;
        private short? m_dgFecondazione;
        private double? m_dgAcidoFolico;
        private int? m_dgMesiBefore;
        private int? m_dgMesiAfter;
        /// <summary>
        /// A plain flag: the class stores it and raises the change, but does nothing else with it.
        /// </summary>
        private bool m_IsDeleted;
        /// <summary>
        /// Nullable here, unlike the non-nullable Data in AnamnesiFisiologica, so a new instance
        /// reads null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? m_Data;
        /// <summary>
        /// Setters here never compare with the old value, so assigning an unchanged value still
        /// raises the notification.
        /// </summary>
        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }

        public DateTime? dgDataMestr
        {
            get { return m_dgDataMestr; }
            set
            {
                m_dgDataMestr = value;
                OnPropertyChanged("dgDataMestr");
            }
        }
        /// <summary>
        /// The name is kept as it stands with its own prefix; the backing field matches it, and the
        /// notification uses the same string.
        /// </summary>
        public DateTime? dtDataTermGrav
        {
            get { return m_dtDataTermGrav; }
            set
            {
                m_dtDataTermGrav = value;
                OnPropertyChanged("dtDataTermGrav");
            }
        }
        public short? dgGravidanzaProgr
        {
            get { return m_dgGravidanzaProgr; }
            set
            {
                m_dgGravidanzaProgr = value;
                OnPropertyChanged("dgGravidanzaProgr");
            }
        }
        public short? dgInfoEdu
        {
            get { return m_dgInfoEdu; }
            set
            {
                m_dgInfoEdu = value;
                OnPropertyChanged("dgInfoEdu");
            }
        }
        public double? dgPesoPreGrav
        {
            get { return m_dgPesoPreGrav; }
            set
            {
                m_dgPesoPreGrav = value;
                OnPropertyChanged("dgPesoPreGrav");
            }
        }
        /// <summary>
        /// Stored as given: nothing in this class computes it from dgPesoPreGrav or updates it when
        /// that value changes.
        /// </summary>
        public double? dgBMIPreGrav
        {
            get { return m_dgBMIPreGrav; }
            set
            {
                m_dgBMIPreGrav = value;
                OnPropertyChanged("dgBMIPreGrav");
            }
        }
        public short? dgContrac
        {
            get { return m_dgContrac; }
            set
            {
                m_dgContrac = value;
                OnPropertyChanged("dgContrac");
            }
        }
        public short? dgFecondazione
        {
            get { return m_dgFecondazione; }
            set
            {
                m_dgFecondazione = value;
                OnPropertyChanged("dgFecondazione");
            }
        }
        public double? dgAcidoFolico
        {
            get { return m_dgAcidoFolico; }
            set
            {
                m_dgAcidoFolico = value;
                OnPropertyChanged("dgAcidoFolico");
            }
        }
        /// <summary>
        /// These two int? counts are independent of each other and of dgAcidoFolico, and a value of
        /// 0 is stored and kept apart from null.
        /// </summary>
        public int? dgMesiBefore
        {
            get { return m_dgMesiBefore; }
            set
            {
                m_dgMesiBefore = value;
                OnPropertyChanged("dgMesiBefore");
            }
        }
        public int? dgMesiAfter
        {
            get { return m_dgMesiAfter; }
            set
            {
                m_dgMesiAfter = value;
                OnPropertyChanged("dgMesiAfter");
            }
        }

        public bool IsDeleted
        {
            get { return m_IsDeleted; }
            set
            {
                m_IsDeleted = value;
                OnPropertyChanged("IsDeleted");
            }
        }

        /// <summary>
        /// The notification string must match the property name exactly, because it is passed as a
        /// literal and not checked by the compiler.
        /// </summary>
        public DateTime? Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }
    }
}
