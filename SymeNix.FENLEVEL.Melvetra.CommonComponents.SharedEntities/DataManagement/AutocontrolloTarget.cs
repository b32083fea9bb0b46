/*
 * Holds glucose target settings for one IdAna: pre- and post-meal minimum and maximum, view
 * bounds, Hypo and Hyper thresholds, severe thresholds, readings per day, event counts and a
 * remote state. Two read-only properties merge the meal ranges into one overall band. No setter
 * validates its value, so a minimum above its maximum is stored as given.
 */
using System;
using System.Linq;
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;
using Newtonsoft.Json;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class AutocontrolloTarget : BaseModel
    {
        public AutocontrolloTarget()
        {
            // Defaults are HypoSevere 55, HyperSevere 300, BGNumPerDay 1 and zero event counts,
            // set through the setters so each calls its notification; every int field not listed
            // stays 0, so NormalDown and NormalUp are both 0 until the meal limits are set.
            HypoSevere = 55;
            HyperSevere = 300;
            BGNumPerDay = 1;
            HypoEvents = 0;
            HyperEvents = 0;
        }

        private int m_IdAna;
        public int IdAna
        {
            set { m_IdAna = value; OnPropertyChanged("IdAna"); }
            get { return m_IdAna; }
        }

        private int m_MinPreMeal;
        public int MinPreMeal
        {
            set { m_MinPreMeal = value; OnPropertyChanged("MinPreMeal"); }
            get { return m_MinPreMeal; }
        }

        private int m_MaxPreMeal;
        public int MaxPreMeal
        {
            set { m_MaxPreMeal = value; OnPropertyChanged("MaxPreMeal"); }
            get { return m_MaxPreMeal; }
        }

        private int m_MinPostMeal;
        public int MinPostMeal
        {
            set { m_MinPostMeal = value; OnPropertyChanged("MinPostMeal"); }
            get { return m_MinPostMeal; }
        }

        private int m_MaxPostMeal;
        public int MaxPostMeal
        {
            set { m_MaxPostMeal = value; OnPropertyChanged("MaxPostMeal"); }
            get { return m_MaxPostMeal; }
        }

        private int m_MinView;
        public int MinView
        {
            set { m_MinView = value; OnPropertyChanged("MinView"); }
            get { return m_MinView; }
        }

        private int m_MaxView;
        public int MaxView
        {
            set { m_MaxView = value; OnPropertyChanged("MaxView"); }
            get { return m_MaxView; }
        }

        private int m_Hypo;
        public int Hypo
        {
            set { m_Hypo = value; OnPropertyChanged("Hypo"); }
            get { return m_Hypo; }
        }

        private int m_Hyper;
        public int Hyper
        {
            set { m_Hyper = value; OnPropertyChanged("Hyper"); }
            get { return m_Hyper; }
        }

        private short m_StatoRemoto;
        public short StatoRemoto
        {
            set { m_StatoRemoto = value; OnPropertyChanged("StatoRemoto"); }
            get { return m_StatoRemoto; }
        }

        private short? m_HypoSevere;
        /// <summary>
        /// Nullable even though the constructor fills it, so it can still be assigned null
        /// afterwards; the other severe and count fields behave the same.
        /// </summary>
        public short? HypoSevere
        {
            set { m_HypoSevere = value; OnPropertyChanged("HypoSevere"); }
            get { return m_HypoSevere; }
        }

        private short? m_HyperSevere;
        public short? HyperSevere
        {
            set { m_HyperSevere = value; OnPropertyChanged("HyperSevere"); }
            get { return m_HyperSevere; }
        }

        private short? m_BGNumPerDay;
        public short? BGNumPerDay
        {
            set { m_BGNumPerDay = value; OnPropertyChanged("BGNumPerDay"); }
            get { return m_BGNumPerDay; }
        }

        private short? m_HypoEvents;
        public short? HypoEvents
        {
            set { m_HypoEvents = value; OnPropertyChanged("HypoEvents"); }
            get { return m_HypoEvents; }
        }

        private short? m_HyperEvents;
        public short? HyperEvents
        {
            set { m_HyperEvents = value; OnPropertyChanged("HyperEvents"); }
            get { return m_HyperEvents; }
        }

        /// <summary>
        /// Takes the lower of the two minima, e.g. MinPreMeal 70 and MinPostMeal 80 give 70; it is
        /// recomputed on every read and left out of JSON.
        /// </summary>
        [JsonIgnore]
        public int NormalDown { get { return Math.Min(MinPreMeal, MinPostMeal); } }

        /// <summary>
        /// Takes the higher of the two maxima, e.g. MaxPreMeal 130 and MaxPostMeal 180 give 180, so
        /// the band spans both meal ranges; no notification is called when its inputs change.
        /// </summary>
        [JsonIgnore]
        public int NormalUp { get { return Math.Max(MaxPreMeal, MaxPostMeal); } }
    }
}
