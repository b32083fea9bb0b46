/*
 * Holds one record as properties whose setters store the value and then raise OnPropertyChanged
 * from BaseModel under the property's name, with no property depending on another.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Oculistica
{
    public class OCFag : BaseModel
    {

        #region Public Properties

        /// <summary>
        /// IdSPD and IdAna are non-nullable ints that read 0 until assigned.
        /// </summary>
        int m_IdSPD;
        public int IdSPD
        {
            get { return m_IdSPD; }
            set { 
                // Notification fires on every assignment, even when the value is unchanged, and
                // the literal name must match the property name.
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
        /// Motivi is a single string, while DescrizioneDx and DescrizioneSx hold one string per
        /// side. All three are null until set.
        /// </summary>
        string m_Motivi;
        public string Motivi
        {
            get { return m_Motivi; }
            set { 
                m_Motivi = value;
                OnPropertyChanged("Motivi");
            }
        }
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
        /// PrecedentiAll, ReazioniFAG and ReazioniAvverse are short?, so null means no answer was
        /// recorded, which differs from 0.
        /// </summary>
        short? m_PrecedentiAll;
        public short? PrecedentiAll
        {
            get { return m_PrecedentiAll; }
            set { 
                m_PrecedentiAll = value;
                OnPropertyChanged("PrecedentiAll");
            }
        }
        short? m_ReazioniFAG;
        public short? ReazioniFAG
        {
            get { return m_ReazioniFAG; }
            set { 
                m_ReazioniFAG = value;
                OnPropertyChanged("ReazioniFAG");
            }
        }
        short? m_ReazioniAvverse;
        public short? ReazioniAvverse
        {
            get { return m_ReazioniAvverse; }
            set { 
                m_ReazioniAvverse = value;
                OnPropertyChanged("ReazioniAvverse");
            }
        }
        /// <summary>
        /// This Provvedimento and UrgenzaProvvedimento pair has the same names and types as in the
        /// sibling classes.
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
