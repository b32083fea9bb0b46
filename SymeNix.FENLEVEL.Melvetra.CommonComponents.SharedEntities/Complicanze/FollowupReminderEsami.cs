/*
 * A change-notifying row for one exam follow-up reminder: an id, a group key, a description, two
 * Int16 intervals, an optional service key and a default flag. CanDelete is computed from
 * IsDefault and IdGruppo. The IdGruppo setter therefore also calls OnPropertyChanged for
 * CanDelete. IsToDelete, EsamiCorrelati and Ordine are plain auto-properties that sit outside that
 * notification scheme.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Base;
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze
{
    public class FollowupReminderEsami : BaseModel
    {
        public FollowupReminderEsami()
        {
            // Both intervals start at -1, below the greater-than-zero threshold at which they
            // count as shown values, so a new reminder begins with neither interval in effect.
            IntervalloN = -1;
            IntervalloP = -1;
        }

        #region Members
        private Int32 m_IdFollowup;
        private Int32 m_IdGruppo;
        private String m_Descrizione;
        private Int16 m_IntervalloN;
        private Int16 m_IntervalloP;
        private Int32 m_IdPrest;
        private Int16 m_IsDefault;
        #endregion

        #region Properties

        /// <summary>
        /// Id di Followup_Reminder_Esami
        /// </summary>
        public Int32 IdFollowup
        {
            get { return m_IdFollowup; }
            set { m_IdFollowup = value; OnPropertyChanged("IdFollowup"); }
        }

        /// <summary>
        /// Chiave esterna di SP_Raggruppamenti
        /// </summary>
        public Int32 IdGruppo
        {
            get { return m_IdGruppo; }
            // CanDelete reads IdGruppo, which is why a second notification follows the one for
            // IdGruppo itself.
            set { m_IdGruppo = value; OnPropertyChanged("IdGruppo"); OnPropertyChanged("CanDelete"); }
        }

        public String Descrizione
        {
            get { return m_Descrizione; }
            set { m_Descrizione = value; OnPropertyChanged("Descrizione"); }
        }

        /// <summary>
        /// Valore Visualizzato di Intervallo N (se >0)
        /// </summary>
        public Int16 IntervalloN
        {
            get { return m_IntervalloN; }
            set { m_IntervalloN = value; OnPropertyChanged("IntervalloN"); }
        }

        /// <summary>
        /// Valore Visualizzato di Intervallo P (se >0)
        /// </summary>
        public Int16 IntervalloP
        {
            get { return m_IntervalloP; }
            set { m_IntervalloP = value; OnPropertyChanged("IntervalloP"); }
        }

        /// <summary>
        /// Q_Prestazioni, qualora Descrizione rappresenti una prestazione specifica
        /// </summary>
        public Int32 IdPrest
        {
            get { return m_IdPrest; }
            set { m_IdPrest = value; OnPropertyChanged("IdPrest"); }
        }

        /// <summary>
        /// Flag applicato alle tipologie di prestazione di default
        /// </summary>
        public Int16 IsDefault
        {
            get { return m_IsDefault; } 
            set { m_IsDefault = value; OnPropertyChanged("IsDefault");}
        }
        #endregion

        #region Not persisted / UI Only
        public Boolean CanDelete
        {
            // True when the row is not a default (IsDefault 0) or its group id is negative. For
            // example, IsDefault 1 with IdGruppo 5 gives false, IsDefault 1 with IdGruppo -2 gives
            // true, and IsDefault 0 gives true whatever IdGruppo holds.
            get { return IsDefault == 0 || IdGruppo < 0; }
        }
        /// <summary>
        /// These auto-properties store values directly, so setting them calls no OnPropertyChanged.
        /// </summary>
        public Boolean IsToDelete { get; set; }
        public String EsamiCorrelati { get; set; }
        public Int16 Ordine { get; set; }
        #endregion
    }
}
