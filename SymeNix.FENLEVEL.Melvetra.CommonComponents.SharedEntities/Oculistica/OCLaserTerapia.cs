/*
 * Holds one record of treatment values as properties. Every setter stores its value and then
 * raises OnPropertyChanged from BaseModel under its own name. One group of Terapia and Spot values
 * has no suffix and a second, separate group carries a DX suffix, and setting one group never
 * touches the other. StoricoLaserTerapia holds further OCLaserTerapia objects as a history list.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Oculistica
{
    public class OCLaserTerapia : BaseModel
    {

        #region Public Properties

        /// <summary>
        /// IdSPD and IdAna are plain ints and read 0 until assigned.
        /// </summary>
        int m_IdSPD;
        public int IdSPD
        {
            get { return m_IdSPD; }
            set { 
                // Notification fires even for an unchanged value, and the literal must stay equal
                // to the property name.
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
        /// Occhio is a single nullable short for the whole record, separate from the DX-suffixed
        /// fields below.
        /// </summary>
        short? m_Occhio;
        public short? Occhio
        {
            get { return m_Occhio; }
            set { 
                m_Occhio = value;
                OnPropertyChanged("Occhio");
            }
        }
        /// <summary>
        /// Terapia, SpotSize, SpotEnergy, SpotTime and SpotNumber form the unsuffixed group. Their
        /// DX-suffixed counterparts are separate fields with their own notifications.
        /// </summary>
        short? m_Terapia;
        public short? Terapia
        {
            get { return m_Terapia; }
            set { 
                m_Terapia = value;
                OnPropertyChanged("Terapia");
            }
        }
        double? m_SpotSize;
        public double? SpotSize
        {
            get { return m_SpotSize; }
            set { 
                m_SpotSize = value;
                OnPropertyChanged("SpotSize");
            }
        }
        double? m_SpotEnergy;
        public double? SpotEnergy
        {
            get { return m_SpotEnergy; }
            set { 
                m_SpotEnergy = value;
                OnPropertyChanged("SpotEnergy");
            }
        }
        double? m_SpotTime;
        public double? SpotTime
        {
            get { return m_SpotTime; }
            set { 
                m_SpotTime = value;
                OnPropertyChanged("SpotTime");
            }
        }
        /// <summary>
        /// SpotNumber is a double?, not an int, so fractional values are accepted. The same holds
        /// for SpotNumberDX.
        /// </summary>
        double? m_SpotNumber;
        public double? SpotNumber
        {
            get { return m_SpotNumber; }
            set { 
                m_SpotNumber = value;
                OnPropertyChanged("SpotNumber");
            }
        }
        /// <summary>
        /// TerapiaDX and the Spot*DX properties mirror the unsuffixed group type for type. A caller
        /// that copies one group into the other has to handle each property itself.
        /// </summary>
        short? m_TerapiaDX;
        public short? TerapiaDX
        {
            get { return m_TerapiaDX; }
            set { 
                m_TerapiaDX = value;
                OnPropertyChanged("TerapiaDX");
            }
        }
        double? m_SpotSizeDX;
        public double? SpotSizeDX
        {
            get { return m_SpotSizeDX; }
            set { 
                m_SpotSizeDX = value;
                OnPropertyChanged("SpotSizeDX");
            }
        }
        double? m_SpotEnergyDX;
        public double? SpotEnergyDX
        {
            get { return m_SpotEnergyDX; }
            set { 
                m_SpotEnergyDX = value;
                OnPropertyChanged("SpotEnergyDX");
            }
        }
        double? m_SpotTimeDX;
        public double? SpotTimeDX
        {
            get { return m_SpotTimeDX; }
            set { 
                m_SpotTimeDX = value;
                OnPropertyChanged("SpotTimeDX");
            }
        }
        double? m_SpotNumberDX;
        public double? SpotNumberDX
        {
            get { return m_SpotNumberDX; }
            set { 
                m_SpotNumberDX = value;
                OnPropertyChanged("SpotNumberDX");
            }
        }
        /// <summary>
        /// Unlike the DX-only Spot fields, the descriptions have both a Dx and an Sx property. Both
        /// stay null until set.
        /// </summary>
        string m_DescrizioneDx;
        public string DescrizioneDx
        {
            get { return m_DescrizioneDx; }
            set { 
                m_DescrizioneDx = value;
                OnPropertyChanged("DescrizioneDx");
            }
        }
        string m_DescrizioneSx;
        public string DescrizioneSx
        {
            get { return m_DescrizioneSx; }
            set { 
                m_DescrizioneSx = value;
                OnPropertyChanged("DescrizioneSx");
            }
        }
        /// <summary>
        /// UltimaSeduta is a non-nullable bool, so it reads false until set and has no unset state.
        /// </summary>
        bool m_UltimaSeduta;
        public bool UltimaSeduta
        {
            get { return m_UltimaSeduta; }
            set { 
                m_UltimaSeduta = value;
                OnPropertyChanged("UltimaSeduta");
            }
        }
        /// <summary>
        /// Nr is stored as a string, and no numeric format is checked here.
        /// </summary>
        string m_Nr;
        public string Nr
        {
            get { return m_Nr; }
            set { 
                m_Nr = value;
                OnPropertyChanged("Nr");
            }
        }
        /// <summary>
        /// This Provvedimento and UrgenzaProvvedimento pair matches the sibling classes in names
        /// and types.
        /// </summary>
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
        /// Data is a non-nullable DateTime, so it holds DateTime.MinValue until assigned. A test
        /// for a missing date must compare against that value, not against null as with OCIVT.Data.
        /// </summary>
        DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set { 
                m_Data = value;
                OnPropertyChanged("Data");
            }
        }
        /// <summary>
        /// StoricoLaserTerapia is null until assigned and notifies only when the list is replaced,
        /// not when items are added or removed in place. Its entries are the same type, so each one
        /// can carry a nested history of its own.
        /// </summary>
        List<OCLaserTerapia> m_StoricoLaserTerapia;
        public List<OCLaserTerapia> StoricoLaserTerapia
        {
            get { return m_StoricoLaserTerapia; }
            set { 
                m_StoricoLaserTerapia = value;
                OnPropertyChanged("StoricoLaserTerapia");
            }
        }
        #endregion Public Properties

    }
}
