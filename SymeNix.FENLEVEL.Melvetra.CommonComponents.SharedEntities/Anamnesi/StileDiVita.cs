/*
 * Holds a set of optional answer fields tied to IdAna, IdScheda and Data, and derives three
 * read-only values from them. Every setter stores its field and passes its own name to the
 * OnPropertyChanged inherited from BaseModel. The setters of the answer fields also pass
 * IsStileVisibile. The two ExFumatore date setters also pass AnniDa and AnniPer, which compute
 * whole years from those dates. Nothing is cached: each derived getter recomputes from the fields
 * on every read.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Anamnesi
{
    public class StileDiVita : BaseModel
    {
        #region Membri

        private int m_IdAna;
        private short m_IdScheda;
        private DateTime m_Data;
        private short? m_Fumatore;
        private int? m_NumSigGiorno;
        private DateTime? m_ExFumatoreDal;
        private DateTime? m_ExFumatoreDataInizio;
        private short? m_Alcool;
        private int? m_AlcoolAlDi;
        private short? m_AttivitaMotoria;
        private short? m_Alimentazione;
        private short? m_AutocontrolloGlic;
        private short? m_AutocontrolloPres;
        private short? m_EducazioneSan;
        private short? m_HabbleBubble;
        private short? m_AutocontrolloGlicFreq;
        private short? m_UsoDiDroga;
        #endregion

        /// <summary>
        /// Sets the answer fields to null through their properties, so each assignment also raises
        /// IsStileVisibile during construction; the stored values match the fields' defaults.
        /// UsoDiDroga is not listed and keeps its default, which is also null.
        /// </summary>
        public StileDiVita()
        {
            Fumatore = Alcool = AttivitaMotoria = Alimentazione = AutocontrolloGlic = AutocontrolloPres = EducazioneSan = AutocontrolloGlicFreq = HabbleBubble = null;
            NumSigGiorno = AlcoolAlDi = null;
            ExFumatoreDal = ExFumatoreDataInizio =null;
        }
        #region public various

        public int IdAna
        {
            get { return m_IdAna; }
            set
            {
                m_IdAna = value; 
                OnPropertyChanged("IdAna");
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
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value; 
                OnPropertyChanged("Data");
            }
        }
        /// <summary>
        /// Like every answer setter below, it also raises IsStileVisibile, because that getter can
        /// switch between null and 1 when this field changes.
        /// </summary>
        public short? Fumatore
        {
            get { return m_Fumatore; }
            set
            {
                m_Fumatore = value; 
                OnPropertyChanged("Fumatore");OnPropertyChanged("IsStileVisibile");
            }
        }
        public int? NumSigGiorno
        {
            get { return m_NumSigGiorno; }
            set
            {
                m_NumSigGiorno = value; 
                OnPropertyChanged("NumSigGiorno");OnPropertyChanged("IsStileVisibile");
            }
        }
        /// <summary>
        /// Raises AnniDa and AnniPer besides its own name; of the two, only AnniPer reads this
        /// field.
        /// </summary>
        public DateTime? ExFumatoreDal
        {
            get { return m_ExFumatoreDal; }
            set
            {
                m_ExFumatoreDal = value; 
                OnPropertyChanged("ExFumatoreDal");OnPropertyChanged("IsStileVisibile"); OnPropertyChanged("AnniDa"); OnPropertyChanged("AnniPer"); 
            }
        }
        /// <summary>
        /// Both AnniDa and AnniPer read this field, so both are raised alongside its own name.
        /// </summary>
        public DateTime? ExFumatoreDataInizio
        {
            get { return m_ExFumatoreDataInizio; }
            set
            {
                m_ExFumatoreDataInizio = value; 
                OnPropertyChanged("ExFumatoreDataInizio");OnPropertyChanged("IsStileVisibile"); OnPropertyChanged("AnniDa");OnPropertyChanged("AnniPer");
            }
        }

        public short? Alcool
        {
            get { return m_Alcool; }
            set
            {
                m_Alcool = value; 
                OnPropertyChanged("Alcool");OnPropertyChanged("IsStileVisibile");
            }
        }
        public int? AlcoolAlDi
        {
            get { return m_AlcoolAlDi; }
            set
            {
                m_AlcoolAlDi = value; 
                OnPropertyChanged("AlcoolAlDi");OnPropertyChanged("IsStileVisibile");
            }
        }
        public short? AttivitaMotoria
        {
            get { return m_AttivitaMotoria; }
            set
            {
                m_AttivitaMotoria = value; 
                OnPropertyChanged("AttivitaMotoria");OnPropertyChanged("IsStileVisibile");
            }
        }
        public short? Alimentazione
        {
            get { return m_Alimentazione; }
            set
            {
                m_Alimentazione = value; 
                OnPropertyChanged("Alimentazione");OnPropertyChanged("IsStileVisibile");
            }
        }
        public short? AutocontrolloGlic
        {
            get { return m_AutocontrolloGlic; }
            set
            {
                m_AutocontrolloGlic = value; 
                OnPropertyChanged("AutocontrolloGlic");OnPropertyChanged("IsStileVisibile");
            }
        }
        
        public short? AutocontrolloPres
        {
            get { return m_AutocontrolloPres; }
            set
            {
                m_AutocontrolloPres = value; 
                OnPropertyChanged("AutocontrolloPres");OnPropertyChanged("IsStileVisibile");
            }
        }
        public short? EducazioneSan
        {
            get { return m_EducazioneSan; }
            set
            {
                m_EducazioneSan = value; 
                OnPropertyChanged("EducazioneSan");OnPropertyChanged("IsStileVisibile");
            }
        }
        public short? HabbleBubble
        {
            get { return m_HabbleBubble; }
            set
            {
                m_HabbleBubble = value; 
                OnPropertyChanged("HabbleBubble");OnPropertyChanged("IsStileVisibile");
            }
        }
        public short? AutocontrolloGlicFreq
        {
            get { return m_AutocontrolloGlicFreq; }
            set
            {
                m_AutocontrolloGlicFreq = value; 
                OnPropertyChanged("AutocontrolloGlicFreq");OnPropertyChanged("IsStileVisibile");
            }
        }
        public short? UsoDiDroga
        {
            get { return m_UsoDiDroga; }
            set
            {
                m_UsoDiDroga = value; 
                OnPropertyChanged("UsoDiDroga");OnPropertyChanged("IsStileVisibile");
            }
        }
        /// <summary>
        /// Returns null when all thirteen checked fields are null, and 1 as soon as any one of them
        /// holds a value, even 0. ExFumatoreDataInizio, IdAna, IdScheda and Data are not checked,
        /// so a record whose only value is ExFumatoreDataInizio still yields null. The result is a
        /// short? rather than a bool.
        /// </summary>
        public short? IsStileVisibile
        {
            get
            {
                if (m_Fumatore == null && m_NumSigGiorno == null && m_ExFumatoreDal == null &&
                    m_Alcool == null && m_AlcoolAlDi == null && m_AttivitaMotoria == null &&
                    m_Alimentazione == null && m_AutocontrolloGlic == null && m_UsoDiDroga == null &&
                    m_AutocontrolloPres == null && m_EducazioneSan == null && m_HabbleBubble == null &&
                    m_AutocontrolloGlicFreq == null)
                    return null;
                return 1;
            }

        }
        /// <summary>
        /// Whole years from ExFumatoreDataInizio to DateTime.Today, or null when that date is
        /// unset. It takes the difference in calendar years. It then moves today back by that many
        /// years and subtracts one if the start still falls after that point. Example: a start five
        /// years back on a later month and day than today gives 5, then 4; the same month and day
        /// keeps 5. A start later than today's midnight gives a negative count.
        /// </summary>
        public int? AnniDa
        {
            get
            {
                int? anniDaExFumatore = null;
                if (m_ExFumatoreDataInizio != null)
                {
                    var oggi = DateTime.Today;
                    anniDaExFumatore = oggi.Year-m_ExFumatoreDataInizio.Value.Year;
                    //anni di differenza tra le date, se oggi non ci arrivo li tolgo
                    if (m_ExFumatoreDataInizio>oggi.AddYears(-anniDaExFumatore.Value))
                    {
                        anniDaExFumatore=anniDaExFumatore-1;
                    }

                }
                return anniDaExFumatore;

            }
        }
        /// <summary>
        /// Whole years from ExFumatoreDataInizio to ExFumatoreDal, or null unless both are set. It
        /// uses the same calendar-year difference and one-year correction as AnniDa, with
        /// ExFumatoreDal in place of today, but corrects only when the difference is above zero.
        /// Example: dates three calendar years apart, with ExFumatoreDal on an earlier month and
        /// day, give 3, then 2. Two dates in the same year give 0 whatever their order, and an
        /// ExFumatoreDal in an earlier year gives a negative count.
        /// </summary>
        public int? AnniPer
        {
            get
            {
                int? anniPerExFumatore = null;
                if (m_ExFumatoreDal != null && m_ExFumatoreDataInizio != null)
                {

                    anniPerExFumatore = m_ExFumatoreDal.Value.Year - m_ExFumatoreDataInizio.Value.Year;
                    //anni di differenza tra le date, se nell'anno della fine non possiamo dire che è passato un anno
                    if (anniPerExFumatore > 0 && m_ExFumatoreDataInizio > m_ExFumatoreDal.Value.AddYears(-anniPerExFumatore.Value))
                    {
                        anniPerExFumatore = anniPerExFumatore - 1;
                    }
                }
                return anniPerExFumatore;
            }
        }

        #endregion

        
    }
}
