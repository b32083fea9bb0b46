/*
 * Two WPF ValidationRules check that bound text parses as an int or a double and lies within
 * inclusive Min and Max bounds, returning Italian messages when it does not. Both reject null or
 * whitespace first, then report any parse failure with the exception text appended. Min and Max
 * default to 0, so unless they are set, only zero passes.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Common;

namespace SymeNix.OneClick
{
    public class IntValidationRule : ValidationRule
    {
        public int Min
        {
            get;
            set;
        }
        public int Max
        {
            get;
            set;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            int number = 0;

            try
            {
                if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    return new ValidationResult(false, "Inserire un valore");
                }

                // The cast assumes a string. Any other non-null value throws InvalidCastException,
                // which is caught and reported as invalid characters.
                if (((string)value).Length > 0)
                    number = int.Parse((string)value);
            }
            catch (Exception e)
            {
                return new ValidationResult(false, "Caratteri non validi o " + e.Message);
            }

            // Both bounds are inclusive. With Min 1 and Max 10, "10" passes and "11" fails.
            if ((number < Min) || (number > Max))
            {
                return new ValidationResult(false, String.Format("Inserire un valore tra {0} e {1}.", Min, Max));
            }

            return ValidationResult.ValidResult;
        }

    }

    public class DoubleValidationRule : ValidationRule
    {
        public double Min
        {
            get;
            set;
        }
        public double Max
        {
            get;
            set;
        }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            double number = 0;

            try
            {
                if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
                {
                    return new ValidationResult(false, "Inserire un valore");
                }

                if (((string)value).Length > 0)
                    number = double.Parse((string)value, cultureInfo);
            }
            catch (Exception e)
            {
                return new ValidationResult(false, "Caratteri non validi o " + e.Message);
            }

            if ((number < Min) || (number > Max))
            {
                return new ValidationResult(false, String.Format("Inserire un valore tra {0} e {1}.", Min, Max));
            }

            return ValidationResult.ValidResult;
        }

    }
}
