/*
 * Holds one test value with its range and timing, and derives from them an in-range status and a
 * point in time. The setters of Valore, RangeMin and RangeMax also report Stato, and the setters
 * of Data, OrarioMinuti and TempoDaT0 also report DataOra. Listeners therefore hear about these
 * computed properties, which have no setters. Stato is excluded from JSON.
 */
using System;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Esami
{
    public class TestDinamicoValore : BaseModel
    {

        /// <summary>
        /// The identifiers and flags up to IdAna are plain auto-properties and report no change.
        /// </summary>
        public int IdTest { get; set; }
        public int IdValore { get; set; }
        public short Ordinamento { get; set; }
        public bool Nascosto { get; set; }
        public string Tipo { get; set; }
        public int IdAna { get; set; }

        private DateTime m_Data;
        public DateTime Data
        {
            get { return m_Data; }
            set
            {
                m_Data = value;
                OnPropertyChanged("Data");
                OnPropertyChanged("DataOra");
            }
        }

        private Double? m_Valore = null;
        public Double? Valore
        {
            get { return m_Valore; }
            set 
            { 
                m_Valore = value;
                OnPropertyChanged("Valore");
                OnPropertyChanged("Stato");
            }
        }

        private Double? m_RangeMin = null;
        public Double? RangeMin
        {
            get { return m_RangeMin; }
            set
            {
                m_RangeMin = value;
                OnPropertyChanged("RangeMin");
                OnPropertyChanged("Stato");
            }
        }

        private Double? m_RangeMax = null;
        public Double? RangeMax
        {
            get { return m_RangeMax; }
            set
            {
                m_RangeMax = value;
                OnPropertyChanged("RangeMax");
                OnPropertyChanged("Stato");
            }
        }

        private Int16 m_OrarioMinuti = 0;
        public Int16 OrarioMinuti
        {
            get { return m_OrarioMinuti; }
            set
            {
                m_OrarioMinuti = value;
                OnPropertyChanged("OrarioMinuti");
                OnPropertyChanged("DataOra");
            }
        }
        /// <summary>
        /// Tempo dalla data di riferimento
        /// </summary>
        private Int16 m_TempoDaT0 = 0;
        public Int16 TempoDaT0
        {
            get { return m_TempoDaT0; }
            set
            {
                m_TempoDaT0 = value;
                OnPropertyChanged("TempoDaT0");
                OnPropertyChanged("DataOra");
            }
        }

        private bool m_IsBasale;
        public bool IsBasale
        {
            get { return m_IsBasale; }
            set
            {
                m_IsBasale = value;
                OnPropertyChanged("IsBasale");
            }
        }

        public string NotaValoreBasale
        {
            get;
            set;

        }

        public DateTime DataOra
        {
            get
            {
                // OrarioMinuti and TempoDaT0 are added as int, so the Int16 sum cannot overflow,
                // and the total is added to Data as minutes. For example, Data at midnight with
                // OrarioMinuti 480 and TempoDaT0 30 gives 08:30 the same day; a negative TempoDaT0
                // moves the time back.
                return Data.Add(TimeSpan.FromMinutes(OrarioMinuti + TempoDaT0));
            }
        }


        /// <summary>
        /// Stato in range del dato inserito
        /// </summary>
        [JsonIgnore]
        public StatoEsameInRange? Stato
        {
            get
            {
                // A missing Valore gives a null status, not InRange.
                if (Valore == null) return null;

                // The lower bound is checked first, so a value under RangeMin gives SottoMin
                // whatever RangeMax holds.
                if (RangeMin != null && Valore < RangeMin) return StatoEsameInRange.SottoMin;
                // A RangeMax of 0 counts as no bound, as null does. With Valore 5 and RangeMin 4,
                // RangeMax 0 gives InRange while RangeMax 4.5 gives SopraMax.
                if (RangeMax != null && RangeMax !=0 && Valore > RangeMax) return StatoEsameInRange.SopraMax;
                return StatoEsameInRange.InRange;
            }
        }
    }


    
}
