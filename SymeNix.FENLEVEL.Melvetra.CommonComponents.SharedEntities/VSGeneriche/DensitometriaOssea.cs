using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anagrafica;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Prestazioni;

#region RevisionUpdate
//C 11 02 2012 Modificata interfaccia per notifica variazioni proprietà
// Interrogazione densitometria > 1.0.4
#endregion//RevisionUpdate

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.VSGeneriche
{
    /// <summary>
    /// Classe per la gestione dei dati inerente a una densitometria ossea 
    /// </summary>
    public class DensitometriaOssea : BaseModel
    {
        #region Campi con riferimento ad altre entità
        /// <summary>
        /// The identifiers are plain ints that start at 0 on a new instance, so 0 here can mean
        /// "not yet assigned" as well as a stored code.
        /// </summary>
        int m_IdSPD;
        int m_IdAna;
        /// <summary>
        /// This is the only field that refers to a whole entity rather than an identifier. It stays
        /// null until Esame is assigned, so readers must handle a missing exam.
        /// </summary>
        EsameStrumentale m_Esame;
        #endregion

        #region Campi specifici
        /// <summary>
        /// The device is kept as a 16-bit code, not as a reference to an entity. Values outside the
        /// Int16 range cannot be stored without a conversion by the caller.
        /// </summary>
        Int16 m_Apparecchiatura;
      
        /// <summary>
        /// The age is an unchecked Int32, and no range is enforced by this setter.
        /// </summary>
        Int32 m_Anni;

        /// <summary>
        /// The per-site scores and densities are nullable so that a site that was not measured
        /// stays null rather than reading as 0. A real measurement of 0 and "not measured" are
        /// therefore distinct, and code reading these values must check HasValue before using
        /// Value.
        /// </summary>
        Nullable<double> m_ColloFemoreScore;
        Nullable<double> m_TotaleFemoreScore;
        Nullable<double> m_ColloFemoreBMD;
        Nullable<double> m_TotaleFemoreBMD;
        Nullable<double> m_L1L4RachideScore;
        Nullable<double> m_L1L4RachideBMD;
        Nullable<double> m_UDRadioScore;
        Nullable<double> m_UDRadioBMD;
        Nullable<double> m_MIDRadioScore;
        Nullable<double> m_MIDRadioBMD;
        Nullable<double> m_TerzoRadioScore;
        Nullable<double> m_TerzoRadioBMD;
        Nullable<double> m_TotaleRadioScore;
        Nullable<double> m_TotaleRadioBMD;

        /// <summary>
        /// Unlike the per-site values above, these three scores are plain Int16 values. A new
        /// instance starts at 0, and "not set" cannot be told apart from a stored 0. Each one holds
        /// a whole number between -32768 and 32767.
        /// </summary>
        Int16 m_FemoreScore;
        Int16 m_RachideScore;
        Int16 m_RadioScore;
        #endregion


        #region Proprietà
        #region IdSPD
        /// <summary>
        /// Ottiene o imposta il codice 
        /// </summary>
        public Int32 IdSPD
        {
            get { return m_IdSPD; }
            set
            {
                // The setter raises the notification on every assignment, even when the new value
                // equals the old one, so listeners may refresh without any real change. The same
                // holds for every property in this class.
                m_IdSPD = value;
                // The string passed here must match the property name exactly. Renaming the
                // property without updating this string leaves bound screens listening for a name
                // that is never raised.
                OnPropertyChanged("IdSPD");
            }
        }
        #endregion

        #region IdAna
        /// <summary>
        /// Ottiene o imposta il codice paziente associato alla densitometria
        /// </summary>
        public Int32 IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }
        #endregion

        #region Esame
        /// <summary>
        /// Ottiene o imposta l'esame (prestazione) associato alla densitometria
        /// </summary>
        public EsameStrumentale Esame
        {
            get { return m_Esame; }
            // The assignment stores whatever the caller passes, null included, and then notifies.
            // No consistency with IdSPD or IdAna is enforced here.
            set
            {
                m_Esame = value;
                OnPropertyChanged("Esame");
            }
        }
        #endregion

        #region Apparecchiatura
        /// <summary>
        /// Ottiene o imposta l'apparecchiatura/strumento di effettuazione dell'esame strumentale
        /// </summary>
        public Int16 Apparecchiatura
        {
            get { return m_Apparecchiatura; }
            set
            {
                m_Apparecchiatura = value;
                OnPropertyChanged("Apparecchiatura");
            }
        }
        #endregion

        #region Anni
        /// <summary>
        /// Ottiene o imposta gli anni
        /// </summary>
        public Int32 Anni
        {
            get { return m_Anni; }
            set
            {
                m_Anni = value;
                OnPropertyChanged("Anni");
            }
        }
        #endregion

        #region ColloFemoreScore
        /// <summary>
        /// Ottiene o imposta lo score collo femore
        /// </summary>
        public Nullable<double> ColloFemoreScore
        {
            // The getter returns the nullable value unchanged, so a missing femoral neck
            // measurement reaches the caller as null.
            get { return m_ColloFemoreScore; }
            set
            {
                m_ColloFemoreScore = value;
                OnPropertyChanged("ColloFemoreScore");
            }
        }
        #endregion

        #region TotaleFemoreScore
        /// <summary>
        /// Ottiene o imposta lo score totale femore
        /// </summary>
        public Nullable<double> TotaleFemoreScore
        {
            get { return m_TotaleFemoreScore; }
            set
            {
                m_TotaleFemoreScore = value;
                OnPropertyChanged("TotaleFemoreScore");
            }
        }
        #endregion

        #region ColloFemoreBMD
        /// <summary>
        /// Ottiene o imposta la bone mineral density  collo femore
        /// </summary>
        public Nullable<double> ColloFemoreBMD
        {
            get { return m_ColloFemoreBMD; }
            set
            {
                m_ColloFemoreBMD = value;
                OnPropertyChanged("ColloFemoreBMD");
            }
        }
        #endregion

        #region TotaleFemoreBMD
        /// <summary>
        /// Ottiene o imposta la bone mineral density totale femore
        /// </summary>
        public Nullable<double> TotaleFemoreBMD
        {
            get { return m_TotaleFemoreBMD; }
            set
            {
                m_TotaleFemoreBMD = value;
                OnPropertyChanged("TotaleFemoreBMD");
            }
        }
        #endregion

        #region L1L4RachideScore
        /// <summary>
        /// Ottiene o imposta lo l1-l4 rachide score
        /// </summary>
        public Nullable<double> L1L4RachideScore
        {
            get { return m_L1L4RachideScore; }
            set
            {
                m_L1L4RachideScore = value;
                OnPropertyChanged("L1L4RachideScore");
            }
        }
        #endregion

        #region L1L4RachideBMD
        /// <summary>
        /// Ottiene o imposta la bone mineral density l1-l4 rachide
        /// </summary>
        public Nullable<double> L1L4RachideBMD
        {
            get { return m_L1L4RachideBMD; }
            set
            {
                m_L1L4RachideBMD = value;
                OnPropertyChanged("L1L4RachideBMD");
            }
        }
        #endregion

        #region UDRadioScore
        /// <summary>
        /// Ottiene o imposta lo score radio ultra distale
        /// </summary>
        public Nullable<double> UDRadioScore
        {
            get { return m_UDRadioScore; }
            set
            {
                m_UDRadioScore = value;
                OnPropertyChanged("UDRadioScore");
            }
        }
        #endregion

        #region UDRadioBMD
        /// <summary>
        /// Ottiene o imposta la bone mineral density radio ultra distale
        /// </summary>
        public Nullable<double> UDRadioBMD
        {
            get { return m_UDRadioBMD; }
            set
            {
                m_UDRadioBMD = value;
                OnPropertyChanged("UDRadioBMD");
            }
        }
        #endregion

        #region MIDRadioScore
        /// <summary>
        /// Ottiene o imposta lo score radio middle
        /// </summary>
        public Nullable<double> MIDRadioScore
        {
            get { return m_MIDRadioScore; }
            set
            {
                m_MIDRadioScore = value;
                OnPropertyChanged("MIDRadioScore");
            }
        }
        #endregion

        #region MIDRadioBMD
        /// <summary>
        /// Ottiene o imposta la bone mineral density middle
        /// </summary>
        public Nullable<double> MIDRadioBMD
        {
            get { return m_MIDRadioBMD; }
            set
            {
                m_MIDRadioBMD = value;
                OnPropertyChanged("MIDRadioBMD");
            }
        }
        #endregion

        #region TerzoRadioScore
        /// <summary>
        /// Ottiene o imposta lo score radio terzo radio
        /// </summary>
        public Nullable<double> TerzoRadioScore
        {
            get { return m_TerzoRadioScore; }
            set
            {
                m_TerzoRadioScore = value;
                OnPropertyChanged("TerzoRadioScore");
            }
        }
        #endregion

        #region TerzoRadioBMD
        /// <summary>
        /// Ottiene o imposta la bone mineral density terzo radio
        /// </summary>
        public Nullable<double> TerzoRadioBMD
        {
            get { return m_TerzoRadioBMD; }
            set
            {
                m_TerzoRadioBMD = value;
                OnPropertyChanged("TerzoRadioBMD");
            }
        }
        #endregion

        #region TotaleRadioScore
        /// <summary>
        /// Ottiene o imposta lo score totale radio
        /// </summary>
        public Nullable<double> TotaleRadioScore
        {
            // The forearm total is stored as given; it is never computed here from the
            // ultradistal, middle and third values.
            get { return m_TotaleRadioScore; }
            set
            {
                m_TotaleRadioScore = value;
                OnPropertyChanged("TotaleRadioScore");
            }
        }
        #endregion

        #region TotaleRadioBMD
        /// <summary>
        /// Ottiene o imposta la bone mineral density totale radio
        /// </summary>
        public Nullable<double> TotaleRadioBMD
        {
            get { return m_TotaleRadioBMD; }
            set
            {
                m_TotaleRadioBMD = value;
                OnPropertyChanged("TotaleRadioBMD");
            }
        }
        #endregion

        #region FemoreScore
        /// <summary>
        /// Ottiene o imposta lo score femore
        /// </summary>
        public Int16 FemoreScore
        {
            // This value is independent of ColloFemoreScore and TotaleFemoreScore and is never
            // derived from them here. Changing either of those does not update it or raise a
            // notification for it.
            get { return m_FemoreScore; }
            set
            {
                m_FemoreScore = value;
                OnPropertyChanged("FemoreScore");
            }
        }
        #endregion

        #region RachideScore
        /// <summary>
        /// Ottiene o imposta lo score rachide
        /// </summary>
        public Int16 RachideScore
        {
            // Kept separately from L1L4RachideScore, with no link between the two in this class.
            get { return m_RachideScore; }
            set
            {
                m_RachideScore = value;
                OnPropertyChanged("RachideScore");
            }
        }
        #endregion

        #region RadioScore
        /// <summary>
        /// Ottiene o imposta lo score radio
        /// </summary>
        public Int16 RadioScore
        {
            // Kept separately from the four forearm scores (UDRadioScore, MIDRadioScore,
            // TerzoRadioScore and TotaleRadioScore). No total or summary is computed from them
            // here.
            get { return m_RadioScore; }
            set
            {
                m_RadioScore = value;
                OnPropertyChanged("RadioScore");
            }
        }
        #endregion
        #endregion
    }
}
