/*
 * Holds one entry of the kind FollowUp keeps in its FollowUpCentriSchede collection, carrying
 * IdFollowup, IdScheda, IdPrest, a description, two short interval values and an optional Ramo.
 * EsamiStrumentali is a collection of the same type, so entries can hold nested child entries.
 * Each setter stores its field and passes its own name to the OnPropertyChanged inherited from
 * BaseModel, with no validation.
 */
using System.Collections.ObjectModel;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class FollowUpCentriSchede : BaseModel
        {
        #region Membri

        private int m_IdFollowup;
        private short m_IdScheda;
        private int m_IdPrest;
        private string m_Descrizione;
        private short m_IntervalloN;
        private short m_IntervalloP;
        private short? m_StatoRemoto;
        /// <summary>
        /// Holding the same type makes the structure recursive, and nothing here limits its depth.
        /// </summary>
        private ObservableCollection<FollowUpCentriSchede> m_EsamiStrumentali;
        private short? m_Ramo;

        #endregion

        #region public costruttori

        /// <summary>
        /// IntervalloN and IntervalloP start at -1 rather than the short default of 0, so an entry
        /// never given intervals reads -1. EsamiStrumentali starts empty and non-null, as it does
        /// for every nested child built by this constructor, and StatoRemoto starts null.
        /// </summary>
        public FollowUpCentriSchede()
            {
            StatoRemoto = null;
            EsamiStrumentali = new ObservableCollection<FollowUpCentriSchede>();
            IntervalloN = -1;
            IntervalloP = -1;
            }

        #endregion

        #region public various

        public int IdFollowup
            {
            get { return m_IdFollowup; }
            set
                {
                m_IdFollowup = value;
                OnPropertyChanged("IdFollowup");
                }
            }

        public short IdScheda
            {
            get { return m_IdScheda; }
            set
                {
                m_IdScheda = value;
                OnPropertyChanged("IdScheda");
                }
            }

        public int IdPrest
            {
            get { return m_IdPrest; }
            set
                {
                m_IdPrest = value;
                OnPropertyChanged("IdPrest");
                }
            }

        public string Descrizione
            {
            get { return m_Descrizione; }
            set
                {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
                }
            }

        /// <summary>
        /// Stored as given with no range check, so -1 and other negative values pass through
        /// unchanged.
        /// </summary>
        public short IntervalloN
            {
            get { return m_IntervalloN; }
            set
                {
                m_IntervalloN = value;
                OnPropertyChanged("IntervalloN");
                }
            }

        public short IntervalloP
            {
            get { return m_IntervalloP; }
            set
                {
                m_IntervalloP = value;
                OnPropertyChanged("IntervalloP");
                }
            }

        public short? StatoRemoto
            {
            set
                {
                m_StatoRemoto = value;
                OnPropertyChanged("StatoRemoto");
                }
            get { return m_StatoRemoto; }
            }

        public ObservableCollection<FollowUpCentriSchede> EsamiStrumentali
            {
            get { return m_EsamiStrumentali; }
            set
                {
                m_EsamiStrumentali = value;
                OnPropertyChanged("EsamiStrumentali");
                }
            }

        public short? Ramo
            {
            get { return m_Ramo; }
            set
                {
                m_Ramo = value;
                OnPropertyChanged("Ramo");
                }
            }

        #endregion
        }
    }
