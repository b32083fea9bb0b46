/*
 * Holds one entry linking an IdOSDIFollowUp to an IdPercorso with four Int16 interval values and a
 * DescrPercorso text; each setter raises a notification under the public property name.
 * OSDIFollowUp keeps a list of these, and Domanda carries an IdPercorso of the same type.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.OSDI
{
    public class OSDIFollowUpCentriPercorsi : BaseModel
    {
        /// <summary>
        /// The field is spelled IdOSDIFollowUP, but the notification uses the property name
        /// IdOSDIFollowUp, which is the name bindings match.
        /// </summary>
        private int m_IdOSDIFollowUP;
        public int IdOSDIFollowUp
        {
            get { return m_IdOSDIFollowUP; }
            set
            {
                m_IdOSDIFollowUP = value;
                OnPropertyChanged("IdOSDIFollowUp");
            }
        }

        private int m_IdPercorso;
        public int IdPercorso
        {
            get { return m_IdPercorso; }
            set
            {
                m_IdPercorso = value;
                OnPropertyChanged("IdPercorso");
            }
        }

        /// <summary>
        /// Int16 holds -32768 to 32767; assigning an int needs a cast, and an unchecked cast of
        /// 40000 wraps to -25536.
        /// </summary>
        private Int16 m_IntervalloN;
        public Int16 IntervalloN
        {
            get { return m_IntervalloN; }
            set
            {
                m_IntervalloN = value;
                OnPropertyChanged("IntervalloN");
            }
        }

        private Int16 m_IntervalloP;
        public Int16 IntervalloP
        {
            get { return m_IntervalloP; }
            set
            {
                m_IntervalloP = value;
                OnPropertyChanged("IntervalloP");
            }
        }

        private Int16 m_IntervalloNV;
        public Int16 IntervalloNV
        {
            get { return m_IntervalloNV; }
            set
            {
                m_IntervalloNV = value;
                OnPropertyChanged("IntervalloNV");
            }
        }

        private Int16 m_IntervalloPV;
        public Int16 IntervalloPV
        {
            get { return m_IntervalloPV; }
            set
            {
                m_IntervalloPV = value;
                OnPropertyChanged("IntervalloPV");
            }
        }

        /// <summary>
        /// Stored alongside IdPercorso; nothing here keeps the text and the key in step.
        /// </summary>
        private String m_DescrPercorso;
        public String DescrPercorso
        {
            get { return m_DescrPercorso; }
            set
            {
                m_DescrPercorso = value;
                OnPropertyChanged("DescrPercorso");
            }
        }
    }
}
