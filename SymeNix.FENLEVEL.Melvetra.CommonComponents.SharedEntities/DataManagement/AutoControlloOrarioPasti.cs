/*
 * Holds a set of nullable Int16 readings tied to IdAna and the Data timestamp, built on BaseModel.
 * Each setter stores its value and then calls OnPropertyChanged with the property's name, even
 * when the value is unchanged. A null reading means nothing was entered for that slot. Fasting has
 * no backing field or setter: it is computed on each read by taking the first reading present in a
 * fixed order. No call order is needed, since every property can be set on its own.
 */
using System;

using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.DataManagement
{
    public class AutoControlloOrarioPasti : BaseModel
    {
        /// <summary>
        /// Starts at 0, so a new instance carries 0 here until IdAna is set.
        /// </summary>
        private Int32 m_IdAna = 0;
        public Int32 IdAna
        {
            get
            {
                return this.m_IdAna;
            }
            set
            {
                this.m_IdAna = value;
                // The string must match the property name exactly; renaming IdAna without this
                // literal means listeners looking for the name never see the change. The same
                // holds for every setter below.
                OnPropertyChanged("IdAna");
            }
        }

        /// <summary>
        /// Not initialised, so a new instance holds default(DateTime) until Data is set.
        /// </summary>
        private DateTime m_Data;
        public DateTime Data
        {
            get
            {
                return this.m_Data;
            }
            set
            {
                this.m_Data = value;
                OnPropertyChanged("Data");
            }
        }

        /// <summary>
        /// Each reading starts null, meaning no value was entered. A stored 0 is a real value, but
        /// Fasting cannot tell it from its own fallback of 0.
        /// </summary>
        private Int16? m_Alba = null;
        public Int16? Alba
        {
            get
            {
                return this.m_Alba;
            }
            set
            {
                this.m_Alba = value;
                OnPropertyChanged("Alba");
            }
        }

        private Int16? m_PreColazione = null;
        public Int16? PreColazione
        {
            get
            {
                return this.m_PreColazione;
            }
            set
            {
                this.m_PreColazione = value;
                OnPropertyChanged("PreColazione");
            }
        }

        private Int16? m_PostColazione = null;
        public Int16? PostColazione
        {
            get
            {
                return this.m_PostColazione;
            }
            set
            {
                this.m_PostColazione = value;
                OnPropertyChanged("PostColazione");
            }
        }

        private Int16? m_PrePranzo = null;
        public Int16? PrePranzo
        {
            get
            {
                return this.m_PrePranzo;
            }
            set
            {
                this.m_PrePranzo = value;
                OnPropertyChanged("PrePranzo");
            }
        }

        private Int16? m_PostPranzo = null;
        public Int16? PostPranzo
        {
            get
            {
                return this.m_PostPranzo;
            }
            set
            {
                this.m_PostPranzo = value;
                OnPropertyChanged("PostPranzo");
            }
        }

        private Int16? m_PreCena = null;
        public Int16? PreCena
        {
            get
            {
                return this.m_PreCena;
            }
            set
            {
                this.m_PreCena = value;
                OnPropertyChanged("PreCena");
            }
        }

        private Int16? m_PostCena = null;
        public Int16? PostCena
        {
            get
            {
                return this.m_PostCena;
            }
            set
            {
                this.m_PostCena = value;
                OnPropertyChanged("PostCena");
            }
        }

        private Int16? m_BedTime = null;
        public Int16? BedTime
        {
            get
            {
                return this.m_BedTime;
            }
            set
            {
                this.m_BedTime = value;
                OnPropertyChanged("BedTime");
            }
        }

        private Int16? m_Fine = null;
        public Int16? Fine
        {
            get
            {
                return this.m_Fine;
            }
            set
            {
                this.m_Fine = value;
                OnPropertyChanged("Fine");
            }
        }

        private Int16? m_Notte = null;
        public Int16? Notte
        {
            get
            {
                return this.m_Notte;
            }
            set
            {
                this.m_Notte = value;
                OnPropertyChanged("Notte");
            }
        }

        private Int16? m_Merenda = null;
        public Int16? Merenda
        {
            get
            {
                return this.m_Merenda;
            }
            set
            {
                this.m_Merenda = value;
                OnPropertyChanged("Merenda");
            }
        }

        private Int16? m_Spuntino = null;
        public Int16? Spuntino
        {
            get
            {
                return this.m_Spuntino;
            }
            set
            {
                this.m_Spuntino = value;
                OnPropertyChanged("Spuntino");
            }
        }

        /// <summary>
        /// Adds nothing to BaseModel's constructor, so every reading starts null and IdAna starts
        /// at 0.
        /// </summary>
        public AutoControlloOrarioPasti() 
            : base()
        {
        }

        /// <summary>
        /// Read-only and recomputed on every get, so it always reflects the readings as they
        /// currently stand.
        /// </summary>
        public Int16 Fasting 
        {
            get
            {
                // Returns the first non-null reading in this order, which differs from the
                // declaration order: Spuntino sits between PostColazione and PrePranzo, and
                // Merenda sits between PostPranzo and PreCena. For example, with Alba and
                // PreColazione null, PostColazione 140 and PrePranzo 90, the result is 140. If
                // every reading in the chain is null, the result is 0, the same as a stored 0.
                return this.Alba
                    ?? this.PreColazione
                    ?? this.PostColazione
                    ?? this.Spuntino
                    ?? this.PrePranzo
                    ?? this.PostPranzo
                    ?? this.Merenda
                    ?? this.PreCena
                    ?? this.PostCena
                    ?? this.BedTime
                    ?? this.Notte
                    ?? 0;
            }
        }
    }
}
