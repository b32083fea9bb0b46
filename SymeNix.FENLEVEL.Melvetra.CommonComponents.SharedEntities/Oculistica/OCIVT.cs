/*
 * Holds one record together with a list of earlier records of the same type. Scalar setters store
 * their value and notify BaseModel under their own name. OcchioTrattato is not stored; it is
 * rebuilt from TrattatoOS and TrattatoOD on every read. Several checks come as a short? code plus
 * a DateTime? date, and the class leaves every combination of the two as it is given, including a
 * date with a null code.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Oculistica
{
    public class OCIVT : BaseModel
    {

        #region Public Properties

        /// <summary>
        /// These ids are plain ints and read 0 until assigned.
        /// </summary>
        int m_IdSPD;
        public int IdSPD
        {
            get { return m_IdSPD; }
            set { 
                // The setter notifies on every assignment, and the string literal must be kept
                // equal to the property name.
                m_IdSPD = value;
                OnPropertyChanged("IdSPD");
            }
        }
        int m_IdAna;
        public int IdAna
        {
            get { return m_IdAna; }
            set { 
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }
        /// <summary>
        /// OcchioTrattato reads TrattatoOD and TrattatoOS as flags. Any nonzero value, including a
        /// negative one, counts as treated.
        /// </summary>
        int m_TrattatoOD;
        public int TrattatoOD
        {
            get { return m_TrattatoOD; }
            set { 
                m_TrattatoOD = value;
                OnPropertyChanged("TrattatoOD");
            }
        }
        int m_TrattatoOS;
        public int TrattatoOS
        {
            get { return m_TrattatoOS; }
            set { 
                m_TrattatoOS = value;
                OnPropertyChanged("TrattatoOS");
            }
        }
        /// <summary>
        /// OcchioTrattato is read-only and computed on every get. For example, OS=1 and OD=2 give
        /// "OS OD ", only OD=1 gives "OD ", and both 0 give an empty string. A trailing space is
        /// kept whenever the result is not empty. No setter raises a notification for this name, so
        /// listeners keyed on OcchioTrattato are not told when TrattatoOS or TrattatoOD changes.
        /// </summary>
        public string OcchioTrattato
        {
            get {
                string s = "";
                // The OS part is assigned rather than appended, and it is checked first, so it
                // always comes before OD in the result.
                if (m_TrattatoOS != 0)
                {
                    s = "OS ";
                }
                if (m_TrattatoOD != 0)
                {
                    s += "OD ";
                } 
                return s;   
            }
        }
        /// <summary>
        /// ODT and OST are nullable doubles. Null means no value, which is distinct from 0.0.
        /// </summary>
        double? m_ODT;
        public double? ODT
        {
            get { return m_ODT; }
            set { 
                m_ODT = value;
                OnPropertyChanged("ODT");
            }
        }
        double? m_OST;
        public double? OST
        {
            get { return m_OST; }
            set { 
                m_OST = value;
                OnPropertyChanged("OST");
            }
        }
        /// <summary>
        /// The cataract codes here are keyed OD and OS, while OCDiagnosiScreening uses Dx and Sx
        /// for the same kind of value.
        /// </summary>
        short? m_CatarattaOD;
        public short? CatarattaOD
        {
            get { return m_CatarattaOD; }
            set { 
                m_CatarattaOD = value;
                OnPropertyChanged("CatarattaOD");
            }
        }
        short? m_CatarattaOS;
        public short? CatarattaOS
        {
            get { return m_CatarattaOS; }
            set { 
                m_CatarattaOS = value;
                OnPropertyChanged("CatarattaOS");
            }
        }
        short? m_TipoFarmaco;
        public short? TipoFarmaco
        {
            get { return m_TipoFarmaco; }
            set { 
                m_TipoFarmaco = value;
                OnPropertyChanged("TipoFarmaco");
            }
        }
        /// <summary>
        /// VisitaOculistica and VisitaOculisticaData are stored independently. The OCT, FAG, Laser
        /// and IVT pairs below follow the same code-plus-date pattern with no cross-check between
        /// code and date.
        /// </summary>
        short? m_VisitaOculistica;
        public short? VisitaOculistica
        {
            get { return m_VisitaOculistica; }
            set { 
                m_VisitaOculistica = value;
                OnPropertyChanged("VisitaOculistica");
            }
        }
        DateTime? m_VisitaOculisticaData;
        public DateTime? VisitaOculisticaData
        {
            get { return m_VisitaOculisticaData; }
            set { 
                m_VisitaOculisticaData = value;
                OnPropertyChanged("VisitaOculisticaData");
            }
        }
        short? m_OCT;
        public short? OCT
        {
            get { return m_OCT; }
            set { 
                m_OCT = value;
                OnPropertyChanged("OCT");
            }
        }
        DateTime? m_OCTData;
        public DateTime? OCTData
        {
            get { return m_OCTData; }
            set { 
                m_OCTData = value;
                OnPropertyChanged("OCTData");
            }
        }
        short? m_FAG;
        public short? FAG
        {
            get { return m_FAG; }
            set { 
                m_FAG = value;
                OnPropertyChanged("FAG");
            }
        }
        DateTime? m_FAGData;
        public DateTime? FAGData
        {
            get { return m_FAGData; }
            set { 
                m_FAGData = value;
                OnPropertyChanged("FAGData");
            }
        }
        short? m_Laser;
        public short? Laser
        {
            get { return m_Laser; }
            set { 
                m_Laser = value;
                OnPropertyChanged("Laser");
            }
        }
        DateTime? m_LaserData;
        public DateTime? LaserData
        {
            get { return m_LaserData; }
            set { 
                m_LaserData = value;
                OnPropertyChanged("LaserData");
            }
        }
        short? m_IVT;
        public short? IVT
        {
            get { return m_IVT; }
            set { 
                m_IVT = value;
                OnPropertyChanged("IVT");
            }
        }
        DateTime? m_IVTData;
        public DateTime? IVTData
        {
            get { return m_IVTData; }
            set { 
                m_IVTData = value;
                OnPropertyChanged("IVTData");
            }
        }
        /// <summary>
        /// Data is nullable here, whereas OCLaserTerapia.Data is a non-nullable DateTime.
        /// </summary>
        DateTime? m_Data;
        public DateTime? Data
        {
            get { return m_Data; }
            set { 
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }
        short? m_Provvedimento;
        public short? Provvedimento
        {
            get { return m_Provvedimento; }
            set { 
                m_Provvedimento = value;
                OnPropertyChanged("Provvedimento");
            }
        }
        short? m_UrgenzaProvvedimento;
        public short? UrgenzaProvvedimento
        {
            get { return m_UrgenzaProvvedimento; }
            set { 
                m_UrgenzaProvvedimento = value;
                OnPropertyChanged("UrgenzaProvvedimento");
            }
        }
        /// <summary>
        /// StoricoIVT is null until assigned, and the notification fires only when the whole list
        /// is replaced. Adding to or removing from the existing list raises nothing. Each entry is
        /// itself an OCIVT and can carry its own StoricoIVT. Nothing here limits how deep that
        /// nests or stops an object from appearing in its own list.
        /// </summary>
        List<OCIVT> m_StoricoIVT;
        public List<OCIVT> StoricoIVT
        {
            get { return m_StoricoIVT; }
            set { 
                m_StoricoIVT = value;
                OnPropertyChanged("StoricoIVT");
            }
        }
        #endregion Public Properties

    }
}
