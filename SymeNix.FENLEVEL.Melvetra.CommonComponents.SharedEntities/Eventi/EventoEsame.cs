/*
 * Holds one lab result and derives display text from it. DescrCompleta appends UM in brackets,
 * ValoreFormattato and RangeMinMax format numbers with Formato or two decimals, and FuoriRange
 * flags values outside the bounds.
 */
using System;

namespace SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Eventi
{
    /// <summary>
    /// Rapresenta un esame di laboratorio determinato dalla Data
    /// </summary>
    public class EventoEsame
    {
        public DateTime Data { get; set; }
        public string Descrizione { get; set; }

        public string UM { get; set; }
        public string DescrCompleta
        {
            get
            {
                // For example, Descrizione "Glicemia" with UM "mg/dl" gives "Glicemia [mg/dl]"; a
                // null or empty UM returns Descrizione alone.
                if (!string.IsNullOrEmpty(UM))
                    return string.Format("{0} [{1}]", Descrizione, UM);
                return Descrizione;
            }
        }
        public double Valore { get; set; }
        public double? RangeMax { get; set; }
        public double? RangeMin { get; set; }

        /// <summary>
        /// Restituisce la descrizione del range (min - max) se contemplato nell'esame altrimenti stringa vuota
        /// </summary>
        public string RangeMinMax
        {
            get
            {
                // Both bounds must be set and RangeMax must be positive. For example, 70 and 110
                // with no Formato give "70.00 - 110.00" in the current culture's number format.
                if (RangeMax != null && RangeMin != null && RangeMax.Value > 0)
                {
                    string sMin = string.IsNullOrEmpty(Formato) ? RangeMin.Value.ToString("n2") : RangeMin.Value.ToString(Formato);
                    string sMax = string.IsNullOrEmpty(Formato) ? RangeMax.Value.ToString("n2") : RangeMax.Value.ToString(Formato);
                    return string.Format("{0} - {1}", sMin, sMax);
                }

                return "";
            }
        }

        public string Nota { get; set; }

        public string Formato { get; set; }

        public string ValoreFormattato
        {
            get
            {
                // "N2" and "n2" are the same standard format: two decimals with group separators,
                // following the current culture.
                return string.IsNullOrEmpty(Formato) ? Valore.ToString("N2") : Valore.ToString(Formato);
            }
        }

        public bool FuoriRange
        {
            get
            {
                if (RangeMin != null && Valore < RangeMin)
                {
                    return true;
                }

                // A RangeMax of 0 counts as no upper bound, so Valore 200 with RangeMax 0 is not
                // out of range.
                if (RangeMax != null && RangeMax != 0 && Valore > RangeMax)
                {
                    return true;
                }

                return false;
            }
        }

    }
}
