/*
 * Stores five nutrient totals and a day count, and derives a per-day figure for each nutrient by
 * dividing its total by that count. Each stored property raises a change notification under its
 * own name through the inherited OnPropertyChanged. The five per-day properties are recomputed on
 * every read and never raise notifications. Setting Giorni or a total therefore notifies only that
 * stored name, not the matching per-day value.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.Core.BaseClasses;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Dashboard
{
    public class AlimentazioneTile : BaseModel
    {
        // Properties
        #region Calorie - Campo 'double'

        private double? m_Calorie;

        public double? Calorie
        {
            get
            {
                return m_Calorie;
            }
            set
            {
                m_Calorie = value;
                // The string passed must match the property name exactly, or listeners bound to
                // Calorie will not see the change.
                OnPropertyChanged("Calorie");
            }
        }

        #endregion

        #region Proteine - Campo 'double'

        private double? m_Proteine;

        public double? Proteine
        {
            get
            {
                return m_Proteine;
            }
            set
            {
                m_Proteine = value;
                OnPropertyChanged("Proteine");
            }
        }

        #endregion

        #region Lipidi - Campo 'double'

        private double? m_Lipidi;

        public double? Lipidi
        {
            get
            {
                return m_Lipidi;
            }
            set
            {
                m_Lipidi = value;
                OnPropertyChanged("Lipidi");
            }
        }

        #endregion

        #region Carboidrati - Campo 'double'

        private double? m_Carboidrati;

        public double? Carboidrati
        {
            get
            {
                return m_Carboidrati;
            }
            set
            {
                m_Carboidrati = value;
                OnPropertyChanged("Carboidrati");
            }
        }

        #endregion

        #region Colesterolo - Campo 'double'

        private double? m_Colesterolo;

        public double? Colesterolo
        {
            get
            {
                return m_Colesterolo;
            }
            set
            {
                m_Colesterolo = value;
                OnPropertyChanged("Colesterolo");
            }
        }

        #endregion

        #region Giorni - Campo 'double'

        private double? m_Giorni;

        /// <summary>
        /// Divisor for every per-day property below: null or zero makes all five of them return
        /// null.
        /// </summary>
        public double? Giorni
        {
            get
            {
                return m_Giorni;
            }
            set
            {
                m_Giorni = value;
                OnPropertyChanged("Giorni");
            }
        }

        #endregion

        // Calculated Properties
        public double? CalorieGiornaliere
        {
            get
            {
                // A lifted comparison null != 0 is true, so it is the HasValue checks that exclude
                // a null Giorni. Example: Calorie 14000 and Giorni 7 give 2000. Giorni 0 or a null
                // Calorie gives null, with no division.
                if (Giorni != 0 && Giorni.HasValue && Calorie.HasValue && Giorni.HasValue)
                {
                    return Calorie.Value / Giorni.Value;
                }
                return null;
            }
        }
        public double? ProteineGiornaliere
        {
            get
            {
                // Same rule as the calorie average: Proteine 420 over Giorni 7 gives 60, and a
                // missing or zero day count gives null.
                if (Giorni != 0 && Giorni.HasValue && Proteine.HasValue && Giorni.HasValue)
                {
                    return Proteine.Value / Giorni.Value;
                }
                return null;
            }
        }
        public double? LipidiGiornaliere
        {
            get
            {
                // Lipidi over Giorni, or null when either is missing or Giorni is zero.
                if (Giorni != 0 && Giorni.HasValue && Lipidi.HasValue && Giorni.HasValue)
                {
                    return Lipidi.Value / Giorni.Value;
                }
                return null;
            }
        }
        public double? CarboidratiGiornaliere
        {
            get
            {
                // Carboidrati over Giorni, or null when either is missing or Giorni is zero.
                if (Giorni != 0 && Giorni.HasValue && Carboidrati.HasValue && Giorni.HasValue)
                {
                    return Carboidrati.Value / Giorni.Value;
                }
                return null;
            }
        }
        public double? ColesteroloGiornaliere
        {
            get
            {
                // Colesterolo over Giorni, or null when either is missing or Giorni is zero.
                if (Giorni != 0 && Giorni.HasValue && Colesterolo.HasValue && Giorni.HasValue)
                {
                    return Colesterolo.Value / Giorni.Value;
                }
                return null;
            }
        }
    }
}
