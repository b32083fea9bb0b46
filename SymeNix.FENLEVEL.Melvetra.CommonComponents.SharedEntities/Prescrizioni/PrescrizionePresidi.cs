/*
 * Groups PrescrizionePresidio entries in PresidiDiabete for a patient, with ValiditaPiano,
 * IdStrumento, IdFarmacia, Nota and IdEvento as header fields that notify when set.
 * IsValiditaPiano is derived from ValiditaPiano and IdStrumento, and both of their setters
 * re-raise it for bound views.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using System.Collections.ObjectModel;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prescrizioni
{
    public class PrescrizionePresidi : BaseModel
    {
        public PrescrizionePresidi()
        {
            // Set through the property, so ValiditaPiano and IsValiditaPiano are raised even at
            // construction; PresidiDiabete is an auto-property and never notifies.
            ValiditaPiano = 0;
            PresidiDiabete = new ObservableCollection<PrescrizionePresidio>();
        }
        #region Field

        private DateTime m_Data;
        private int m_IdAna;
        private Int16 m_ValiditaPiano;
        private Nullable<Int32> m_IdStrumento;
        private Nullable<Int32> m_IdFarmacia;
        private string m_Nota;
        private Nullable<Int32> m_IdEvento;

        #endregion
        #region Properties

        public DateTime Data
        {
            get { return m_Data; }
            set { m_Data = value; OnPropertyChanged("Data"); }
        }
        public int IdAna
        {
            get { return m_IdAna; }
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
        }


        /// <summary>
        /// Not serialized. True when ValiditaPiano is non-zero or IdStrumento has any value, 0
        /// included: ValiditaPiano 0 with IdStrumento 5 gives true, 0 with null gives false.
        /// </summary>
        [JsonIgnore]
        public bool IsValiditaPiano
        {
            get
            {
                if (ValiditaPiano != 0 || IdStrumento.HasValue)
                    return true;
                else
                    return false;
            }
        }

        public Int16 ValiditaPiano
        {
            get { return m_ValiditaPiano; }
            set 
            { 
                m_ValiditaPiano = value; 
                OnPropertyChanged("ValiditaPiano"); 
                OnPropertyChanged("IsValiditaPiano"); 
            }
        }

        /// <summary>
        /// Read-only copy of the same field with no notification of its own: setting ValiditaPiano
        /// does not raise ValiditaPiano2, and unlike IsValiditaPiano it carries no JsonIgnore, so
        /// it is serialized.
        /// </summary>
        public Int16 ValiditaPiano2
        {
            get { return m_ValiditaPiano; }
        }

        public Nullable<Int32> IdStrumento
        {
            get { return m_IdStrumento; }
            set 
            { 
                m_IdStrumento = value; 
                OnPropertyChanged("IdStrumento");
                OnPropertyChanged("IsValiditaPiano");
            }
        }
        public Nullable<Int32> IdFarmacia
        {
            get { return m_IdFarmacia; }
            set { m_IdFarmacia = value; OnPropertyChanged("IdFarmacia"); }
        }
        public string Nota
        {
            get { return m_Nota; }
            set { m_Nota = value; OnPropertyChanged("Nota"); }
        }

        public ObservableCollection<PrescrizionePresidio> PresidiDiabete {get;set;}

        public Nullable<Int32> IdEvento
        {
            get { return m_IdEvento; }
            set { m_IdEvento = value; OnPropertyChanged("IdEvento"); }
        }

        #endregion 
    }
}
