/*
 * Inverse of the equality rule: fails when the property's text equals a fixed string or the same
 * property on ObjectToCompare. It also fails when either compared value is null, and it reports
 * Error in both cases.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Globalization;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.Validation
{
    public class StringNotEqualValidation : BaseValidator
    {
        public enum CompareTypes
        {
            STRING,
            CONTROL
        }
        public CompareTypes CompareType
        { get; set; }
        public object Error
        { get; set; }
        public DependencyProperty PropertyToValidate
        {
            get;
            set;
        }
        public DependencyObject ObjectToCompare
        {
            get;
            set;
        }
        public string StringToCompare
        {
            get;
            set;
        }

        /// <summary>
        /// In both modes, a value that is not a DependencyObject passes without a check.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (CompareType==CompareTypes.CONTROL)
            {
                DependencyObject dep = value as DependencyObject;
                if (dep != null)
                {
                    // A null on either side counts as a failure, so an unset field never passes,
                    // even though it differs from the other element.
                    if (ObjectToCompare.GetValue(PropertyToValidate) == null || dep.GetValue(PropertyToValidate) == null || ObjectToCompare.GetValue(PropertyToValidate).ToString().Equals(dep.GetValue(PropertyToValidate).ToString()))
                    {
                        return new ValidationResult(false, Error);
                    }
                }
                return new ValidationResult(true, null);
            }
            else if (CompareType == CompareTypes.STRING)
            {
                DependencyObject dep = value as DependencyObject;
                if (dep != null)
                {
                    // The comparison is ordinal and case-sensitive. With StringToCompare "admin",
                    // the text "Admin" passes and "admin" fails.
                    if (dep.GetValue(PropertyToValidate) == null ||  string.Equals(StringToCompare, dep.GetValue(PropertyToValidate).ToString()))
                    {
                        return new ValidationResult(false, Error);
                    }
                }
                return new ValidationResult(true, null);
            }
            else
                return new ValidationResult(true, null);
        }
    }
}
