/*
 * Holds one screening record as a set of mutable properties, with most values split into Dx and Sx
 * pairs. Every setter stores the value in its backing field and then calls OnPropertyChanged,
 * inherited from BaseModel, with the property's own name. Anything listening through that base
 * class therefore hears about each assignment. No property reads or changes another, so callers
 * can set them in any order. Coded values are nullable shorts, text values are strings, and the ID
 * values are plain ints that read 0 until assigned.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Oculistica
{
    public class OCDiagnosiScreening : BaseModel
    {

        #region Public Properties

        /// <summary>
        /// IdSPD and IdAna are non-nullable ints, so a newly created object reports 0 for both
        /// until they are assigned. From this class alone, an id that was never set looks the same
        /// as an explicit 0.
        /// </summary>
        int m_IdSPD;
        public int IdSPD
        {
            get { return m_IdSPD; }
            // This setter has no equality check, so assigning the same value again still raises
            // the notification. The name is passed as a string literal that the compiler does not
            // check. If the property is renamed, the literal must be renamed with it, or listeners
            // matching on the new name get no updates.
            set { 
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
        /// CatarattaDx and CatarattaSx are short?, so null means no value was recorded, and that is
        /// distinct from 0.
        /// </summary>
        short? m_CatarattaDx;
        public short? CatarattaDx
        {
            get { return m_CatarattaDx; }
            set { 
                m_CatarattaDx = value;
                OnPropertyChanged("CatarattaDx");
            }
        }
        short? m_CatarattaSx;
        public short? CatarattaSx
        {
            get { return m_CatarattaSx; }
            set { 
                m_CatarattaSx = value;
                OnPropertyChanged("CatarattaSx");
            }
        }
        /// <summary>
        /// Each side's grading is stored in three separate properties: GradingDx or GradingSx,
        /// GradingTxtDx or GradingTxtSx, and GradingIDDx or GradingIDSx. Nothing here keeps them
        /// consistent. Setting one leaves the other two unchanged and raises a notification only
        /// under its own name, so callers must update the three together.
        /// </summary>
        string m_GradingDx;
        public string GradingDx
        {
            get { return m_GradingDx; }
            set { 
                m_GradingDx = value;
                OnPropertyChanged("GradingDx");
            }
        }
        string m_GradingSx;
        public string GradingSx
        {
            get { return m_GradingSx; }
            set { 
                m_GradingSx = value;
                OnPropertyChanged("GradingSx");
            }
        }
        string m_GradingTxtDx;
        public string GradingTxtDx
        {
            get { return m_GradingTxtDx; }
            set { 
                m_GradingTxtDx = value;
                OnPropertyChanged("GradingTxtDx");
            }
        }
        string m_GradingTxtSx;
        public string GradingTxtSx
        {
            get { return m_GradingTxtSx; }
            set { 
                m_GradingTxtSx = value;
                OnPropertyChanged("GradingTxtSx");
            }
        }
        /// <summary>
        /// Unlike the nullable codes above, these IDs are non-nullable ints. A side with no grading
        /// ID therefore reads 0 rather than null.
        /// </summary>
        int m_GradingIDDx;
        public int GradingIDDx
        {
            get { return m_GradingIDDx; }
            set { 
                m_GradingIDDx = value;
                OnPropertyChanged("GradingIDDx");
            }
        }
        int m_GradingIDSx;
        public int GradingIDSx
        {
            get { return m_GradingIDSx; }
            set { 
                m_GradingIDSx = value;
                OnPropertyChanged("GradingIDSx");
            }
        }
        /// <summary>
        /// The Maculare values use the same three-part layout per side as Grading: a string, a Txt
        /// string and an int ID. They are also independent of one another, and each notifies only
        /// under its own name.
        /// </summary>
        string m_MaculareDx;
        public string MaculareDx
        {
            get { return m_MaculareDx; }
            set { 
                m_MaculareDx = value;
                OnPropertyChanged("MaculareDx");
            }
        }
        string m_MaculareSx;
        public string MaculareSx
        {
            get { return m_MaculareSx; }
            set { 
                m_MaculareSx = value;
                OnPropertyChanged("MaculareSx");
            }
        }
        string m_MaculareTxtDx;
        public string MaculareTxtDx
        {
            get { return m_MaculareTxtDx; }
            set { 
                m_MaculareTxtDx = value;
                OnPropertyChanged("MaculareTxtDx");
            }
        }
        string m_MaculareTxtSx;
        public string MaculareTxtSx
        {
            get { return m_MaculareTxtSx; }
            set { 
                m_MaculareTxtSx = value;
                OnPropertyChanged("MaculareTxtSx");
            }
        }
        /// <summary>
        /// These IDs start at 0, as the Grading IDs do. A 0 here cannot be told apart from a
        /// deliberately stored 0.
        /// </summary>
        int m_MaculareIDDx;
        public int MaculareIDDx
        {
            get { return m_MaculareIDDx; }
            set { 
                m_MaculareIDDx = value;
                OnPropertyChanged("MaculareIDDx");
            }
        }
        int m_MaculareIDSx;
        public int MaculareIDSx
        {
            get { return m_MaculareIDSx; }
            set { 
                m_MaculareIDSx = value;
                OnPropertyChanged("MaculareIDSx");
            }
        }
        /// <summary>
        /// The LaserTerapia values repeat the same three-part layout per side: a string, a Txt
        /// string and an int ID. Setting one updates none of the others.
        /// </summary>
        string m_LaserTerapiaDx;
        public string LaserTerapiaDx
        {
            get { return m_LaserTerapiaDx; }
            set { 
                m_LaserTerapiaDx = value;
                OnPropertyChanged("LaserTerapiaDx");
            }
        }
        string m_LaserTerapiaSx;
        public string LaserTerapiaSx
        {
            get { return m_LaserTerapiaSx; }
            set { 
                m_LaserTerapiaSx = value;
                OnPropertyChanged("LaserTerapiaSx");
            }
        }
        string m_LaserTerapiaTxtDx;
        public string LaserTerapiaTxtDx
        {
            get { return m_LaserTerapiaTxtDx; }
            set { 
                m_LaserTerapiaTxtDx = value;
                OnPropertyChanged("LaserTerapiaTxtDx");
            }
        }
        string m_LaserTerapiaTxtSx;
        public string LaserTerapiaTxtSx
        {
            get { return m_LaserTerapiaTxtSx; }
            set { 
                m_LaserTerapiaTxtSx = value;
                OnPropertyChanged("LaserTerapiaTxtSx");
            }
        }
        /// <summary>
        /// As with the other ID pairs, these are plain ints that default to 0.
        /// </summary>
        int m_LaserTerapiaIDDx;
        public int LaserTerapiaIDDx
        {
            get { return m_LaserTerapiaIDDx; }
            set { 
                m_LaserTerapiaIDDx = value;
                OnPropertyChanged("LaserTerapiaIDDx");
            }
        }
        int m_LaserTerapiaIDSx;
        public int LaserTerapiaIDSx
        {
            get { return m_LaserTerapiaIDSx; }
            set { 
                m_LaserTerapiaIDSx = value;
                OnPropertyChanged("LaserTerapiaIDSx");
            }
        }

        /// <summary>
        /// The Qualita and Centratura values for Macula and Nasale are nullable shorts, one per
        /// side, so null stands for no value. The Altri group below has only Qualita properties and
        /// no Centratura pair.
        /// </summary>
        short? m_QualitaMaculaDx;
        public short? QualitaMaculaDx
        {
            get { return m_QualitaMaculaDx; }
            set { 
                m_QualitaMaculaDx = value;
                OnPropertyChanged("QualitaMaculaDx");
            }
        }
        short? m_QualitaMaculaSx;
        public short? QualitaMaculaSx
        {
            get { return m_QualitaMaculaSx; }
            set { 
                m_QualitaMaculaSx = value;
                OnPropertyChanged("QualitaMaculaSx");
            }
        }
        short? m_CentraturaMaculaDx;
        public short? CentraturaMaculaDx
        {
            get { return m_CentraturaMaculaDx; }
            set { 
                m_CentraturaMaculaDx = value;
                OnPropertyChanged("CentraturaMaculaDx");
            }
        }
        short? m_CentraturaMaculaSx;
        public short? CentraturaMaculaSx
        {
            get { return m_CentraturaMaculaSx; }
            set { 
                m_CentraturaMaculaSx = value;
                OnPropertyChanged("CentraturaMaculaSx");
            }
        }
        short? m_QualitaNasaleDx;
        public short? QualitaNasaleDx
        {
            get { return m_QualitaNasaleDx; }
            set { 
                m_QualitaNasaleDx = value;
                OnPropertyChanged("QualitaNasaleDx");
            }
        }
        short? m_QualitaNasaleSx;
        public short? QualitaNasaleSx
        {
            get { return m_QualitaNasaleSx; }
            set { 
                m_QualitaNasaleSx = value;
                OnPropertyChanged("QualitaNasaleSx");
            }
        }
        short? m_CentraturaNasaleDx;
        public short? CentraturaNasaleDx
        {
            get { return m_CentraturaNasaleDx; }
            set { 
                m_CentraturaNasaleDx = value;
                OnPropertyChanged("CentraturaNasaleDx");
            }
        }
        short? m_CentraturaNasaleSx;
        public short? CentraturaNasaleSx
        {
            get { return m_CentraturaNasaleSx; }
            set { 
                m_CentraturaNasaleSx = value;
                OnPropertyChanged("CentraturaNasaleSx");
            }
        }
        /// <summary>
        /// QualitaAltriDx and QualitaAltriSx complete the nullable short codes. Each one is set and
        /// notified independently of the Macula and Nasale values.
        /// </summary>
        short? m_QualitaAltriDx;
        public short? QualitaAltriDx
        {
            get { return m_QualitaAltriDx; }
            set { 
                m_QualitaAltriDx = value;
                OnPropertyChanged("QualitaAltriDx");
            }
        }
        short? m_QualitaAltriSx;
        public short? QualitaAltriSx
        {
            get { return m_QualitaAltriSx; }
            set { 
                m_QualitaAltriSx = value;
                OnPropertyChanged("QualitaAltriSx");
            }
        }
        /// <summary>
        /// Interessante is a non-nullable int, so it reads 0 until assigned and has no separate
        /// unset state.
        /// </summary>
        int m_Interessante;
        public int Interessante
        {
            get { return m_Interessante; }
            set { 
                m_Interessante = value;
                OnPropertyChanged("Interessante");
            }
        }
        /// <summary>
        /// Note is free text that stays null until assigned. The setter accepts any string,
        /// including an empty one.
        /// </summary>
        string m_Note;
        public string Note
        {
            get { return m_Note; }
            set { 
                m_Note = value;
                OnPropertyChanged("Note");
            }
        }
        /// <summary>
        /// Provvedimento and UrgenzaProvvedimento are nullable shorts. The same pair, with the same
        /// names and types, appears in the other three classes of this document, so callers can
        /// read all of them the same way.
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
        #endregion Public Properties

    }
}
