/*
 * Holds a follow-up record with an integer key, a Descrizione text, an optional IdAna and a list
 * of OSDIFollowUpCentriPercorsi entries, each setter notifying under the property's name.
 */
using System;
using System.Collections.Generic;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class OSDIFollowUp : BaseModel
    {
        /// <summary>
        /// Not created by a constructor, so it is null until assigned; replacing the list notifies,
        /// but adding to it does not.
        /// </summary>
        private List<OSDIFollowUpCentriPercorsi> m_FollowUpCentriPercorsi;
        public List<OSDIFollowUpCentriPercorsi> FollowUpCentriPercorsi
        {
            get { return m_FollowUpCentriPercorsi; }
            set
            {
                m_FollowUpCentriPercorsi = value;
                OnPropertyChanged("FollowUpCentriPercorsi");
            }
        }

        /// <summary>
        /// Nothing here checks that the listed entries carry this same IdOSDIFollowUp.
        /// </summary>
        private int m_IdOSDIFollowUp;
        public int IdOSDIFollowUp
        {
            get { return m_IdOSDIFollowUp; }
            set
            {
                m_IdOSDIFollowUp = value;
                OnPropertyChanged("IdOSDIFollowUp");
            }
        }

        private String m_Descrizione;
        public String Descrizione
        {
            get { return m_Descrizione; }
            set
            {
                m_Descrizione = value;
                OnPropertyChanged("Descrizione");
            }
        }
        private Int32? m_IdAna;
        public Int32? IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value;
                OnPropertyChanged("IdAna");
            }
        }
    }
}
