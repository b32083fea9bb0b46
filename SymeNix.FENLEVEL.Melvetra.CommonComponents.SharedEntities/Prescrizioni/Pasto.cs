/*
 * Models one meal slot of a prescription schedule, with a name, a default time and an optional
 * overriding time. OrarioString formats the effective time and Header picks either that time or
 * the name, so each setter that affects them also raises their names for bound views.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class Pasto : BaseModel
    {
        public Pasto() { } 

        #region Field

        private Int16 m_IdPst;
        private Int16 m_IdPasto;
        private string m_NomePasto;
        private Int16 m_OrarioDefault;
        /// <summary>
        /// Overrides OrarioDefault when set; null falls back to the default.
        /// </summary>
        private Nullable<Int16> m_Orario;
        private bool m_UsaOrario;
        private bool m_IsEditing;

        #endregion
        #region Properties

        public Int16 IdPst
        {
            get { return m_IdPst; }
            set { m_IdPst = value; OnPropertyChanged("IdPst"); }
        }
        public Int16 IdPasto
        {
            get { return m_IdPasto; }
            set { m_IdPasto = value; OnPropertyChanged("IdPasto"); }
        }
        public string NomePasto
        {
            get { return m_NomePasto; }
            set 
            { 
                m_NomePasto = value; 
                OnPropertyChanged("NomePasto");
                OnPropertyChanged("Header");
            }
        }
        public Int16 OrarioDefault
        {
            get { return m_OrarioDefault; }
            set 
            { 
                m_OrarioDefault = value; 
                OnPropertyChanged("OrarioDefault");
                OnPropertyChanged("OrarioString");
                OnPropertyChanged("Header");
            }
        }
        public Nullable<Int16> Orario
        {
            get { return m_Orario; }
            set 
            { 
                m_Orario = value; 
                OnPropertyChanged("Orario");
                OnPropertyChanged("OrarioString");
                OnPropertyChanged("Header");
            }
        }
        public bool UsaOrario
        {
            get { return m_UsaOrario; }
            set 
            { 
                m_UsaOrario = value; 
                OnPropertyChanged("UsaOrario");
                OnPropertyChanged("Header");
            }
        }
        public string OrarioString
        {
            get
            {
                // Both values are minutes from midnight: 450 gives 07:30. The hh format shows only
                // the hours part, so 1440 minutes, a whole day, shows as 00:00.
                var orario = TimeSpan.FromMinutes(Orario ?? OrarioDefault);
                return orario.ToString(@"hh\:mm");
            }
        }
        public bool IsEditing
        {
            get { return m_IsEditing; }
            set { m_IsEditing = value; OnPropertyChanged("IsEditing"); }
        }
        /// <summary>
        /// Shows the time when UsaOrario is set, otherwise the meal name; NomePasto, OrarioDefault,
        /// Orario and UsaOrario all raise Header so the choice stays current.
        /// </summary>
        public string Header
        {
            get
            {
                if (UsaOrario)
                    return OrarioString;
                else
                    return NomePasto;
            }
        }

        #endregion 
    }
}
