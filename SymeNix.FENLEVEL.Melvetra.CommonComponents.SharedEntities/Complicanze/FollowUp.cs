/*
 * Holds one item with a description, a code and two child collections, and splits the description
 * on '-' to offer two derived texts. Each setter stores its field and passes its own name to the
 * OnPropertyChanged inherited from BaseModel. The Descrizione setter also passes both derived
 * names, since their getters read it. The constructor makes Codice and both collections non-null,
 * so callers can add children without a null check, while Descrizione stays null until set.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class FollowUp : BaseModel
        {
        #region Membri

        private int m_IdFollowup;
        private string m_Descrizione;
        private string m_Codice;
        private int m_IdAna;
        private int m_StatoSincronizzazione;
        private short? m_StatoRemoto;
        private ObservableCollection<FollowUpCentriSchede> m_FollowUpCentriSchede;
        private ObservableCollection<FollowupReminderEsami> m_FollowupReminderEsami;
        private short? m_IsDefault;

        #endregion

        #region public costruttori

        /// <summary>
        /// IdCentro is not declared in this class, so it is inherited. StatoRemoto and IsDefault
        /// start as null, and StatoSincronizzazione starts at 0.
        /// </summary>
        public FollowUp()
            {
            Codice = String.Empty;
            IdAna = 0;
            IdCentro = 0;
            FollowUpCentriSchede = new ObservableCollection<FollowUpCentriSchede>();
            FollowupReminderEsami = new ObservableCollection<FollowupReminderEsami>();
            StatoRemoto = null;
            StatoSincronizzazione = 0;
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

        public string Descrizione
            {
            get { return m_Descrizione; }
            set
                {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
                OnPropertyChanged("DescrizioneCardiologica");
                OnPropertyChanged("DescrizionePneumologica");
                }
            }

        /// <summary>
        /// Returns the second '-'-separated segment when there is one; otherwise it returns the
        /// first, which is then the whole string. A null description gives an empty string, and
        /// segments are not trimmed. Example: "A-B-C" gives "B", "A - B" gives " B", and "A" gives
        /// "A".
        /// </summary>
        public string DescrizioneCardiologica
        {
            get
            {
                if(Descrizione==null) return "";
                var temp=Descrizione.Split(new char[] { '-' });
                if(temp.Count()>1) return temp[1];
                return temp[0];

            }
        }

        /// <summary>
        /// Returns the third segment when there are at least three, and otherwise falls back to the
        /// first, not the second. Example: "A-B-C" gives "C", while "A-B" gives "A".
        /// </summary>
        public string DescrizionePneumologica
        {
            get
            {
                if (Descrizione == null) return "";
                var temp = Descrizione.Split(new char[] { '-' });
                if (temp.Count() > 2) return temp[2];
                return temp[0];

            }
        }

        public string Codice
            {
            set
                {
                m_Codice = value; OnPropertyChanged("Codice");
                }
            get
                {
                return m_Codice;
                }
            }

        public int IdAna
            {
            get { return m_IdAna; }
            set
                {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
                }
            }

        public int StatoSincronizzazione
            {
            get
                {
                return m_StatoSincronizzazione;
                }
            set
                {
                m_StatoSincronizzazione = value;
                OnPropertyChanged("StatoSincronizzazione");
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

        /// <summary>
        /// Replacing the collection raises its name; changes to its contents are reported by the
        /// ObservableCollection itself.
        /// </summary>
        public ObservableCollection<FollowUpCentriSchede> FollowUpCentriSchede
            {
            get { return m_FollowUpCentriSchede; }
            set
                {
                m_FollowUpCentriSchede = value;
                OnPropertyChanged("FollowUpCentriSchede");
                }
            }

        public ObservableCollection<FollowupReminderEsami> FollowupReminderEsami
            {
            get { return m_FollowupReminderEsami; }
            set
                {
                m_FollowupReminderEsami = value;
                OnPropertyChanged("FollowupReminderEsami");
                }
            }
        public short? IsDefault
        {
            get { return m_IsDefault; }
            set
            {
                m_IsDefault = value;
                OnPropertyChanged("IsDefault");
            }
        }
        #endregion
        }
    }
