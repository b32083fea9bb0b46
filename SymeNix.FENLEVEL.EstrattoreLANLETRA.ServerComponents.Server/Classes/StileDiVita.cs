/*
 * Holds one StileDiVita record for a patient, scheda and date, as returned by
 * ADOServer.GetStiliDiVita. Apart from those three keys, every field is a nullable number or date,
 * so an answer that was never recorded stays null instead of becoming 0. Most members are plain
 * wrappers over private fields. The only logic sits in two read-only properties, AnniDa and
 * AnniPer, which derive whole-year counts from ExFumatoreDataInizio, ExFumatoreDal and today's
 * date.
 */
using System;

namespace SymeNix.FENLEVEL.EstrattoreLANLETRA.ServerComponents.Server.Classes
{
    public class StileDiVita
    {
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
        private short? m_AutocontrolloGlicFreq;

        private short? m_UsoDiDroga;
        private Int32? _macrosomie;
        private Int32? _parATerm;
        private Int32? _parPreTerm;
        private Int32? _gravidanze;
        private Int32? _aborti;
        private Int16? _conOrm;
        private Int16? _menareta;
        private short? m_EducazioneStrutturata;
        
        /// <summary>
        /// Every assignment here sets a nullable field to null, which is already its default, so a
        /// new instance starts with all answers unset. The nullable fields not listed stay null as
        /// well. IdAna, IdScheda and Data keep their type defaults: 0, 0 and DateTime.MinValue.
        /// </summary>
        public StileDiVita()
        {
            // The chain assigns right to left, giving each property the same null. It works
            // because all eight properties share the type short?, just as the next two lines group
            // the Int32? pair and the DateTime? pair.
            AutocontrolloGlicFreq = EducazioneSan = AutocontrolloPres = AutocontrolloGlic = Alimentazione = AttivitaMotoria = Alcool = Fumatore = null;            
            AlcoolAlDi = NumSigGiorno = null;
            ExFumatoreDataInizio = ExFumatoreDal = null;
            EducazioneStrutturata = null;
        }
        /// <summary>
        /// Id anagrafica 
        /// </summary>
        public int IdAna
        {
            get
            {
                return m_IdAna;
            }
            set
            {
                m_IdAna = value;
            }
        }
        /// <summary>
        /// Id scheda 
        /// </summary>
        public short IdScheda
        {
            get
            {
                return m_IdScheda;
            }
            set
            {
                m_IdScheda = value;
            }
        }
        public DateTime Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                m_Data = value;
            }
        }
        public short? Fumatore
        {
            get
            {
                return m_Fumatore;
            }
            set
            {
                m_Fumatore = value;
            }
        }
        public Int32? NumSigGiorno
        {
            get
            {
                return m_NumSigGiorno;
            }
            set
            {
                m_NumSigGiorno = value;
            }
        }
        public DateTime? ExFumatoreDal
        {
            get
            {
                return m_ExFumatoreDal;
            }
            set
            {
                m_ExFumatoreDal = value;
            }
        }
        public DateTime? ExFumatoreDataInizio
        {
            get
            {
                return m_ExFumatoreDataInizio;
            }
            set
            {
                m_ExFumatoreDataInizio = value;
            }
        }
        public short? Alcool
        {
            get
            {
                return m_Alcool;
            }
            set
            {
                m_Alcool = value;
            }
        }
        public Int32? AlcoolAlDi
        {
            get
            {
                return m_AlcoolAlDi;
            }
            set
            {
                m_AlcoolAlDi = value;
            }
        }
        public short? AttivitaMotoria
        {
            get
            {
                return m_AttivitaMotoria;
            }
            set
            {
                m_AttivitaMotoria = value;
            }
        }
        public short? Alimentazione
        {
            get
            {
                return m_Alimentazione;
            }
            set
            {
                m_Alimentazione = value;
            }
        }
        public short? AutocontrolloGlic
        {
            get
            {
                return m_AutocontrolloGlic;
            }
            set
            {
                m_AutocontrolloGlic = value;
            }
        }
        public short? AutocontrolloPres
        {
            get
            {
                return m_AutocontrolloPres;
            }
            set
            {
                m_AutocontrolloPres = value;
            }
        }
        public short? EducazioneSan
        {
            get
            {
                return m_EducazioneSan;
            }
            set
            {
                m_EducazioneSan = value;
            }
        }
        public short? AutocontrolloGlicFreq
        {
            get
            {
                return m_AutocontrolloGlicFreq;
            }
            set
            {
                m_AutocontrolloGlicFreq = value;
            }
        }
        public short? UsoDiDroga
        {
            get
            {
                return m_UsoDiDroga;
            }
            set
            {
                m_UsoDiDroga = value;
            }
        }

        public Int32? Macrosomie
        {
            get
            {
                return _macrosomie;
            }
            set
            {
                _macrosomie = value;
            }
        }

        public Int32? ParATerm
        {
            get
            {
                return _parATerm;
            }
            set
            {
                _parATerm = value;
            }
        }

        public Int32? ParPreTerm
        {
            get
            {
                return _parPreTerm;
            }
            set
            {
                _parPreTerm = value;
            }
        }

        public Int32? Gravidanze
        {
            get
            {
                return _gravidanze;
            }
            set
            {
                _gravidanze = value;
            }
        }

        public Int32? Aborti
        {
            get
            {
                return _aborti;
            }
            set
            {
                _aborti = value;
            }
        }

        public Int16? ConOrm
        {
            get
            {
                return _conOrm;
            }
            set
            {
                _conOrm = value;
            }
        }

        public Int16? MenarEta
        {
            get
            {
                return _menareta;
            }
            set
            {
                _menareta = value;
            }
        }

        /// <summary>
        /// Whole years from ExFumatoreDataInizio to today, counted like an age; null when that date
        /// is unset.
        /// </summary>
        public Int32? AnniDa
        {
            get
            {
                int? AnniDa = null;

                if (this.m_ExFumatoreDataInizio.HasValue)
                {                    
                    // Start from the difference in calendar years, then take one off if this
                    // year's anniversary has not yet arrived. Example: a start on 20 June and
                    // today on 10 March, three calendar years later, gives NumYDa = 3. Today minus
                    // 3 years is 10 March of the start year, which is earlier than 20 June, so the
                    // result is 2.
                    int NumYDa = DateTime.Today.Year - this.m_ExFumatoreDataInizio.Value.Year;
                    AnniDa = NumYDa;
                    // Today has a zero time of day, so a start value that carries a time still
                    // counts as not yet reached on its anniversary day. A start date in the future
                    // yields a negative result.
                    if (this.m_ExFumatoreDataInizio > DateTime.Today.AddYears(-NumYDa))
                        AnniDa = AnniDa - 1;
                }

                return AnniDa;
            }
        }

        /// <summary>
        /// Whole years between ExFumatoreDataInizio and ExFumatoreDal, computed like AnniDa but
        /// with ExFumatoreDal in place of today; null unless both dates are set.
        /// </summary>
        public Int32? AnniPer
        {
            get
            {
                int? AnniPer = null;

                if (this.m_ExFumatoreDal.HasValue && this.m_ExFumatoreDataInizio.HasValue)
                {
                    int NumYDa = this.m_ExFumatoreDal.Value.Year;
                    NumYDa = NumYDa - this.m_ExFumatoreDataInizio.Value.Year;
                    AnniPer = NumYDa;

                    // The anniversary correction applies only when the calendar-year difference is
                    // positive. Example: a start on 1 October and ExFumatoreDal on 1 March of the
                    // next year give NumYDa = 1. ExFumatoreDal minus one year is 1 March, which is
                    // before the start, so the result is 0. Two dates in the same calendar year
                    // give 0 directly. An ExFumatoreDal in an earlier year than the start returns
                    // the raw negative difference.
                    if (AnniPer > 0)
                        if (this.m_ExFumatoreDataInizio > this.m_ExFumatoreDal.Value.AddYears(-NumYDa))
                            AnniPer = AnniPer - 1;
                }

                return AnniPer;
            }
        }

        public short? EducazioneStrutturata
        {
            get
            {
                return m_EducazioneStrutturata;
            }
            set
            {
                m_EducazioneStrutturata = value;
            }
        }      

    }
}
